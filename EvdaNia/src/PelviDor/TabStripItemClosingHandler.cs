namespace PelviDor
{
    /// <summary>
    /// Raised when a <see cref="TabStripItem"/> is about to be closed.
    /// </summary>
    /// <param name="e">Contains the information about the event.</param>
    public delegate void TabStripItemClosingHandler(TabStripItemClosingEventArgs e);
}
