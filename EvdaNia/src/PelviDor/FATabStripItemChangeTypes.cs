namespace PelviDor
{
    /// <summary>
    /// Defines the kind of changes the <see cref="TabStrip"/> control could
    /// raise.
    /// </summary>
    public enum FATabStripItemChangeTypes
    {
        /// <summary>
        /// When a new item is added to items or popup items collection.
        /// </summary>
        Added,

        /// <summary>
        /// When a new item is removed from items or popup items collection.
        /// </summary>
        Removed,

        /// <summary>
        /// When an item is changed in items or popup items collection the
        /// event raises with this change type.
        /// </summary>
        Changed,

        /// <summary>
        /// When the selected index of items collection changes.
        /// </summary>
        SelectionChanged,
    }
}
