/*
 * Integer-valued enums for application type, password-change service type, file storage kind, log
 * method and log type. Every enum starts at 1 except ARCOSLogMethod, whose NoLog is 0, so a zero
 * value in that enum means no logging.
 */
namespace EvdaNia
{
    public enum ARCOSAppType
    {
        ServerManager = 1,
        ClientManager = 2,
        WorkFlowManager = 3
    }

    public enum ARCOSCPCSServerType
    {
        ARCOSWinPasswordChangeService = 1,
        CiscoACSPasswordChangeService = 2,
        CiscoISEPasswordChangeService = 3,
        ForcePointPasswordChangeService = 4
    }

    public enum ARCOSFileStorageType
    {
        ARCOSTicketFile = 1,
        ARCOSUserVault = 2
    }

    public enum ARCOSLogMethod
    {
        NoLog = 0,
        DBLog = 1,
        RDPLog = 2
    }

    public enum ARCOSLogType
    {
        Details = 1,
        AuditTrail = 2
    }
}
