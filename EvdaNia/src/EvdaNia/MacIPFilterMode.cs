namespace EvdaNia
{
    /// <summary>
    /// MAC IP Filter
    /// </summary>
    public enum MacIPFilterMode: int
    {
        /// <summary>
        /// None is zero and is the default. BlockOnly and AllowOnly are exclusive values, not
        /// flags.
        /// </summary>
        None = 0,
        BlockOnly = 1,
        AllowOnly =2
    }
}
