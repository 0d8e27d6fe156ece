namespace EvdaNia
{
    /// <summary>
    /// UserTypeNotDefined is zero, so an unset user type reads as undefined.
    /// </summary>
    public enum UserType : int
    {
        /// <summary>
        /// 0 Undefined
        /// 1 Client
        /// 2 Admin
        /// </summary>
        UserTypeNotDefined = 0,
        Client = 1,
        Admin = 2,
        ARCOSAUTH = 3
    }
}
