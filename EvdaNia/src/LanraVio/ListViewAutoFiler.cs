/*
 * Adds a per-column text filter strip to a WinForms ListView. SetFilterListView takes the caller's
 * list view, clones its columns and rows into a private full copy, and builds one ComboBox per
 * column, named by its column number. Enter in a box or the Apply Filter menu item rebuilds the
 * shown list from the full copy, keeping rows whose cells contain every non-empty filter text.
 * filteredIndices links each shown row to its full-copy row as "full-shown" strings. Before each
 * rebuild, the rows listed in updatedIndex (or every mapped row when IsCheckbox is set) are copied
 * from the shown list back into the full copy, and AddingRowToListViewAutoFilters and
 * DeletingRowFromListViewAutoFilters keep the copy and mapping aligned when shown rows change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using TalveRel;
namespace LanraVio
{
    /// <summary>
    /// Holds two docked designer buttons plus the generated filter boxes and is kept 28 pixels high
    /// by the Load and Resize handlers.
    /// </summary>
    public class ListViewAutoFiler : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Scratch slot for each column header clone made in SetFilterListView.
        /// </summary>
        ColumnHeader colTempHeader;
        private System.Windows.Forms.Button btnAppplyFilter;
        private System.Windows.Forms.ContextMenuStrip cmsListViewOptions;
        private System.Windows.Forms.ToolStripMenuItem showAllRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem clearFilterToolStripMenuItem;
        private System.Windows.Forms.Button btnOptions;
        private System.Windows.Forms.ToolStripMenuItem autoArrageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exportAllDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCurrentDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recordCountToolStripMenuItem;

        /// <summary>
        /// The list the user sees. SetFilterListView and the add/delete methods replace it with the
        /// caller's list view, so filtering clears and refills the caller's own Items.
        /// </summary>
        ListView lstViewForAutoFilter = new ListView();
        /// <summary>
        /// Full copy of every row, never added to Controls; apply and show all rebuild the shown
        /// list from clones of its items.
        /// </summary>
        ListView lstViewForAutoFilterAll = new ListView();
        /// <summary>
        /// Positions in filteredIndices, not row numbers, whose shown rows are copied back into the
        /// full copy before the next rebuild; SetFilterListView and ClearData empty it.
        /// </summary>
        public ArrayList updatedIndex = new ArrayList();
        /// <summary>
        /// One string per shown row, in shown order, of the form "full-shown": entry "7-2" means
        /// shown row 2 came from full-copy row 7. After show all every entry is "n-n".
        /// </summary>
        public ArrayList filteredIndices = new ArrayList();
        public ArrayList checkedIndices = new ArrayList();
        /// <summary>
        /// Set by ClearData: true after a rebuild with at least one filter text, false after
        /// showing all rows.
        /// </summary>
        public bool IsDataFiltered = false;
        /// <summary>
        /// Raised when any filter box has text during an apply; the no-filter branch raises it only
        /// for the rebuild and lowers it at the end.
        /// </summary>
        public bool IsFilterFired = false;
        /// <summary>
        /// When true, every mapped row, not just those in updatedIndex, is copied back before a
        /// rebuild, so changes made on any shown row carry over.
        /// </summary>
        public bool IsCheckbox = false;

        /// <summary>
        /// Number of filter boxes with text in the current apply; a row is shown only when
        /// FilteredColumnsFound, set per row by IsFilteredData, equals it.
        /// </summary>
        public int ColumnsToFilter = 0;
        public int FilteredColumnsFound = 0;

        /// <summary>
        /// Filled during apply with the column position of each non-empty filter box.
        /// </summary>
        public ArrayList CollectionColumnIndicesToFilter = new ArrayList();


        private System.ComponentModel.IContainer components = null;

        public ListViewAutoFiler()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Passes every menu item text through ARCOSUITheme.GetString and pins the height at 28.
        /// </summary>
        private void ListViewAutoFiler_Load(object sender, EventArgs e)
        {
            try
            {
                ContextMenuStripChangeText(cmsListViewOptions);
                this.Height = 28;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resize reruns the load steps, so each resize sends the current menu texts through
        /// GetString again and snaps the height back to 28.
        /// </summary>
        private void ListViewAutoFiler_Resize(object sender, EventArgs e)
        {
            try
            {
                ListViewAutoFiler_Load(sender, e);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Keeps each filter box above its column when the user drags a column border.
        /// </summary>
        private void lstViewForAutoFilter_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            ArrangeComboBox();
        }
        public ListView ListViewForAutoFilterAll
        {
            get
            {
                return lstViewForAutoFilterAll;
            }
        }
        public ListView LstViewForAutoFilter
        {
            get
            {
                return lstViewForAutoFilter;
            }
        }

        /// <summary>
        /// Appends a clone to the full copy only; no filteredIndices entry is added, so the row
        /// appears in the shown list only after the next apply or show all.
        /// </summary>
        public void AddItemFromListView(ListViewItem pValue)
        {
            try
            {
                lstViewForAutoFilterAll.Items.Add((ListViewItem)pValue.Clone());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the menu's count entry to the translated label, " : " and the number of shown rows.
        /// </summary>
        public void PostFilterActions()
        {
            recordCountToolStripMenuItem.Text = TalveRel.ARCOSUITheme.GetString("Record Count") + " : " + lstViewForAutoFilter.Items.Count;
        }
        /// <summary>
        /// Binds the strip to pValue and resets it. While the control is hidden it does nothing;
        /// otherwise it clears all tracking, rebuilds the full copy from cloned columns and rows
        /// with an identity mapping, and prepares the filter boxes. Because rows are cloned, later
        /// edits on pValue reach the full copy only through the write-back methods.
        /// </summary>
        public void SetFilterListView(ref ListView pValue)
        {
            try
            {
                if (!Visible)
                    return;

                updatedIndex.Clear();
                filteredIndices.Clear();
                checkedIndices.Clear();

                IsDataFiltered = false;
                IsFilterFired = false;

                lstViewForAutoFilter = pValue;
                lstViewForAutoFilterAll.Items.Clear();
                lstViewForAutoFilterAll.Columns.Clear();
                for (int c = 0; c <= (lstViewForAutoFilter.Columns.Count - 1); c++)
                {
                    colTempHeader = (ColumnHeader)lstViewForAutoFilter.Columns[c].Clone();

                    lstViewForAutoFilterAll.Columns.Add(colTempHeader);
                }
                // Items are cloned because a ListViewItem can belong to only one ListView; each
                // starts mapped to itself, e.g. "3-3".
                for (int c = 0; c <= (lstViewForAutoFilter.Items.Count - 1); c++)
                {
                    lstViewForAutoFilterAll.Items.Add((ListViewItem)lstViewForAutoFilter.Items[c].Clone());
                    filteredIndices.Add(c + "-" + c);
                }

                // Only the two designer buttons present means there are no filter boxes yet, so
                // one box per column is built; otherwise the existing boxes are kept, not rebuilt,
                // and only their text is cleared.
                if (this.Controls.Count <= 2)
                {
                    foreach (System.Windows.Forms.Control c in this.Controls)
                    {
                        if (c.GetType().ToString().IndexOf("ComboBox") > -1)
                        {
                            c.Dispose();
                        }
                    }
                    // Boxes are laid out left to right from x=1, each 2 pixels narrower than its
                    // column with a 2-pixel gap, as in ArrangeComboBox: widths 100 and 60 give
                    // boxes at x=1 (width 98) and x=101 (width 58).
                    int myLocationLeft = 1;
                    for (int c = 0; c <= (pValue.Columns.Count - 1); c++)
                    {
                        ComboBox cboTemp = new ComboBox();
                        // The name is the column number; the filter, clear and arrange code all
                        // find boxes by this name.
                        cboTemp.Name = c.ToString();
                        cboTemp.FlatStyle = FlatStyle.Popup;
                        cboTemp.Top = 2;
                        cboTemp.Left = myLocationLeft;
                        cboTemp.Width = pValue.Columns[c].Width - 2;
                        myLocationLeft += cboTemp.Width + 2;
                        // Enter in any box runs the apply logic.
                        cboTemp.KeyUp += cboTemp_KeyUp;
                        this.Controls.Add(cboTemp);
                    }
                }
                else
                {
                    foreach (System.Windows.Forms.Control c in this.Controls)
                    {
                        for (int i = 0; i <= (lstViewForAutoFilterAll.Columns.Count - 1); i++)
                        {
                            if (c.Name == i.ToString())
                            {
                                if (c.Text.Length > 0)
                                {
                                    c.Text = string.Empty;
                                }
                            }
                        }
                    }
                }

                lstViewForAutoFilter.ColumnWidthChanged += new ColumnWidthChangedEventHandler(lstViewForAutoFilter_ColumnWidthChanged);

                PostFilterActions();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Return in a box acts like the hidden Apply button.
        /// </summary>
        private void cboTemp_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Return)
                {
                    btnAppplyFilter_Click(sender, e);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds the shown list from the full copy. Pending edits are written back first, then
        /// ClearData empties the shown list and both index lists, then matching rows are cloned in
        /// and mapped. With no filter text, all rows come back, as with show all.
        /// </summary>
        private void btnAppplyFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool blnEmptyfilters = true;
                IsFilterFired = false;
                ColumnsToFilter = 0;

                // Starts at -3 because the two designer buttons come first in Controls and take -2
                // and -1. The first generated box then gets 0, so each box's index equals its
                // column number as long as boxes were added in column order.
                int index = -3;
                CollectionColumnIndicesToFilter.Clear();
                foreach (System.Windows.Forms.Control c in this.Controls)
                {

                    index = index + 1;
                    // The inner break stops only the column search for this control.
                    for (int i = 0; i <= (lstViewForAutoFilterAll.Columns.Count - 1); i++)
                    {
                        if (c.Name == i.ToString())
                        {
                            if (c.Text.Length > 0)
                            {
                                ColumnsToFilter = ColumnsToFilter + 1;
                                blnEmptyfilters = false;
                                IsFilterFired = true;
                                CollectionColumnIndicesToFilter.Add(index);
                                break;
                            }
                        }
                    }
                }

                if (!blnEmptyfilters)
                {
                    if (filteredIndices.Count > 0)
                    {
                        UpdatingListViewAutoFilters();
                    }
                    if (IsCheckbox)
                    {
                        UpdatingListViewAutoFiltersForCheckBoxes();
                    }
                    ClearData(true);
                    // A row is kept only if every non-empty box matched: with boxes 0 and 2
                    // filled, ColumnsToFilter is 2, and a row matching only box 0 gives
                    // FilteredColumnsFound 1 and is skipped.
                    for (int i = 0; i <= (lstViewForAutoFilterAll.Items.Count - 1); i++)
                    {
                        if (IsFilteredData(i))
                        {
                            if (ColumnsToFilter == FilteredColumnsFound)
                            {
                                lstViewForAutoFilter.Items.Add((ListViewItem)lstViewForAutoFilterAll.Items[i].Clone());
                                // The mapping records the full-copy row and the row's new shown
                                // position; full row 7 appended as the third shown row gives
                                // "7-2".
                                filteredIndices.Add(i + "-" + (lstViewForAutoFilter.Items.Count - 1));
                            }
                        }
                    }

                }
                else
                {
                    IsFilterFired = true;
                    if (filteredIndices.Count > 0)
                    {
                        UpdatingListViewAutoFilters();
                    }
                    if (IsCheckbox)
                    {
                        UpdatingListViewAutoFiltersForCheckBoxes();
                    }
                    ClearData(false);
                    for (int c = 0; c <= (lstViewForAutoFilterAll.Items.Count - 1); c++)
                    {
                        lstViewForAutoFilter.Items.Add((ListViewItem)lstViewForAutoFilterAll.Items[c].Clone());
                        filteredIndices.Add(c + "-" + c);
                    }

                    IsFilterFired = false;
                }

                PostFilterActions();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies edited shown rows back into the full copy. For each position in updatedIndex it
        /// reads that filteredIndices entry, takes the first number as the full-copy row and the
        /// second as the shown row, and replaces the full-copy row in place with a clone of the
        /// shown one. It must run before ClearData, which discards both the shown rows and the
        /// mapping.
        /// </summary>
        private void UpdatingListViewAutoFilters()
        {
            int orignalRecordIndex = -1;
            int listviewItemNumber = -1;
            for (int i = 0; i < updatedIndex.Count; i++)
            {
                listviewItemNumber = Convert.ToInt32((filteredIndices[Convert.ToInt32(updatedIndex[i])]).ToString().Split(new char[] { '-' })[0]);
                orignalRecordIndex = Convert.ToInt32((filteredIndices[Convert.ToInt32(updatedIndex[i])]).ToString().Split(new char[] { '-' })[1]);

                lstViewForAutoFilterAll.Items[listviewItemNumber].Remove();
                lstViewForAutoFilterAll.Items.Insert(listviewItemNumber, (ListViewItem)lstViewForAutoFilter.Items[orignalRecordIndex].Clone());
            }
        }
        /// <summary>
        /// Same write-back as UpdatingListViewAutoFilters, but for every mapped row.
        /// </summary>
        private void UpdatingListViewAutoFiltersForCheckBoxes()
        {
            int orignalRecordIndex = -1;
            int listviewItemNumber = -1;

            for (int i = 0; i < filteredIndices.Count; i++)
            {
                listviewItemNumber = Convert.ToInt32((filteredIndices[i]).ToString().Split(new char[] { '-' })[0]);
                orignalRecordIndex = Convert.ToInt32((filteredIndices[i]).ToString().Split(new char[] { '-' })[1]);

                lstViewForAutoFilterAll.Items[listviewItemNumber].Remove();
                lstViewForAutoFilterAll.Items.Insert(listviewItemNumber, (ListViewItem)lstViewForAutoFilter.Items[orignalRecordIndex].Clone());
            }
        }
        /// <summary>
        /// Call after appending a row to pValue. Clones its last item onto the end of the full copy
        /// and maps the two last positions, so with 10 full and 4 shown rows beforehand, the new
        /// entry is "10-4".
        /// </summary>
        public void AddingRowToListViewAutoFilters(ref ListView pValue)
        {
            lstViewForAutoFilter = pValue;
            lstViewForAutoFilterAll.Items.Add((ListViewItem)lstViewForAutoFilter.Items[lstViewForAutoFilter.Items.Count - 1].Clone());
            filteredIndices.Add((lstViewForAutoFilterAll.Items.Count - 1) + "-" + (lstViewForAutoFilter.Items.Count - 1));
        }
        /// <summary>
        /// index is a position in filteredIndices, i.e. a shown row number. Removes the matching
        /// full-copy row and its mapping, then shifts later entries; pValue's own items are not
        /// touched here.
        /// </summary>
        public void DeletingRowFromListViewAutoFilters(ref ListView pValue, int index)
        {
            int listviewItemNumber = -1;
            lstViewForAutoFilter = pValue;
            listviewItemNumber = Convert.ToInt32((filteredIndices[index]).ToString().Split(new char[] { '-' })[0]);
            lstViewForAutoFilterAll.Items[listviewItemNumber].Remove();
            filteredIndices.RemoveAt(index);

            int i;
            int r;
            int updatedRowNumber = -1;
            int updatedItemNumber = -1;

            // Both numbers in each later entry drop by one, since the full-copy rows after the
            // removed one moved up and so did the shown rows. From ["0-0","2-1","5-2"], deleting
            // index 1 leaves ["0-0","4-1"].
            for (i = index; i < filteredIndices.Count; i++)
            {
                updatedRowNumber = Convert.ToInt32((filteredIndices[i]).ToString().Split(new char[] { '-' })[0].ToString());
                updatedItemNumber = Convert.ToInt32((filteredIndices[i]).ToString().Split(new char[] { '-' })[1].ToString());
                filteredIndices[i] = (updatedRowNumber-=1) + "-" + (updatedItemNumber-=1);
            }

            // An entry equal to index is dropped, and any entry above index is decremented.
            for (r=0;r< updatedIndex.Count; r++)
            {
                if (Convert.ToInt32(updatedIndex[r])==index)
                {
                    updatedIndex.RemoveAt(r);
                    // Steps back so the entry that slid into slot r after RemoveAt is still
                    // checked.
                    r--;
                }
                else if (Convert.ToInt32(updatedIndex[r]) > index)
                {
                    updatedRowNumber = Convert.ToInt32(updatedIndex[r]);
                    updatedIndex[r] = (updatedRowNumber-=1);
                }
            }

        }

        /// <summary>
        /// Empties both index lists and the shown rows, and flg becomes IsDataFiltered; the full
        /// copy is untouched.
        /// </summary>
        private void ClearData(bool flg)
        {
            filteredIndices.Clear();
            updatedIndex.Clear();
            lstViewForAutoFilter.Items.Clear();
            IsDataFiltered = flg;
        }
        /// <summary>
        /// Checks one full-copy row against every column's box. FilteredColumnsFound ends as the
        /// number of non-empty boxes the row matched, which the caller compares with
        /// ColumnsToFilter. Returns true if any box matched; an exception leaves the counts reached
        /// so far.
        /// </summary>
        private bool IsFilteredData(int ListViewItemNo)
        {
            bool blnFilteredData = false;
            FilteredColumnsFound = 0;

            try
            {

                for (int i = 0; i <= lstViewForAutoFilterAll.Columns.Count - 1; i++)
                {
                    if (IsDataInFilterControls(ListViewItemNo, i))
                    {

                        blnFilteredData = true;
                        FilteredColumnsFound = FilteredColumnsFound + 1;
                    }
                }



            }
            catch
            {

            }
            return blnFilteredData;

        }
        /// <summary>
        /// Realigns the boxes to the current column widths with the same spacing used when they
        /// were built, finding each box by its column-number name; a column without a box is
        /// skipped and does not advance the position.
        /// </summary>
        public void ArrangeComboBox()
        {
            try
            {
                int myLocationLeft = 1;
                for (int i = 0; i <= lstViewForAutoFilter.Columns.Count - 1; i++)
                {
                    Control[] controls = this.Controls.Find(i.ToString(), true);
                    if (controls.Length > 0)
                    {
                        controls[0].Width = lstViewForAutoFilter.Columns[i].Width - 2;
                        controls[0].Left = myLocationLeft;
                        myLocationLeft += controls[0].Width + 2;
                    }
                }
                this.Refresh();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns true when the box named for ColumnNo has text and the cell satisfies it.
        /// Matching is a case-insensitive substring test; a leading "!" inverts it, and every "!"
        /// in the text is dropped before searching. "ab" matches "xABy"; "!ab" matches "xyz" but
        /// not "cab". An empty box never matches, so it never adds to FilteredColumnsFound.
        /// </summary>
        private bool IsDataInFilterControls(int ListViewItemNo, int ColumnNo)
        {
            bool blndataInFilter = false;

            try
            {

                foreach (System.Windows.Forms.Control c in this.Controls)
                {
                    if (c.Name == ColumnNo.ToString())
                    {
                        if (c.Text.Length > 0)
                        {
                            // Column 0 is read from the item's Text, the others from
                            // SubItems[ColumnNo].
                            if (ColumnNo == 0)
                            {
                                if (c.Text.IndexOf("!") == 0)
                                {
                                    if (lstViewForAutoFilterAll.Items[ListViewItemNo].Text.ToLower().IndexOf(c.Text.Replace("!", "").ToLower()) < 0)
                                        blndataInFilter = true;
                                }
                                else
                                {
                                    if (lstViewForAutoFilterAll.Items[ListViewItemNo].Text.ToLower().IndexOf(c.Text.ToLower()) > -1)
                                        blndataInFilter = true;
                                }
                            }
                            else
                            {
                                if (c.Text.IndexOf("!") == 0)
                                {
                                    if (lstViewForAutoFilterAll.Items[ListViewItemNo].SubItems[ColumnNo].Text.ToLower().IndexOf(c.Text.Replace("!", "").ToLower()) < 0)
                                        blndataInFilter = true;
                                }
                                else
                                {
                                    if (lstViewForAutoFilterAll.Items[ListViewItemNo].SubItems[ColumnNo].Text.ToLower().IndexOf(c.Text.ToLower()) > -1)
                                        blndataInFilter = true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return blndataInFilter;
        }

        /// <summary>
        /// Empties every filter box; the shown list changes only on the next apply.
        /// </summary>
        private void clearFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.Control c in this.Controls)
                {
                    if (c.GetType().ToString().IndexOf("ComboBox") > -1)
                    {
                        c.Text = "";
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes visible edits back, then restores all rows from the full copy and maps each
        /// row to itself.
        /// </summary>
        private void showAllRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the no-filter apply path, this leaves IsFilterFired and the box texts as they
            // are, so the next apply filters again with the same texts.
            try
            {
                if (filteredIndices.Count > 0)
                {
                    UpdatingListViewAutoFilters();
                }
                if (IsCheckbox)
                {
                    UpdatingListViewAutoFiltersForCheckBoxes();
                }
                ClearData(false);
                for (int c = 0; c <= (lstViewForAutoFilterAll.Items.Count - 1); c++)
                {
                    lstViewForAutoFilter.Items.Add((ListViewItem)lstViewForAutoFilterAll.Items[c].Clone());
                    filteredIndices.Add(c + "-" + c);
                }
                PostFilterActions();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the menu relative to the options button, offset by this control's X position.
        /// </summary>
        private void btnOptions_Click(object sender, System.EventArgs e)
        {
            try
            {
                cmsListViewOptions.Show(btnOptions, this.Location.X, btnOptions.Location.Y);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hiding the control makes SetFilterListView do nothing until the control is shown again.
        /// </summary>
        private void closeFilterToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Sizes the shown list's columns to their content, then moves the boxes to match.
        /// </summary>
        private void autoArrageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.lstViewForAutoFilter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                ArrangeComboBox();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Exports the full copy, all rows regardless of the filter, through
        /// CYSALIOExportUtility.Export into the startup folder; its menu entry reads "Export
        /// Current Page".
        /// </summary>
        private void exportAllDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstViewForAutoFilterAll == null)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (lstViewForAutoFilterAll == new ListView())
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (lstViewForAutoFilterAll.Items.Count <= 0)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CYSALIOExportUtility.Export frm = new CYSALIOExportUtility.Export("Win");
                frm.ExportDetails(lstViewForAutoFilterAll, Application.StartupPath.ToString() + "\\", "ARCONPAM");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Exports only the shown rows the same way; its menu entry reads "Export Filtered Data".
        /// </summary>
        private void exportCurrentDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstViewForAutoFilter == null)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (lstViewForAutoFilter == new ListView())
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (lstViewForAutoFilter.Items.Count <= 0)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CYSALIOExportUtility.Export frm = new CYSALIOExportUtility.Export("Win");
                frm.ExportDetails(lstViewForAutoFilter, Application.StartupPath.ToString() + "\\", "ARCONPAM");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as pressing Enter in a box.
        /// </summary>
        private void applyFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btnAppplyFilter_Click(sender, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the shown rows as tab-separated text: a header line of column titles, then one
        /// line per row. Each cell has its line breaks turned into spaces and is followed by a tab,
        /// so every line ends with a tab before its "\n".
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder strSB = new System.Text.StringBuilder();

                for (int i = 0; i < lstViewForAutoFilter.Columns.Count; i++)
                { 
                    strSB.Append(lstViewForAutoFilter.Columns[i].Text);
                    strSB.Append("\t");
                }
                strSB.Append("\n");

                for (int i = 0; i < lstViewForAutoFilter.Items.Count; i++)
                {
                    // Reads SubItems[j] for every column, so each item needs one subitem per
                    // column.
                    for (int j = 0; j < lstViewForAutoFilter.Columns.Count; j++)
                    {
                        strSB.Append(lstViewForAutoFilter.Items[i].SubItems[j].Text.Replace("\r\n"," ").Replace("\r", " ").Replace("\n", " "));
                        strSB.Append("\t");
                    }
                    strSB.Append("\n");
                }

                System.Windows.Forms.Clipboard.SetText(strSB.ToString());
            }
            catch
            {

            }
        }

        private void recordCountToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Replaces each menu item's text, separators included, with ARCOSUITheme.GetString of its
        /// current text.
        /// </summary>
        public void ContextMenuStripChangeText(ContextMenuStrip contextMenuStrip)
        {
            for (int c = 0; c <= (contextMenuStrip.Items.Count - 1); c++)
            {
                contextMenuStrip.Items[c].Text = ARCOSUITheme.GetString(contextMenuStrip.Items[c].Text);
            }
        }
        /// <summary>
        /// Disposes the designer components along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The Apply button is hidden, so filtering runs only from Enter in a box
        /// or the menu. Both buttons are added to Controls before any box, which the starting index
        /// in the apply handler depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewAutoFiler));
            this.btnAppplyFilter = new System.Windows.Forms.Button();
            this.cmsListViewOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.applyFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.showAllRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoArrageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportCurrentDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAllDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOptions = new System.Windows.Forms.Button();
            this.cmsListViewOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAppplyFilter
            // 
            this.btnAppplyFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAppplyFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAppplyFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAppplyFilter.Location = new System.Drawing.Point(785, 2);
            this.btnAppplyFilter.Name = "btnAppplyFilter";
            this.btnAppplyFilter.Size = new System.Drawing.Size(75, 24);
            this.btnAppplyFilter.TabIndex = 11;
            this.btnAppplyFilter.Text = "Appply Filter";
            this.btnAppplyFilter.UseVisualStyleBackColor = true;
            this.btnAppplyFilter.Visible = false;
            this.btnAppplyFilter.Click += new System.EventHandler(this.btnAppplyFilter_Click);
            // 
            // cmsListViewOptions
            // 
            this.cmsListViewOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyFilterToolStripMenuItem,
            this.toolStripMenuItem4,
            this.showAllRecordsToolStripMenuItem,
            this.recordCountToolStripMenuItem,
            this.toolStripMenuItem1,
            this.clearFilterToolStripMenuItem,
            this.autoArrageToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exportCurrentDataToolStripMenuItem,
            this.exportAllDataToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem,
            this.toolStripMenuItem5});
            this.cmsListViewOptions.Name = "cmsRightClickMenu";
            this.cmsListViewOptions.Size = new System.Drawing.Size(181, 226);
            // 
            // applyFilterToolStripMenuItem
            // 
            this.applyFilterToolStripMenuItem.Name = "applyFilterToolStripMenuItem";
            this.applyFilterToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.applyFilterToolStripMenuItem.Text = "Apply Filter";
            this.applyFilterToolStripMenuItem.Click += new System.EventHandler(this.applyFilterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(177, 6);
            // 
            // showAllRecordsToolStripMenuItem
            // 
            this.showAllRecordsToolStripMenuItem.Name = "showAllRecordsToolStripMenuItem";
            this.showAllRecordsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showAllRecordsToolStripMenuItem.Text = "Show All Records";
            this.showAllRecordsToolStripMenuItem.Click += new System.EventHandler(this.showAllRecordsToolStripMenuItem_Click);
            // 
            // recordCountToolStripMenuItem
            // 
            this.recordCountToolStripMenuItem.Name = "recordCountToolStripMenuItem";
            this.recordCountToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.recordCountToolStripMenuItem.Text = "Record Count";
            this.recordCountToolStripMenuItem.Click += new System.EventHandler(this.recordCountToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // clearFilterToolStripMenuItem
            // 
            this.clearFilterToolStripMenuItem.Name = "clearFilterToolStripMenuItem";
            this.clearFilterToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.clearFilterToolStripMenuItem.Text = "Clear Filter Controls";
            this.clearFilterToolStripMenuItem.Click += new System.EventHandler(this.clearFilterToolStripMenuItem_Click);
            // 
            // autoArrageToolStripMenuItem
            // 
            this.autoArrageToolStripMenuItem.Name = "autoArrageToolStripMenuItem";
            this.autoArrageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.autoArrageToolStripMenuItem.Text = "Auto Arrange";
            this.autoArrageToolStripMenuItem.Click += new System.EventHandler(this.autoArrageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
            // 
            // exportCurrentDataToolStripMenuItem
            // 
            this.exportCurrentDataToolStripMenuItem.Name = "exportCurrentDataToolStripMenuItem";
            this.exportCurrentDataToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportCurrentDataToolStripMenuItem.Text = "Export Filtered Data";
            this.exportCurrentDataToolStripMenuItem.Click += new System.EventHandler(this.exportCurrentDataToolStripMenuItem_Click);
            // 
            // exportAllDataToolStripMenuItem
            // 
            this.exportAllDataToolStripMenuItem.Name = "exportAllDataToolStripMenuItem";
            this.exportAllDataToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportAllDataToolStripMenuItem.Text = "Export Current Page";
            this.exportAllDataToolStripMenuItem.Click += new System.EventHandler(this.exportAllDataToolStripMenuItem_Click);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(177, 6);
            // 
            // btnOptions
            // 
            this.btnOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOptions.BackgroundImage")));
            this.btnOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOptions.Location = new System.Drawing.Point(860, 2);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(17, 24);
            this.btnOptions.TabIndex = 13;
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // ListViewAutoFiler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnAppplyFilter);
            this.Controls.Add(this.btnOptions);
            this.Name = "ListViewAutoFiler";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(879, 28);
            this.Load += new System.EventHandler(this.ListViewAutoFiler_Load);
            this.Resize += new System.EventHandler(this.ListViewAutoFiler_Resize);
            this.cmsListViewOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
