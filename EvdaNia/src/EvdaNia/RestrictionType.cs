namespace EvdaNia
{
    /// <summary>
    ///    1 RestrictBetweenDate
    /// 2 RestrictBetweenTime 
    /// 3 Restrict by Scheduler
    /// 0 None
    /// </summary>
    public enum RestrictionType : int
    {
        RestrictBetweenDate=1,
        RestrictBetweenTime=2,
        /// <summary>
        /// None is zero even though it is declared third.
        /// </summary>
        None=0,
        RestrictScheduler=3
    }
}
