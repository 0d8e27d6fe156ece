/*
 * Links a VPNServers entry, created non-null by default, to a remote IP and a server IP and port,
 * with an enable flag and common details.
 */
namespace EvdaNia
{
    public class VPNServersVIP
    {
        public VPNServers VPNServer = new VPNServers();
        public string RemoteIP = string.Empty;
        public string ServerIP = string.Empty;
        public string ServerPort = string.Empty;
        public bool IsEnabled = false;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
