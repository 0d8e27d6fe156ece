namespace PelviDor.Design
{
    /// <summary>
    /// Provides a caption string for an item.
    /// </summary>
    public interface ICaptionSupport
    {
        /// <summary>
        /// Returns the caption string of item.
        /// </summary>
        string Caption
        {
            // Read-only; implementers supply the text shown for the item.
            get;
        }
    }
}
