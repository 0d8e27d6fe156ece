namespace EvdaNia
{
    /// <summary>
    /// 1	Login Account
    ///2	Privilege Account
    /// </summary>
    public enum AccountType : int
    {
        Login_Account = 1,
        Privilege_Account = 2,
        /// <summary>
        /// All is -100, outside the real account values, so it cannot clash with them.
        /// </summary>
        All=-100
    }
}
