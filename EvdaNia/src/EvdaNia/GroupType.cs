namespace EvdaNia
{
    /// <summary>
    ///    1 Users
    ///2 Servers
    ///3 Others
    /// </summary>
    public enum GroupType : int
    {
        /// <summary>
        /// No member is zero, so an unset value names no group type.
        /// </summary>
        Users = 1,
        Servers = 2,
        Others = 3
    }
}
