/*
 * Filters the rows of a caller's DataGridView through a strip of combo boxes, one per column,
 * using case-insensitive substring matching. SetFilterDataGridView, or its bulk variant, copies
 * the caller's grid into a hidden full copy, dgvForAutoFilterAll, and copies its cell text into
 * lDataTable. It then builds the combo boxes, named by column number, side by side and sized to
 * the column widths. Applying the filter first writes visible edits back to the full copy, then
 * empties the visible grid and re-adds the full rows whose lDataTable text matches every filled
 * combo box. filteredIndices ties each visible row to its full row as "full-visible" text, and the
 * add and delete row methods keep it, lDataTable and the full copy in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TalveRel;
using CYSALIOExportUtility;

namespace QuareTix
{
    public partial class DataGridViewAutoFilter : UserControl
    {
        /// <summary>
        /// The grid being filtered. SetFilterDataGridView replaces this instance with the caller's
        /// grid, so its rows are the ones the user sees.
        /// </summary>
        DataGridView dgvForAutoFilter = new DataGridView();
        /// <summary>
        /// Hidden full copy holding one cloned row per source row, in source order. Filtering and
        /// show-all re-add visible rows from it.
        /// </summary>
        DataGridView dgvForAutoFilterAll = new DataGridView();
        /// <summary>
        /// String copy of the cell values, with one row per full-copy row in the same order and one
        /// column per grid column after the checkbox column. All matching and the restored cell
        /// text come from here.
        /// </summary>
        DataTable lDataTable = new DataTable();

        /// <summary>
        /// Holds positions in filteredIndices, not row numbers. These mark visible rows to write
        /// back to the full copy before the visible grid is rebuilt.
        /// </summary>
        public ArrayList updatedIndex = new ArrayList();
        /// <summary>
        /// Each entry is "fullRow-visibleRow" text, split on '-' and parsed back to ints. For
        /// example, "5-2" means visible row 2 shows full row 5.
        /// </summary>
        public ArrayList filteredIndices = new ArrayList();
        public ArrayList checkedIndices = new ArrayList();
        public bool IsDataFiltered = false; // records filtered or not??
        public bool IsFilterFired = false; //filter applied or not
        public bool IsCheckbox = false; // checkbox column contains or not???
        /// <summary>
        /// Comma-separated column numbers that get no combo box. Empty entries, such as the single
        /// one from an empty string, match no column.
        /// </summary>
        public string strColumnsNos = string.Empty; // which columns to avoid from devexpress or checkbox columns
        /// <summary>
        /// Set by the apply handler to the number of combo boxes holding text. A row is shown only
        /// when FilteredColumnsFound equals this.
        /// </summary>
        public int ColumnsToFilter = 0; // no of columns to filter
        public int FilteredColumnsFound = 0; // no of columns made filter in this record
        /// <summary>
        /// Holds the position of each filled combo box among the controls, counted from the first
        /// combo box, not its column number.
        /// </summary>
        public ArrayList CollectionColumnIndicesToFilter = new ArrayList(); //indices to filter from filter combos
        /// <summary>
        /// Number of leading grid columns left out of lDataTable, so grid column c maps to
        /// lDataTable column c - offset. It is set to 1 when a grid is loaded with IsCheckbox true.
        /// </summary>
        public int offset = 0;
        /// <summary>
        /// When true, loading a grid first removes the existing combo boxes, so they are rebuilt
        /// for the new columns.
        /// </summary>
        private bool blBindAlwaysOnSetFilter = false;

        public DataGridViewAutoFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the menu texts through the theme lookup and pins the height to 28 pixels, one row
        /// of boxes. Resize calls this too, so the height is reset and the texts are looked up
        /// again on every resize.
        /// </summary>
        private void DataGridViewAutoFiler_Load(object sender, EventArgs e)
        {
            try
            {
                ContextMenuStripChangeText(cmsDataGridViewOptions);
                this.Height = 28;
            }
            catch
            {
            }
        }
        private void DataGridViewAutoFiler_Resize(object sender, EventArgs e)
        {
            try
            {
                DataGridViewAutoFiler_Load(sender, e);
            }
            catch
            {
            }
        }



        /// <summary>
        /// Keeps the combo boxes lined up with the grid's columns whenever a column is resized.
        /// </summary>
        private void dgvForAutoFilter_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                ArrangeComboBox();
            }
            catch
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataGridView DataGridViewForAutoFilterAll
        {
            get { return dgvForAutoFilterAll; }
        }

        [System.ComponentModel.Browsable(false)]
        public DataGridView DataGridViewForAutoFilter
        {
            get { return dgvForAutoFilter; }
        }

        [System.ComponentModel.Browsable(false)]
        public DataTable LDataTable
        {
            get { return lDataTable; }
            set { lDataTable = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool BLBindAlwaysOnSetFilter
        {
            get { return blBindAlwaysOnSetFilter; }
            set { blBindAlwaysOnSetFilter = value; }
        }

        #region Methods

        /// <summary>
        /// Adds a clone of the row to the full copy only. No lDataTable row or filteredIndices
        /// entry is made here.
        /// </summary>
        public void AddItemFromDataGridView(DataGridViewRow pValue)
        {
            try
            {
                dgvForAutoFilterAll.Rows.Add((DataGridViewRow)pValue.Clone());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the number of visible rows, after filtering, as the text of a menu item.
        /// </summary>
        public void PostFilterActions()
        {
            recordCountToolStripMenuItem.Text = ARCOSUITheme.GetString("Record Count") + " : " + dgvForAutoFilter.Rows.Count.ToString();
        }

        /// <summary>
        /// Loads a grid: resets mappings and flags, copies columns and rows into the full copy and
        /// lDataTable, then builds or empties the combo boxes. Returns at once while this control
        /// is hidden.
        /// </summary>
        public void SetFilterDataGridView(ref DataGridView pValue)
        {
            try
            {
                if (!this.Visible) return;

                // offset is set to 1 here only; a false IsCheckbox leaves its current value.
                if (IsCheckbox) offset = 1;
                updatedIndex.Clear();
                filteredIndices.Clear();
                checkedIndices.Clear();

                IsDataFiltered = false;//initializing
                IsFilterFired = false;

                dgvForAutoFilter.AllowUserToAddRows = false;
                dgvForAutoFilterAll.AllowUserToAddRows = false;

                dgvForAutoFilter = pValue;//assigning the passed datagridview
                dgvForAutoFilter.CurrentCell = null;

                // The full copy and lDataTable are emptied, columns included, so they take the new
                // grid's shape.
                dgvForAutoFilterAll.Rows.Clear();// clearing the added rows
                dgvForAutoFilterAll.Columns.Clear();//clearing the added columns
                lDataTable.Rows.Clear();// clearing the datatable of  all the  rows
                lDataTable.Columns.Clear();// clearing the column of  datatable

                // Each grid column is cloned into the full copy, and every column except a leading
                // checkbox column becomes a text column in lDataTable named by its header text.
                // Two columns with the same header text make the DataTable column add throw, which
                // ends the load in the catch below.
                for (int intLp = 0; intLp <= dgvForAutoFilter.Columns.Count - 1; intLp++)
                {
                    // Clone datagridView header column to filter
                    colTempHeader = (DataGridViewColumn)dgvForAutoFilter.Columns[intLp].Clone();
                    dgvForAutoFilterAll.Columns.Add(colTempHeader);//assigning the column  to the datagridview 


                    //Adding the checkbox data in to the datatable from 1 as 0 checkbox
                    if (intLp == 0 && IsCheckbox)
                    {
                    }
                    else//Adding the dgvcolumn in to datatable here we use for filtering 
                        lDataTable.Columns.Add(dgvForAutoFilter.Columns[intLp].HeaderText);
                }
                // Copying data from the passed datagridview
                for (int intLp = 0; intLp <= dgvForAutoFilter.Rows.Count - 1; intLp++)
                {
                    // Nothing is filtered yet, so each source row maps to itself. For example, the
                    // fourth row maps as "3-3".
                    dgvForAutoFilterAll.Rows.Add((DataGridViewRow)dgvForAutoFilter.Rows[intLp].Clone());//adding the row in datagridview
                    filteredIndices.Add(intLp.ToString() + "-" + intLp);

                    DataRow drow = lDataTable.NewRow();//adding the row in to datatable
                    // Null cells in the caller's grid are set to empty text in place, so ToString
                    // below never meets null and lDataTable holds "" for them. With offset 1, grid
                    // column 3 is stored in lDataTable column 2.
                    for (int intRow = offset; intRow < dgvForAutoFilter.Columns.Count; intRow++)
                    {
                        if (dgvForAutoFilter.Rows[intLp].Cells[intRow].Value == null)
                            dgvForAutoFilter.Rows[intLp].Cells[intRow].Value = string.Empty;
                        //assigning the value from datagridview cells into the datatable drow
                        drow[intRow - offset] = dgvForAutoFilter.Rows[intLp].Cells[intRow].Value.ToString();
                    }
                    lDataTable.Rows.Add(drow);//assigning the drow to datatable
                }
                dgvForAutoFilterAll.CurrentCell = null;

                // Removing the combo boxes drops the control count back to the two buttons, so the
                // branch below rebuilds them.
                if (blBindAlwaysOnSetFilter)
                {
                    RemoveDynamicColumns();
                }

                // The designer adds two buttons, so a count of two or fewer means no combo boxes
                // exist yet.
                if (this.Controls.Count <= 2)//no filter controls created yet
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        if (ctrl.GetType().ToString().IndexOf("ComboBox") > -1)
                        {
                            ctrl.Dispose();
                        }
                    }
                    int intFirstPanel = 1;//for panel
                    // For example, "0" with IsCheckbox leaves column 0 without a combo box.
                    string[] strColNos = strColumnsNos.Split(',');
                    bool blColFlg = false;
                    bool blColFirstSkip = false;

                    for (int intLp = 0; intLp <= pValue.Columns.Count - 1; intLp++)
                    {
                        blColFlg = false;
                        for (int intLpCol = 0; intLpCol < strColNos.Length; intLpCol++)
                        {
                            // mark the column to not to add the filter
                            if ((intLp.ToString()) == strColNos[intLpCol] && strColNos[intLpCol] != string.Empty)
                            {
                                blColFlg = true;
                                // Marks that the next box created follows a skipped column, so it
                                // gets the wider first-box width.
                                blColFirstSkip = true;
                                break;
                            }
                        }
                        if (blColFlg)
                        {
                        }
                        else//Here new combobox will be created for filtering 
                        {

                            ComboBox cboTemp = new ComboBox();
                            // Later code finds each box by this name: the apply, match, arrange
                            // and reset loops compare Name with a column number.
                            cboTemp.Name = intLp.ToString();
                            cboTemp.FlatStyle = FlatStyle.Popup;
                            cboTemp.Top = 2;
                            cboTemp.Left = intFirstPanel;
                            // The first box, whether at column 0 or right after a skipped column,
                            // is 40 pixels wider than its column, plus 25 more with IsCheckbox.
                            // Later boxes take the column width. For widths 100, 80 and 60 with
                            // strColumnsNos "0" and IsCheckbox: column 1 gets Left 1 and Width
                            // 145, and column 2 gets Left 146 and Width 60.
                            if (intLp == 0 | blColFirstSkip)
                            {
                                if (IsCheckbox) cboTemp.Width = pValue.Columns[intLp].Width + 40 + 25; else cboTemp.Width = pValue.Columns[intLp].Width + 40;
                            }
                            else
                                cboTemp.Width = pValue.Columns[intLp].Width;
                            cboTemp.Font = ARCOSUITheme._FontSmall; 

                            if (intLp == 0 | blColFirstSkip)
                            {
                                // intFirstPanel is the next box's left edge. It grows by each
                                // box's width, so the boxes sit edge to edge from x = 1.
                                intFirstPanel += cboTemp.Width;
                                blColFirstSkip = false;
                            }
                            else
                                intFirstPanel += cboTemp.Width;
                            // Pressing Enter in any box applies the filter.
                            cboTemp.KeyUp += new KeyEventHandler(cboTemp_KeyUp);
                            this.Controls.Add(cboTemp);
                        }

                    }
                }
                else//While re filtering do the following
                {
                    // On a reload with boxes already present, their texts are emptied so the new
                    // data shows unfiltered.
                    foreach (Control ctrl in this.Controls)
                    {
                        for (int intLp = 0; intLp <= dgvForAutoFilterAll.Columns.Count - 1; intLp++)
                        {
                            if (ctrl.Name == intLp.ToString())
                            {
                                // Clear all Filter Controls Text if not already cleared
                                if (ctrl.Text.Length > 0)
                                {
                                    ctrl.Text = string.Empty;
                                }
                            }
                        }
                    }
                }
                // Attached on each load, so that column resizes in the caller's grid move the
                // boxes.
                dgvForAutoFilter.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgvForAutoFilter_ColumnWidthChanged);
                // Update record count text
                PostFilterActions();
            }
            catch (Exception ex)
            {
                // Any exception ends the load; the message is kept only in this local.
                string strMessage = ex.Message;
            }
        }

        /// <summary>
        /// Removes every control whose type name contains "ComboBox". cnt advances only past
        /// controls that stay, since a removal shifts the next control down into the same slot. The
        /// loop runs once per control present at the start.
        /// </summary>
        private void RemoveDynamicColumns(){
            if (this.Controls.Count > 2)
            {
                for (int ctr = this.Controls.Count, cnt = 0; ctr > 0; ctr--)
                {
                    if (this.Controls[cnt].GetType().ToString().IndexOf("ComboBox") > -1)
                    {
                        this.Controls.Remove(this.Controls[cnt]);
                    }
                    else
                    {
                        cnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Same load as SetFilterDataGridView, except that it never removes the existing combo
        /// boxes first. Its first box is 65 pixels wider than its column, with or without
        /// IsCheckbox.
        /// </summary>
        public void SetFilterDataGridView_BulkUpdate(ref DataGridView pValue)
        {
            try
            {
                if (!this.Visible) return;

                if (IsCheckbox) offset = 1;
                updatedIndex.Clear();
                filteredIndices.Clear();
                checkedIndices.Clear();

                IsDataFiltered = false;//initializing
                IsFilterFired = false;

                dgvForAutoFilter.AllowUserToAddRows = false;
                dgvForAutoFilterAll.AllowUserToAddRows = false;

                dgvForAutoFilter = pValue;//assigning the passed datagridview
                dgvForAutoFilter.CurrentCell = null;

                dgvForAutoFilterAll.Rows.Clear();// clearing the added rows
                dgvForAutoFilterAll.Columns.Clear();//clearing the added columns
                lDataTable.Rows.Clear();// clearing the datatable of  all the  rows
                lDataTable.Columns.Clear();// clearing the column of  datatable

                for (int intLp = 0; intLp <= dgvForAutoFilter.Columns.Count - 1; intLp++)
                {
                    // Clone datagridView header column to filter
                    colTempHeader = (DataGridViewColumn)dgvForAutoFilter.Columns[intLp].Clone();
                    dgvForAutoFilterAll.Columns.Add(colTempHeader);//assigning the column  to the datagridview 


                    //Adding the checkbox data in to the datatable from 1 as 0 checkbox
                    if (intLp == 0 && IsCheckbox)
                    {
                    }
                    else//Adding the dgvcolumn in to datatable here we use for filtering 
                        lDataTable.Columns.Add(dgvForAutoFilter.Columns[intLp].HeaderText);
                }
                // Copying data from the passed datagridview
                for (int intLp = 0; intLp <= dgvForAutoFilter.Rows.Count - 1; intLp++)
                {
                    dgvForAutoFilterAll.Rows.Add((DataGridViewRow)dgvForAutoFilter.Rows[intLp].Clone());//adding the row in datagridview
                    filteredIndices.Add(intLp.ToString() + "-" + intLp);

                    DataRow drow = lDataTable.NewRow();//adding the row in to datatable
                    for (int intRow = offset; intRow < dgvForAutoFilter.Columns.Count; intRow++)
                    {
                        if (dgvForAutoFilter.Rows[intLp].Cells[intRow].Value == null)
                            dgvForAutoFilter.Rows[intLp].Cells[intRow].Value = string.Empty;
                        //assigning the value from datagridview cells into the datatable drow
                        drow[intRow - offset] = dgvForAutoFilter.Rows[intLp].Cells[intRow].Value.ToString();
                    }
                    lDataTable.Rows.Add(drow);//assigning the drow to datatable
                }
                dgvForAutoFilterAll.CurrentCell = null;

                if (this.Controls.Count <= 2)//no filter controls created yet
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        if (ctrl.GetType().ToString().IndexOf("ComboBox") > -1)
                        {
                            ctrl.Dispose();
                        }
                    }
                    int intFirstPanel = 1;//for panel
                    string[] strColNos = strColumnsNos.Split(',');
                    bool blColFlg = false;
                    bool blColFirstSkip = false;

                    for (int intLp = 0; intLp <= pValue.Columns.Count - 1; intLp++)
                    {
                        blColFlg = false;
                        for (int intLpCol = 0; intLpCol < strColNos.Length; intLpCol++)
                        {
                            // mark the column to not to add the filter
                            if ((intLp.ToString()) == strColNos[intLpCol] && strColNos[intLpCol] != string.Empty)
                            {
                                blColFlg = true;
                                blColFirstSkip = true;
                                break;
                            }
                        }
                        if (blColFlg)
                        {
                        }
                        else//Here new combobox will be created for filtering 
                        {

                            ComboBox cboTemp = new ComboBox();
                            cboTemp.Name = intLp.ToString();
                            cboTemp.FlatStyle = FlatStyle.Popup;
                            cboTemp.Top = 2;
                            cboTemp.Left = intFirstPanel;
                            if (intLp == 0 | blColFirstSkip)
                            {
                                // Both branches add 65, so a 100-pixel first column gives a
                                // 165-pixel box.
                                if (IsCheckbox) cboTemp.Width = pValue.Columns[intLp].Width + 40 + 25; else cboTemp.Width = pValue.Columns[intLp].Width + 40 + 25;
                            }
                            else
                                cboTemp.Width = pValue.Columns[intLp].Width;
                            cboTemp.Font = ARCOSUITheme._FontSmall;
                            if (intLp == 0 | blColFirstSkip)
                            {
                                intFirstPanel += cboTemp.Width;
                                blColFirstSkip = false;
                            }
                            else
                                intFirstPanel += cboTemp.Width;
                            cboTemp.KeyUp += new KeyEventHandler(cboTemp_KeyUp);
                            this.Controls.Add(cboTemp);
                        }

                    }
                }
                else//While re filtering do the following
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        for (int intLp = 0; intLp <= dgvForAutoFilterAll.Columns.Count - 1; intLp++)
                        {
                            if (ctrl.Name == intLp.ToString())
                            {
                                // Clear all Filter Controls Text if not already cleared
                                if (ctrl.Text.Length > 0)
                                {
                                    ctrl.Text = string.Empty;
                                }
                            }
                        }
                    }
                }
                dgvForAutoFilter.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgvForAutoFilter_ColumnWidthChanged);
                // Update record count text
                PostFilterActions();
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Enter in a filter box runs the same code as the apply button.
        /// </summary>
        private void cboTemp_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Return)
                {
                    btnAppplyFilter_Click(sender, e);
                }
            }
            catch { }
        }

        /// <summary>
        /// Filters when any box has text and otherwise restores all rows. In both cases, visible
        /// edits are written back first and the visible grid is rebuilt from the full copy and
        /// lDataTable.
        /// </summary>
        private void btnAppplyFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays true only when every combo box is empty.
                bool blCTrlFlag = true;
                IsFilterFired = false;
                ColumnsToFilter = 0;
                // Starts at -3 so that, with one increment per control, the two designer buttons
                // take -2 and -1 and the first combo box takes 0.
                int intLp = -3;
                CollectionColumnIndicesToFilter.Clear();
                foreach (Control ctrl in this.Controls)
                {
                    intLp++;
                    for (int intLp2 = 0; intLp2 <= dgvForAutoFilterAll.Columns.Count - 1; intLp2++)
                    {
                        if (ctrl.Name == intLp2.ToString())
                        {
                            if (ctrl.Text.Length > 0)
                            {
                                ColumnsToFilter++;
                                blCTrlFlag = false;
                                IsFilterFired = true;
                                CollectionColumnIndicesToFilter.Add(intLp);
                                // The break only leaves the column search for this control; the
                                // outer loop moves on to the next control.
                                break;
                            }
                        }
                    }
                }
                if (!blCTrlFlag)
                {
                    // The write-back must run before ClearData, which empties filteredIndices and
                    // the visible rows that the write-back reads.
                    if (filteredIndices.Count > 0)
                    {
                        UpdatingDataGridViewAutoFilters();
                    }
                    if (IsCheckbox)
                    {
                        UpdatingDataGridViewAutoFiltersForCheckBoxes();
                    }
                    // true here sets IsDataFiltered.
                    ClearData(true);
                    int intRowLpForFiltered = -1;
                    for (int intLp1 = 0; intLp1 <= dgvForAutoFilterAll.Rows.Count - 1; intLp1++)
                    {
                        if (IsFilteredData(intLp1))//check the current datagridview row contains corresponding row
                        {
                            // IsFilteredData counts matching columns, and requiring that count to
                            // equal the number of filled boxes makes the filter an AND over all
                            // boxes. With boxes "ab" and "!x", a row holding "Cab" and "Oxford"
                            // matches 1 of 2 and is left out.
                            if (ColumnsToFilter == FilteredColumnsFound)
                            {
                                dgvForAutoFilter.Rows.Add((DataGridViewRow)dgvForAutoFilterAll.Rows[intLp1].Clone());
                                intRowLpForFiltered++;
                                for (int intLp2 = 0; intLp2 < dgvForAutoFilter.Columns.Count; intLp2++)
                                {
                                    // The clone carries no cell values, so each cell is written after
                                    // it: columns before offset (the checkbox column) from the full
                                    // copy, the rest from lDataTable, so those show its strings.
                                    dgvForAutoFilter.Rows[intRowLpForFiltered].Cells[intLp2].Value = intLp2 < offset ? dgvForAutoFilterAll.Rows[intLp1].Cells[intLp2].Value : lDataTable.Rows[intLp1][intLp2 - offset].ToString();
                                }
                                // Records which full row this visible row came from. If full rows
                                // 0 and 4 match, the entries are "0-0" and "4-1".
                                filteredIndices.Add(intLp1.ToString() + "-" + (dgvForAutoFilter.Rows.Count - 1));
                            }
                        }
                    }
                }
                else
                {
                    // With no box filled, every full row is re-added in order, so each one maps to
                    // itself.
                    IsFilterFired = true;
                    if (filteredIndices.Count > 0)
                    {
                        UpdatingDataGridViewAutoFilters();
                    }
                    if (IsCheckbox)
                    {
                        UpdatingDataGridViewAutoFiltersForCheckBoxes();
                    }
                    ClearData(false);
                    for (int intLp1 = 0; intLp1 <= dgvForAutoFilterAll.Rows.Count - 1; intLp1++)
                    {
                        dgvForAutoFilter.Rows.Add((DataGridViewRow)dgvForAutoFilterAll.Rows[intLp1].Clone());
                        for (int intLp2 = 0; intLp2 < dgvForAutoFilter.Columns.Count; intLp2++)
                        {
                            dgvForAutoFilter.Rows[intLp1].Cells[intLp2].Value = intLp2 < offset ? dgvForAutoFilterAll.Rows[intLp1].Cells[intLp2].Value : lDataTable.Rows[intLp1][intLp2 - offset].ToString();
                        }
                        filteredIndices.Add(intLp1.ToString() + "-" + intLp1);
                    }
                    IsFilterFired = false;
                }
                // Leaves no cell selected in either grid after the rebuild.
                dgvForAutoFilter.CurrentCell = null;
                dgvForAutoFilterAll.CurrentCell = null;
                PostFilterActions();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For each position in updatedIndex, reads the "full-visible" entry at that position and
        /// replaces the full-copy row at the full index with a clone of the visible row. For
        /// example, updatedIndex [1] with filteredIndices ["0-0","3-1"] replaces full row 3 with a
        /// clone of visible row 1. lDataTable is not touched.
        /// </summary>
        private void UpdatingDataGridViewAutoFilters()
        {
            int intIndxvalue = -1;
            int indx = -1;
            for (int intLpFilter = 0; intLpFilter < updatedIndex.Count; intLpFilter++)
            {
                indx = Convert.ToInt32(filteredIndices[Convert.ToInt32(updatedIndex[intLpFilter].ToString())].ToString().Split('-')[0]);
                intIndxvalue = Convert.ToInt32(filteredIndices[Convert.ToInt32(updatedIndex[intLpFilter].ToString())].ToString().Split('-')[1]);
                // RemoveAt followed by Insert at the same index keeps the full copy's row count
                // and order.
                dgvForAutoFilterAll.Rows.RemoveAt(indx);
                dgvForAutoFilterAll.Rows.Insert(indx, (DataGridViewRow)dgvForAutoFilter.Rows[intIndxvalue].Clone());
            }
        }
        /// <summary>
        /// For every mapping, replaces the full-copy row with the visible row and copies all of its
        /// cell values across. This carries checkbox states back before the visible grid is
        /// cleared.
        /// </summary>
        private void UpdatingDataGridViewAutoFiltersForCheckBoxes()
        {
            int intIndxvalue = -1;
            int indx = -1;
            for (int intLpFilter = 0; intLpFilter < filteredIndices.Count; intLpFilter++)
            {
                indx = Convert.ToInt32(filteredIndices[intLpFilter].ToString().Split('-')[0]);
                intIndxvalue = Convert.ToInt32(filteredIndices[intLpFilter].ToString().Split('-')[1]);
                dgvForAutoFilterAll.Rows.RemoveAt(indx);
                dgvForAutoFilterAll.Rows.Insert(indx, (DataGridViewRow)dgvForAutoFilter.Rows[intIndxvalue].Clone());
                // Clone copies no cell values, so the row's values, checkbox states among them, are
                // set on the inserted row.
                dgvForAutoFilterAll.Rows[indx].SetValues(dgvForAutoFilter.Rows[intIndxvalue].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            }
        }

        /// <summary>
        /// The caller must already have added the new row as the last visible row. It is paired
        /// with the new last row of the full copy, and its text is added to lDataTable.
        /// </summary>
        public void AddingRowToDataGridViewAutoFilters(ref DataGridView pValue)
        {
            dgvForAutoFilter = pValue;
            dgvForAutoFilterAll.Rows.Add((DataGridViewRow)dgvForAutoFilter.Rows[dgvForAutoFilter.Rows.Count - 1].Clone());
            DataRow drow = lDataTable.NewRow();
            // Convert.ToString turns a null cell into empty text. Columns below offset are left
            // out, as in the load.
            for (int intRow = offset; intRow < dgvForAutoFilter.Columns.Count; intRow++)
                drow[intRow - offset] = Convert.ToString(dgvForAutoFilter.Rows[dgvForAutoFilter.Rows.Count - 1].Cells[intRow].Value);
            lDataTable.Rows.Add(drow);
            // The new mapping pairs the last full row with the last visible row. For example, it
            // is "10-3" when the full copy has 11 rows and 4 are visible.
            filteredIndices.Add((dgvForAutoFilterAll.Rows.Count - 1) + "-" + (dgvForAutoFilter.Rows.Count - 1));
        }

        /// <summary>
        /// index is a position in filteredIndices, which matches the visible row number as the
        /// lists are built. Removes the full-copy row and its lDataTable row, drops the mapping,
        /// and shifts later mappings and updatedIndex positions down by one. The rows of pValue are
        /// not changed here.
        /// </summary>
        public void DeletingRowFromDataGridViewAutoFilters(ref DataGridView pValue, int index)
        {
            int indx = -1;
            dgvForAutoFilter = pValue;
            indx = Convert.ToInt32(filteredIndices[index].ToString().Split('-')[0]);
            dgvForAutoFilterAll.Rows.RemoveAt(indx);
            lDataTable.Rows.RemoveAt(indx);
            filteredIndices.RemoveAt(index);
            int intChnageTemp = -1;
            int intIndxvalue = -1;
            // Each later entry has both numbers reduced by one, since one full row and one visible
            // row are gone. For example, ["0-0","2-1","5-2"] with index 1 becomes ["0-0","4-1"].
            for (int intLpFilter = index; intLpFilter < filteredIndices.Count; intLpFilter++)
            {
                intChnageTemp = Convert.ToInt32(filteredIndices[intLpFilter].ToString().Split('-')[0].ToString());
                intIndxvalue = Convert.ToInt32(filteredIndices[intLpFilter].ToString().Split('-')[1].ToString());
                filteredIndices[intLpFilter] = (intChnageTemp = intChnageTemp - 1) + "-" + (intIndxvalue = intIndxvalue - 1);
            }

            // Positions equal to index are dropped, and intLp steps back so the entry sliding into
            // that slot is checked; greater positions move down by one. For example, [1,3] with
            // index 1 becomes [2].
            for (int intLp = 0; intLp < updatedIndex.Count; intLp++)
            {
                if (Convert.ToInt32(updatedIndex[intLp].ToString()) == index)
                {
                    updatedIndex.RemoveAt(intLp);
                    intLp--;
                }
                else if (Convert.ToInt32(updatedIndex[intLp].ToString()) > index)
                {
                    intChnageTemp = Convert.ToInt32(updatedIndex[intLp].ToString());
                    updatedIndex[intLp] = (intChnageTemp = intChnageTemp - 1);
                }
            }
        }

        /// <summary>
        /// DataSource is set to null before Rows.Clear because clearing the rows of a data-bound
        /// grid throws InvalidOperationException. flg becomes IsDataFiltered.
        /// </summary>
        private void ClearData(bool flg)
        {
            filteredIndices.Clear();
            updatedIndex.Clear();
            dgvForAutoFilter.DataSource = null;
            dgvForAutoFilter.Rows.Clear();
            IsDataFiltered = flg;
        }

        /// <summary>
        /// Resets FilteredColumnsFound and recounts it over every column, returning true when any
        /// column matched. An exception stops the count and returns what was found so far.
        /// </summary>
        private bool IsFilteredData(int DataGridViewRowNo)
        {
            bool blChk = false;
            FilteredColumnsFound = 0;
            try
            {
                for (int intLp = 0; intLp <= dgvForAutoFilterAll.Columns.Count - 1; intLp++)
                {
                    if (IsDataInFilterControls(DataGridViewRowNo, intLp))
                    {
                        blChk = true;
                        FilteredColumnsFound++;
                    }
                }
            }
            catch
            {
            }
            return blChk;
        }

        /// <summary>
        /// Recomputes the left edges and widths of the existing boxes from the current column
        /// widths, using the same skip list and first-box widening as SetFilterDataGridView: +40,
        /// or +65 with IsCheckbox.
        /// </summary>
        public void ArrangeComboBox()
        {
            try
            {
                int intPanel = 1;
                string[] strColumnsNosArray = strColumnsNos.Split(',');
                bool blColFlg = false;
                bool blColFirstSkip = false;
                for (int intLp = 0; intLp <= dgvForAutoFilter.Columns.Count - 1; intLp++)
                {
                    blColFlg = false;
                    for (int intLpCol = 0; intLpCol < strColumnsNosArray.Length; intLpCol++)
                    {
                        if ((intLp.ToString()) == strColumnsNosArray[intLpCol] && (strColumnsNosArray[intLpCol]) != string.Empty)
                        {
                            blColFlg = true;
                            blColFirstSkip = true;
                            break;
                        }
                    }
                    if (blColFlg)
                    {
                    }
                    else
                    {
                        // Find also searches nested controls. A column without a box is passed
                        // over.
                        Control[] ctrls = this.Controls.Find(intLp.ToString(), true);
                        if (ctrls.Length != 0)
                        {
                            if (intLp == 0 | blColFirstSkip)
                            {
                                if (IsCheckbox) ctrls[0].Width = dgvForAutoFilter.Columns[intLp].Width + 40 + 25; else ctrls[0].Width = dgvForAutoFilter.Columns[intLp].Width + 40;
                            } 
                            else
                                ctrls[0].Width = dgvForAutoFilter.Columns[intLp].Width;
                            ctrls[0].Left = intPanel;
                            if (intLp == 0 | blColFirstSkip)
                            {
                                intPanel += ctrls[0].Width;
                                blColFirstSkip = false;
                            }
                            else
                                intPanel += ctrls[0].Width;
                        }
                    }
                }
                this.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the box named after the column has text and the row's lDataTable
        /// value, at column ColumnNo - offset, matches it ignoring case. A leading "!" inverts the
        /// test after all "!" characters are removed. For example, "ab" matches "CAB", "!ab"
        /// matches values not containing "ab", and a lone "!" leaves an empty search text that
        /// every value contains, so no row matches.
        /// </summary>
        private bool IsDataInFilterControls(int DataGridViewRowNo, int ColumnNo)
        {
            bool blCTrlFlag = false;
            try
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.Name == ColumnNo.ToString())
                    {
                        if (ctrl.Text.Length > 0)
                        {
                            if (ColumnNo == 0)
                            {
                                    if (ctrl.Text.IndexOf("!") == 0)
                                    {
                                        if (lDataTable.Rows[DataGridViewRowNo][ColumnNo - offset].ToString().ToLower().IndexOf(ctrl.Text.Replace("!", "").ToLower()) < 0)
                                            blCTrlFlag = true;
                                    }
                                    else
                                    {
                                        if (lDataTable.Rows[DataGridViewRowNo][ColumnNo - offset].ToString().ToLower().IndexOf(ctrl.Text.ToLower()) > -1)
                                            blCTrlFlag = true;
                                    }
                            }
                            else
                            {
                                if (ctrl.Text.IndexOf("!") == 0)
                                {
                                    if (lDataTable.Rows[DataGridViewRowNo][ColumnNo - offset].ToString().ToLower().IndexOf(ctrl.Text.Replace("!", "").ToLower()) < 0)
                                        blCTrlFlag = true;
                                }
                                else
                                {
                                    if (lDataTable.Rows[DataGridViewRowNo][ColumnNo - offset].ToString().ToLower().IndexOf(ctrl.Text.ToLower()) > -1)
                                        blCTrlFlag = true;
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
            }
            return blCTrlFlag;
        }

        /// <summary>
        /// Only empties the boxes; the rows shown stay as they are until the filter is applied
        /// again.
        /// </summary>
        private void clearFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearControl();
        }

        /// <summary>
        /// Writes visible edits back, then restores all rows from the full copy and lDataTable and
        /// maps each row to itself.
        /// </summary>
        private void showAllRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowLpForFiltered = -1;
                // As in the apply handler, the write-back needs the mappings, so it runs before
                // ClearData empties them.
                if (filteredIndices.Count > 0)
                {
                    UpdatingDataGridViewAutoFilters();
                }
                if (IsCheckbox)
                {
                    UpdatingDataGridViewAutoFiltersForCheckBoxes();
                }
                ClearData(false);
                for (int intLpRow = 0; intLpRow <= dgvForAutoFilterAll.Rows.Count - 1; intLpRow++)
                {
                    dgvForAutoFilter.Rows.Add((DataGridViewRow)dgvForAutoFilterAll.Rows[intLpRow].Clone());
                    intRowLpForFiltered++;
                    for (int intLp2 = 0; intLp2 < dgvForAutoFilter.Columns.Count; intLp2++)
                    {
                        dgvForAutoFilter.Rows[intRowLpForFiltered].Cells[intLp2].Value = intLp2 < offset ? dgvForAutoFilterAll.Rows[intLpRow].Cells[intLp2].Value : lDataTable.Rows[intLpRow][intLp2 - offset].ToString();
                    }
                    // Every full row is shown in order, so each mapping is "i-i".
                    filteredIndices.Add(intLpRow.ToString() + "-" + intRowLpForFiltered);
                }
                PostFilterActions();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the options menu at the options button, shifted right by this control's own X
        /// position within its parent.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                cmsDataGridViewOptions.Show(btnOptions, this.Location.X, btnOptions.Location.Y);
            }
            catch
            {
            }
        }

        private void closeFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Sizes every grid column to fit all its cells, then realigns the boxes to the new widths.
        /// </summary>
        private void autoArrageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dgvForAutoFilter.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                ArrangeComboBox();
            }
            catch
            {
            }
        }
      
        /// <summary>
        /// Exports lDataTable, the string copy of all rows without the checkbox column, rather than
        /// a grid, to the application's startup folder. A full copy with no rows shows a message
        /// instead.
        /// </summary>
        private void exportAllDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvForAutoFilterAll == null)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (dgvForAutoFilterAll == new DataGridView())
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (dgvForAutoFilterAll.Rows.Count <= 0)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    Export objExport = new Export("Win");
                    objExport.ExportDetails(lDataTable, Application.StartupPath.ToString() + "\\", "ARCONPAM");
                }
            }
            catch { }
        }

        /// <summary>
        /// Exports the visible grid, meaning the rows the current filter shows, to the startup
        /// folder. An empty grid shows a message instead.
        /// </summary>
        private void exportCurrentDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvForAutoFilter == null)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (dgvForAutoFilter == new DataGridView())
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (dgvForAutoFilter.Rows.Count <= 0)
                {
                    MessageBox.Show("Nothing To Export", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    Export objExport = new Export("Win");
                    objExport.ExportDetails(dgvForAutoFilter, Application.StartupPath.ToString() + "\\", "ARCONPAM");                    
                }                
            }
            catch { }
        }

        private void applyFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btnAppplyFilter_Click(sender, e);
            }
            catch { }
        }

        /// <summary>
        /// Builds tab-separated text of the visible grid, leaving out the columns in strColumnsNos.
        /// It writes a header line, then one line per row, with each value followed by a tab and
        /// each line ended by "\n".
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder clipboardString = new StringBuilder();
                string[] strColNos = strColumnsNos.Split(',');
                bool blColFlg = false;
                int intLp=0;

                for (int intCol = 0; intCol < dgvForAutoFilter.Columns.Count; intCol++)
                {
                    // The search stops before the last entry of the split list. A list ending in a
                    // comma, such as "0,3," split into "0", "3" and "", checks 0 and 3 and never
                    // converts the empty last entry. A non-numeric entry throws, and the catch
                    // leaves the clipboard unchanged.
                    for (; intLp < strColNos.Length - 1; intLp++)
                    {
                        if (intCol == (Convert.ToInt32(strColNos[intLp])))
                        {
                            blColFlg = true;
                            break;
                        }
                    }

                    if (!blColFlg)
                    {
                        clipboardString.Append(dgvForAutoFilter.Columns[intCol].HeaderText.ToString());
                        clipboardString.Append("\t");
                    }
                    blColFlg = false;
                    intLp = 0;
                }
                clipboardString.Append("\n");
                intLp = 0;
                for (int intRow = 0; intRow < dgvForAutoFilter.Rows.Count; intRow++)
                {
                    for (int intCol = 0; intCol < dgvForAutoFilter.Columns.Count; intCol++)
                    {
                        for (; intLp < strColNos.Length - 1; intLp++)
                        {
                            if (intCol == (Convert.ToInt32(strColNos[intLp])))
                            {
                                blColFlg = true;
                                break;
                            }
                        }

                        if (!blColFlg)
                        {
                            // A null cell value throws here, and the catch below ends the copy
                            // without touching the clipboard.
                            clipboardString.Append(dgvForAutoFilter.Rows[intRow].Cells[intCol].Value.ToString());
                            clipboardString.Append("\t");
                        }
                        blColFlg = false;
                        intLp = 0;
                    }
                    clipboardString.Append("\n");

                }
                Clipboard.SetText(clipboardString.ToString());
            }
            catch { }
        }

        private void recordCountToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces each item's text, separators included, with the theme's string for that text.
        /// </summary>
        public void ContextMenuStripChangeText(ContextMenuStrip contextMenuStrip)
        {
            for (int intLp = 0; intLp < contextMenuStrip.Items.Count; intLp++)
                contextMenuStrip.Items[intLp].Text = ARCOSUITheme.GetString(contextMenuStrip.Items[intLp].Text);
        }

        #endregion

        /// <summary>
        /// Empties the text of every control whose type name contains "ComboBox", which covers all
        /// filter boxes. No filter is reapplied.
        /// </summary>
        public void clearControl()
        {
            try
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl.GetType().ToString().IndexOf("ComboBox") > -1)
                    {
                        ctrl.Text = "";
                    }
                }
            }
            catch
            {
            }
        }
    }
}
