/*
 * Records a device found on the network: host name, address, ports, device type, OS, packages and
 * review details. Both timestamps default to the moment the object is built, so an unset
 * ReviewedOn holds the construction time rather than an empty value.
 */
using System;

namespace EvdaNia
{
    public class NewDevies
    {
        public int ID = 0;
        public string ServiceType = string.Empty;
        public string HostName = string.Empty;
        public string IPAddress = string.Empty;
        public bool IsKnown = false;
        public string Ports = string.Empty;
        public string DeviceType = string.Empty;
        public string OperatingSystem = string.Empty;
        public string InstalledPackages = string.Empty;
        public string Remark = string.Empty;
        public string DiscoveredBy = "";
        public DateTime DiscoveredOn = DateTime.Now;
        public string ReviewedBy = "";
        public DateTime ReviewedOn = DateTime.Now;
    }
}
