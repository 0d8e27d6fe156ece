namespace EvdaNia
{
    public enum RecordStatus : int
    {
        /// <summary>
        /// NotChanged is zero, so a new field starts as NotChanged until it is set.
        /// </summary>
        NotChanged = 0,
        Updated = 1,
        NewAdded = 2
    }
}
