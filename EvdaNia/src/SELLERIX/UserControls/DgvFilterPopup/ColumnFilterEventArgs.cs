using System;
using System.Windows.Forms;

namespace SELLERIX.UserControls.DgvFilterPopup
{
    /// <summary>
    /// Carries the grid column whose filter an event concerns; a handler sets Handled when it has
    /// dealt with it.
    /// </summary>
    public class ColumnFilterEventArgs : EventArgs
    {
        public ColumnFilterEventArgs(DataGridViewColumn column)
        {
            Column = column;
        }

        public DataGridViewColumn Column { get; private set; }
        public bool Handled { get; set; }
    }
}
