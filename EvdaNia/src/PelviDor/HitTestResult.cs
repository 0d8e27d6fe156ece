namespace PelviDor
{
    /// <summary>
    /// Specifies the location of the cursor.
    /// </summary>
    public enum HitTestResult
    {
        /// <summary>
        /// The cursor is on Close Button
        /// </summary>
        CloseButton,

        /// <summary>
        /// The cursor is on Menu icon at the right of <see cref="TabStrip"/>.
        /// </summary>
        MenuGlyph,

        /// <summary>
        /// The cursor is on a tab item.
        /// </summary>
        TabItem,

        /// <summary>
        /// The cursor is not on any tab items.
        /// </summary>
        None,
    }
}
