/*
 * Connection settings for one VPN server, with ToString giving "IP:port"; with the empty defaults
 * it returns just ":".
 */
using System;

namespace EvdaNia
{
    public class VPNServers
    {
        public override string ToString()
        {
            return IPAddress + ":" + PortNo;
        }

        //Definition
        public String ID = "-1";
        /// <summary>
        /// ID is a string defaulting to "-1" and PortNo is a string, so neither is range-checked
        /// here.
        /// </summary>
        public bool IsEncrypted = false;
        public string IPAddress = string.Empty;
        public string PortNo = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        public string VPNKey = string.Empty;
        public bool IsEnabled = false;
        public Boolean IsUseForDB = false;
    }
}
