namespace EvdaNia
{
    /// <summary>
    /// 1	Permanent
    ///2	One Time
    ///3	Time Based
    ///4	Session Duration Extension
    /// </summary>
    public enum AccessType : int
    {
        /// <summary>
        /// No member is zero, so default(AccessType) matches none of these.
        /// </summary>
        Permanent = 1,
        One_Time = 2,
        Time_Based = 3,
        Session_Duration_Extension = 4
    }
}
