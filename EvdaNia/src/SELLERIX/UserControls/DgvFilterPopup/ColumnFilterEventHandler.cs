namespace SELLERIX.UserControls.DgvFilterPopup
{
    /// <summary>
    /// Raised for a column filter of the grid.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Contains the information about the column filter.</param>
    public delegate void ColumnFilterEventHandler(object sender, ColumnFilterEventArgs e);
}
