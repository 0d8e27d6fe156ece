namespace TalveRel
{
    /// <summary>
    /// The account types of a domain account (sad_freefield2), under the names the domain
    /// screens use; the values are those of EvdaNia.AccountType.
    /// </summary>
    public static class ARCOSCommonFunctions
    {
        public enum AccountType : int
        {
            Login = EvdaNia.AccountType.Login_Account,
            Privilege = EvdaNia.AccountType.Privilege_Account,
            All = EvdaNia.AccountType.All
        }
    }
}
