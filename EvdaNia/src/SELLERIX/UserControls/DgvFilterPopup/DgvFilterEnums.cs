namespace SELLERIX.UserControls.DgvFilterPopup
{
    /// <summary>
    /// Position of the filter popup relative to the column header
    /// </summary>
    public enum VFilterAlignment
    {
        /// <summary>
        /// The left edge of the popup is aligned with the left edge of the column header
        /// </summary>
        Left,

        /// <summary>
        /// The right edge of the popup is aligned with the right edge of the column header
        /// </summary>
        Right,

        /// <summary>
        /// The popup is aligned in the center of the column header
        /// </summary>
        Center
    }


    /// <summary>
    /// Position of the filter popup relative to the column header
    /// </summary>
    public enum HFilterAlignment
    {
        /// <summary>
        /// The top edge of the popup is aligned with the top edge of the column header
        /// </summary>
        Top,

        /// <summary>
        /// The bottom edge of the popup is aligned with the bottom edge of the column header
        /// </summary>
        Bottom,

        /// <summary>
        /// The popup is aligned in the middle of the column header
        /// </summary>
        Middle
    }

}
