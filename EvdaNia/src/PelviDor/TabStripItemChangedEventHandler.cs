namespace PelviDor
{
    /// <summary>
    /// Raised when a collection of the <see cref="TabStrip"/> control has been changed.
    /// </summary>
    /// <param name="e">Contains the information about changes.</param>
    public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);
}
