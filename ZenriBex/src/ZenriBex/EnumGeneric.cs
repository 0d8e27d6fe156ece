namespace ZenriBex
{
    public class EnumGeneric
    {
        /// <summary>
        /// aps_id of the settings in sso_arcos_config. The ids are not in this repository; these
        /// values collide with no aps_id the code names, so a database without the row gives the
        /// callers' defaults.
        /// </summary>
        public enum EnumSELLERIXConfig : int
        {
            MaxHoursForServiceSessionDuration = 901,
            AutoTerminateSessionDuration = 902,
            ResolveIPAddressBeforeConnecting = 903,
            SSHAuthenticationMethodsType = 904,
            RemoveSignOnMenu_AES_PLSOLDeveloperPack = 905,
            ExecuteNetworkCommands = 906,
            Enforcelogintoenaccount = 907
        }
    }

    /// <summary>
    /// @spmId of usp_GetLogSettings (spm_id of sso_services_param_config: 2 is the video log).
    /// </summary>
    public enum SystemList : long
    {
        EnableTextLog = 1,
        EnableVideoLog = 2
    }

    /// <summary>
    /// spm_id of the service parameters read by GetServiceParamConfig.
    /// </summary>
    public static class ConfigParameter
    {
        public const int ServiceIACPolicy = 1;
        public const int SSMConfiguration = 6;
    }

    /// <summary>
    /// Card views of the service list; SEResources is sent as @servicetypeid (value not in this
    /// repository).
    /// </summary>
    public enum enumCardViews : int
    {
        SEResources = 1
    }

    /// <summary>
    /// Recording settings of a session, filled by CommonFunctionsCM.GetARCOSVideoLogConfig.
    /// </summary>
    public class RDPSessionProperties
    {
        public bool RDPIsRecord;
        public int RDPRecordInterval;
        public bool IsRDPRecordCompression;
        public int RDPRecordImageWidth;
        public int RDPRecordImageHeight;
        public int RDPRecordQuality;
        public bool SSMIsEnabled;
        public bool SSMDataProcessLocal;
        public bool TextLogIsEnabled;
    }
}
