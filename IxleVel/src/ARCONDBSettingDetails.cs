namespace IxleVel
{
    /// <summary>
    /// The values of one database setting file (dbsetting.ini), as stored: each one is the
    /// EncryptionDecryption_F text of the setting, and a setting missing from the file is null.
    /// </summary>
    public class ARCONDBSettingDetails
    {
        public string ServerIP;
        public string ServerPort;
        public string ServerName;
        public string UserName;
        public string UserPassword;
        public string UseFallBackServer;
        public string ServerIPFallbackServer;
        public string ServerPortFallbackServer;
        public string ServerNameFallbackServer;
        public string UseDRServer;
        public string ServerIPDRServer;
        public string ServerPortDRServer;
        public string ServerNameDRServer;
        public string PrimaryDatabase;
        public string RDPDatabase;
        public string chkUseDRFallbackServer;
        public string ServerIPDRFallbackServer;
        public string ServerPortDRFallbackServer;
        public string ServerNameDRFallbackServer;
    }
}
