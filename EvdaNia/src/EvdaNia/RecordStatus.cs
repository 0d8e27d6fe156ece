namespace EvdaNia
{
    public enum RecordStatus : int
    {
        /// <summary>
        /// NotChanged is zero, so a new field starts as NotChanged until it is set.
        /// </summary>
        NotChanged = 0,
        Updated = 1,
        NewAdded = 2,
        /// <summary>
        /// The client tools' name for NotChanged, set on a record just read.
        /// </summary>
        None = NotChanged
    }
}
