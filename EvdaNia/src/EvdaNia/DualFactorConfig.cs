namespace EvdaNia
{
    /// <summary>
    /// Two factor athentication details.
    /// </summary>
    public class DualFactorConfig
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID = string.Empty;
        /// <summary>
        /// Description
        /// </summary>
        public string Description = string.Empty;
        /// <summary>
        /// Challenge change time.
        /// </summary>
        public int ChallengeChangeTime = 30000;
        /// <summary>
        /// Wrong challenge allowed.
        /// </summary>
        public int WrongChallengeAllowed = 30000;
        /// <summary>
        /// Setting 1
        /// </summary>
        public string Setting1 = string.Empty;
        /// <summary>
        /// Setting 2
        /// </summary>
        public string Setting2 = string.Empty;

    }
}
