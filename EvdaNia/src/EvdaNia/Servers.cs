using System;

namespace EvdaNia
{
    /// <summary>
    /// One service (a target server account) as the desktop tools load and save it through
    /// usp_CreateUpdateServerInstance: address, account, type and the options stored with it.
    /// IPAddress_Original and Port_Original keep the values as read when a tunnel rewrites the
    /// address and port.
    /// </summary>
    public class Servers
    {
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        public ServiceType ServerServiceType = ServiceType.NONE;
        public string ServiceId = string.Empty;
        public string HostName = string.Empty;
        public string IPAddress = string.Empty;
        public string IPAddress_Original = string.Empty;
        public string Port = string.Empty;
        public string Port_Original = string.Empty;
        public string Domain = string.Empty;
        public string DBInstanceName = string.Empty;
        public string ServiceUserName = string.Empty;
        public string ServicePassword = string.Empty;
        public string EncryptSP = string.Empty;
        public string ServiceUserDisplayName = string.Empty;
        public string ServiceUserDescription = string.Empty;
        public string ServerTypes = string.Empty;
        public string Description = string.Empty;
        public string Field1 = string.Empty;
        public string Field2 = string.Empty;
        public string Field3 = string.Empty;
        public string Field4 = string.Empty;
        public bool DynamicPort = false;
        public bool IsKeyEnabled = false;
        public bool IsRoboticProcess = false;
        public bool AllowXwdReq = false;
        public bool IsUserLockToConsole = false;
        public bool NamedService = false;
        public bool RDPEnetrpriseManager = false;
        public bool IsWindowsAuth = false;
        public bool IsPerformSSO = false;
        public bool IsPromptUser = false;
        public int UseServerID = 0;
        public int LOBID = 0;
        public int atsID = 0;
        public int ServiceVersion = 0;
        public int RoboticImageId = 0;
        public DateTime LastLoggedIn;
        public DateTime LastLoggedOut;
        public RDPSServerdetails RDPSServerDetails = new RDPSServerdetails();
    }
}
