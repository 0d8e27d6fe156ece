namespace APP_Common.Helpers
{
    /// <summary>
    /// Client is 0 and therefore the default of this type. An unset field reads as Client, not
    /// UserTypeNotDefined.
    /// </summary>
    public enum UserType
    {
        Client = 0,
        Admin = 1,
        UserTypeNotDefined = 2,
        User = 3
    }
    /// <summary>
    /// Numbering starts at 1, so a default 0 matches no member.
    /// </summary>
    public enum ARCOSAppType
    {
        ServerManager = 1,
        ClientManager = 2,
        WorkFlowManager = 3,
        ARCOSMultiTab = 4,
        User = 5
    }

    public static class ARCOSAppTypeName
    {
        /// <summary>
        /// One code per ARCOSAppType member, in the order of its values.
        /// </summary>
        static string[] strArrTypeName = { "ASC", "ACM", "AWM", "AMT", "AUS" };
        public static string GetTypName(ARCOSAppType pValue)
        {
            return strArrTypeName[(int)pValue - 1];
        }
    }
}
