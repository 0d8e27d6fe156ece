namespace APP_Common
{
    /// <summary>
    /// Settings shared by the API layers. Program and Startup set them at start; the DAL and BLL
    /// read them.
    /// </summary>
    public static class Constants
    {
        public static string OfflineAPIURL;
        public static string APIUserName;
        public static string APIPassword;
        public static string PAMAPIURL;
        public static string ConnectinString;
        public static string VideoLogPath;
        public static string AllowedStorageMB;
        public static string AllowedDays;
        public static string ApplicationPath;
    }
}
