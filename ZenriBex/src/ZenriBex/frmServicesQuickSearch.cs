/*
 * Runs a modal search over active servers: the caller reads SearchService, which blocks in
 * ShowDialog and returns whatever server a grid double-click stored before closing. On load, the
 * checklist of displayable columns is filled from a column-metadata table, and each item carries
 * its encryption flag in Tag. Each search rebuilds the grid columns from the checked items,
 * decrypts the flagged ones and rebinds. The auto-filter bar is reset around every rebind. The
 * checklist must be loaded before a search; otherwise only the hidden ID column is built.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using QuareTix;

#endregion

namespace ZenriBex
{
    #region Code

    #region Class - frmServicesQuickSearch

    public class frmServicesQuickSearch : System.Windows.Forms.Form
    {
        #region --Global Objects--

        /// <summary>
        /// Holds the raw result of the last search; the grid is bound to a decrypted copy's view,
        /// not to this table directly.
        /// </summary>
        DataTable lDataTable = new DataTable();
        /// <summary>
        /// Passed unchanged as the second argument of every search query; the constructor always
        /// overwrites this default.
        /// </summary>
        String lServiceID = "0";
        /// <summary>
        /// Stays null until a grid row is double-clicked, so SearchService returns null when the
        /// dialog closes without a pick.
        /// </summary>
        EvdaNia.Servers SearchedServers;
        private System.Windows.Forms.GroupBox grpServerDetails;
        private System.Windows.Forms.Label label18;

        private System.Windows.Forms.TextBox txtSearchData;
        private System.Windows.Forms.Button btnSearchService;

        private System.Windows.Forms.Button btnServiceClear;
        private System.Windows.Forms.DataGridView dgvServices;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DomainName;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstanceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValidTill;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedOn;
        private System.Windows.Forms.LinkLabel lnkbtnSelectColumns;
        private ListView lstDetailsColumnList;
        private ColumnHeader ColumnName;
        private Button btnOkColumnList;
        private GroupBox grpColumnList;
        private LinkLabel linbtnSelectAll;
        /// <summary>
        /// Filter bar above the grid; each rebind of dgvServices must be followed by
        /// SetFilterDataGridView so it tracks the current columns.
        /// </summary>
        DataGridViewAutoFilter dgvAutoFilterServices;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;

        #endregion

        #region --User Definded Methods--

        /// <summary>
        /// Constructor
        /// </summary>
        public frmServicesQuickSearch(string pServiceID)
        {
            InitializeComponent();
            lServiceID = pServiceID;
        }

        /// <summary>
        /// (READ ONLY)The searched service object
        /// </summary>
        public EvdaNia.Servers SearchService
        {
            get
            {
                // Blocks until the form closes, so reading this property both shows the dialog and
                // yields the selection; each read opens the dialog again.
                ShowDialog();
                return SearchedServers;
            }
        }

        #endregion

        #region --Event Handlers--

        /// <summary>
        /// Clear the control, param name, Vallues
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnServiceClear_Click(object sender, EventArgs e)
        {
            try
            {
                //Clear the search
                txtSearchData.Text = "";
                dgvServices.DataSource = null;

                //Sets filtring option
                dgvAutoFilterServices.strColumnsNos = "";
                // Re-attaches the filter bar with no column list, so it holds no filters for the
                // now unbound grid.
                dgvAutoFilterServices.SetFilterDataGridView(ref dgvServices);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Searches the active services and sets the DGV
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchService_Click(object sender, EventArgs e)
        {
            try
            {
                // Walks down nested containers to the innermost focused control, because Enter on
                // this form triggers this handler through AcceptButton.
                Control lControl = FindFocusedControl(this);
                // When a combo box has focus the search is skipped on both branches, so Enter
                // inside a combo box never runs a query.
                if (lControl.GetType() == typeof(System.Windows.Forms.ComboBox))
                { if (IsNumeric(lControl.Name)) { return; } else { return; } }

                // Removes every column, including the ones built in InitializeComponent, because
                // the visible set is rebuilt from the checklist each time.
                dgvServices.Columns.Clear();
                dgvServices.DataSource = null;

                // Resets filtring option to be used later after updated
                dgvAutoFilterServices.strColumnsNos = "";
                dgvAutoFilterServices.SetFilterDataGridView(ref dgvServices);

                // The query runs before the columns are built; an exception here leaves the grid
                // empty and is shown in the catch block.
                lDataTable = CommonFunctionsCM.GetAllActiveServers_QuickSearch(txtSearchData.Text,lServiceID);
                // Prevents the grid from adding a column for every table field, so only the ID and
                // checked columns appear.
                dgvServices.AutoGenerateColumns = false;
                dgvServices.Columns.Add("ID", "ID");
                // ID is always column 0 and hidden; the double-click handler reads the server key
                // from Cells[0].
                dgvServices.Columns[0].Visible = false;
                dgvServices.Columns[0].DataPropertyName = "ID";
                List<string> lencryptCols = new List<string>();
                foreach (ListViewItem lV in lstDetailsColumnList.CheckedItems)
                {
                    dgvServices.Columns.Add(lV.Text, lV.Text);
                    dgvServices.Columns[dgvServices.Columns.Count - 1].DataPropertyName = lV.Text;
                    // Tag holds the metadata value copied in LoadColumnsFromDB, so only columns
                    // whose flag is "1" go into the decrypt list.
                    if (lV.Tag.ToString() == "1")
                    {
                        lencryptCols.Add(lV.Text);
                    }
                }
                // Binds to a DefaultView of the decrypted table, with the same column list passed
                // in both list arguments.
                dgvServices.DataSource = CommonFunctionsCM.DecryptDataTable(lDataTable, lencryptCols, false, lencryptCols).DefaultView;

                //Resets filtring option to be used later after updated
                dgvAutoFilterServices.strColumnsNos = "0,";
                dgvAutoFilterServices.SetFilterDataGridView(ref dgvServices);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads the column list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmServicesQuickSearch_Load(object sender, EventArgs e)
        {
            // Runs once per form load; a search before any column is checked shows only the hidden
            // ID column.
            LoadColumnsFromDB();
        }

        private void dgvServices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Select the Columns
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkbtnSelectColumns_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                //Set the Location preperly
                grpColumnList.Left = lnkbtnSelectColumns.Left - grpColumnList.Width;
                grpColumnList.Top = lnkbtnSelectColumns.Top;

                grpColumnList.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the columns
        /// </summary>
        private void LoadColumnsFromDB()
        {
            try
            {
                // Clear the columns
                lstDetailsColumnList.Items.Clear();
                // Replaces the checklist with a fresh copy of the metadata; the count check below
                // is always true right after Clear.
                DataTable lCSV = CommonFunctionsCM.GetAllActiveServers_QuickSearch_Columns();
                // load the clumns ONLY once
                if (lCSV != null && lstDetailsColumnList.Items.Count == 0)
                {
                    // Starts at row 1, so the first metadata row is never added; for a 5-row
                    // table, rows 1 through 4 become items.
                    for (int lRows = 1; lRows <= (lCSV.Rows.Count - 1); lRows++)
                    {
                        // Add the columns
                        ListViewItem lList = lstDetailsColumnList.Items.Add(lCSV.Rows[lRows]["ColumnName"].ToString());
                        // Stores the encryption flag as a string; btnSearchService_Click compares
                        // it with "1".
                        lList.Tag = lCSV.Rows[lRows]["isenrpt"].ToString();
                        // Pre-checks columns flagged for default display, converting the "1"/"0"
                        // text to a boolean.
                        lList.Checked = CommonFunctionsCM.GetBooleanFrom1OR0(lCSV.Rows[lRows]["ShowByDefault"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hides the columns list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOkColumnList_Click(object sender, EventArgs e)
        {
            try
            {
                //Hide the columns list
                grpColumnList.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects the all records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linbtnSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                //Selects the all rows
                if (!dgvServices.MultiSelect)
                {
                    // Multi-select must be on before SelectAll so every row can be highlighted;
                    // turning it off again switches the link back to "Select All".
                    dgvServices.MultiSelect = true;
                    dgvServices.SelectAll();
                    linbtnSelectAll.Text = "Select None";
                }
                else
                { dgvServices.MultiSelect = false; linbtnSelectAll.Text = "Select All"; }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Double click selects and closes the form with the selected entries
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvServices_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // An empty grid or a click with no selected row leaves SearchedServers unchanged
                // and keeps the form open.
                if (dgvServices.SelectedRows.Count <= 0) return;
                // Only the first selected row is used, even with Select All on; column 0 is the
                // hidden ID column.
                this.SearchedServers = CommonFunctionsCM.GetServerObject(dgvServices.SelectedRows[0].Cells[0].Value.ToString());
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each ActiveControl that is itself a container is descended, and the loop stops at the
        /// first non-container. A null ActiveControl also ends it and returns null.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            var container = control as IContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }

        /// <summary>
        /// True only for text int.TryParse accepts, such as "42" or "-7"; "4.2" and "" return
        /// false.
        /// </summary>
        private bool IsNumeric(string value)
        {
            int dummy;
            return int.TryParse(value, out dummy);
        }

        #endregion

        /// <summary>
        /// Disposes designer components only for an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds ten designer grid columns that the first search discards. Enter maps to Search
        /// through AcceptButton, and Escape maps to Close through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServicesQuickSearch));
            dgvServices = new System.Windows.Forms.DataGridView();
            ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DomainName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            InstanceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ServiceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ValidTill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CreatedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CreatedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            grpServerDetails = new System.Windows.Forms.GroupBox();
            linbtnSelectAll = new System.Windows.Forms.LinkLabel();
            lnkbtnSelectColumns = new System.Windows.Forms.LinkLabel();
            btnClose = new System.Windows.Forms.Button();
            label18 = new System.Windows.Forms.Label();
            txtSearchData = new System.Windows.Forms.TextBox();
            btnSearchService = new System.Windows.Forms.Button();
            btnServiceClear = new System.Windows.Forms.Button();
            lstDetailsColumnList = new System.Windows.Forms.ListView();
            ColumnName = new System.Windows.Forms.ColumnHeader();
            btnOkColumnList = new System.Windows.Forms.Button();
            grpColumnList = new System.Windows.Forms.GroupBox();
            dgvAutoFilterServices = new QuareTix.DataGridViewAutoFilter();
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(dgvServices)).BeginInit();
            grpServerDetails.SuspendLayout();
            grpColumnList.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();

            dgvServices.AllowUserToAddRows = false;
            dgvServices.AllowUserToDeleteRows = false;
            dgvServices.AllowUserToResizeRows = false;
            dgvServices.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgvServices.BackgroundColor = System.Drawing.SystemColors.Control;
            dgvServices.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvServices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ID, IPAddress, HostName, UserName, DomainName, InstanceName, ServiceType, ValidTill, CreatedBy, CreatedOn });
            dgvServices.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvServices.Location = new System.Drawing.Point(0, 0);
            dgvServices.MultiSelect = false;
            dgvServices.Name = "dgvServices";
            dgvServices.ReadOnly = true;
            dgvServices.Size = new System.Drawing.Size(942, 540);
            dgvServices.TabIndex = 0;
            dgvServices.CellContentClick += new DataGridViewCellEventHandler(dgvServices_CellContentClick);
            dgvServices.DoubleClick += new EventHandler(dgvServices_DoubleClick);

            ID.HeaderText = "ID";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Visible = false;
            ID.Width = 43;

            IPAddress.HeaderText = "IPAddress";
            IPAddress.Name = "IPAddress";
            IPAddress.ReadOnly = true;
            IPAddress.Width = 80;

            HostName.HeaderText = "HostName";
            HostName.Name = "HostName";
            HostName.ReadOnly = true;
            HostName.Width = 82;

            UserName.HeaderText = "UserName";
            UserName.Name = "UserName";
            UserName.ReadOnly = true;
            UserName.Width = 82;

            DomainName.HeaderText = "DomainName";
            DomainName.Name = "DomainName";
            DomainName.ReadOnly = true;
            DomainName.Width = 96;

            InstanceName.HeaderText = "InstanceName";
            InstanceName.Name = "InstanceName";
            InstanceName.ReadOnly = true;
            InstanceName.Width = 101;

            ServiceType.HeaderText = "ServiceType";
            ServiceType.Name = "ServiceType";
            ServiceType.ReadOnly = true;
            ServiceType.Width = 92;

            ValidTill.HeaderText = "ValidTill";
            ValidTill.Name = "ValidTill";
            ValidTill.ReadOnly = true;
            ValidTill.Width = 68;

            CreatedBy.HeaderText = "CreatedBy";
            CreatedBy.Name = "CreatedBy";
            CreatedBy.ReadOnly = true;
            CreatedBy.Width = 81;

            CreatedOn.HeaderText = "CreatedOn";
            CreatedOn.Name = "CreatedOn";
            CreatedOn.ReadOnly = true;
            CreatedOn.Width = 83;

            grpServerDetails.Controls.Add(linbtnSelectAll);
            grpServerDetails.Controls.Add(lnkbtnSelectColumns);
            grpServerDetails.Controls.Add(btnClose);
            grpServerDetails.Controls.Add(label18);
            grpServerDetails.Controls.Add(txtSearchData);
            grpServerDetails.Controls.Add(btnSearchService);
            grpServerDetails.Controls.Add(btnServiceClear);
            grpServerDetails.Dock = System.Windows.Forms.DockStyle.Top;
            grpServerDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            grpServerDetails.Location = new System.Drawing.Point(0, 0);
            grpServerDetails.Name = "grpServerDetails";
            grpServerDetails.Size = new System.Drawing.Size(942, 52);
            grpServerDetails.TabIndex = 34;
            grpServerDetails.TabStop = false;
            grpServerDetails.Text = "Service Filters";
            linbtnSelectAll.AutoSize = true;
            linbtnSelectAll.Dock = System.Windows.Forms.DockStyle.Right;
            linbtnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linbtnSelectAll.Location = new System.Drawing.Point(784, 16);
            linbtnSelectAll.Name = "linbtnSelectAll";
            linbtnSelectAll.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            linbtnSelectAll.Size = new System.Drawing.Size(61, 18);
            linbtnSelectAll.TabIndex = 19;
            linbtnSelectAll.TabStop = true;
            linbtnSelectAll.Text = "Select All";
            linbtnSelectAll.LinkClicked += new LinkLabelLinkClickedEventHandler(linbtnSelectAll_LinkClicked);

            lnkbtnSelectColumns.AutoSize = true;
            lnkbtnSelectColumns.Dock = System.Windows.Forms.DockStyle.Right;
            lnkbtnSelectColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lnkbtnSelectColumns.Location = new System.Drawing.Point(845, 16);
            lnkbtnSelectColumns.Name = "lnkbtnSelectColumns";
            lnkbtnSelectColumns.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            lnkbtnSelectColumns.Size = new System.Drawing.Size(94, 18);
            lnkbtnSelectColumns.TabIndex = 18;
            lnkbtnSelectColumns.TabStop = true;
            lnkbtnSelectColumns.Text = "Select Columns";
            lnkbtnSelectColumns.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkbtnSelectColumns_LinkClicked);

            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnClose.Location = new System.Drawing.Point(608, 17);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 17;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);

            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label18.Location = new System.Drawing.Point(15, 21);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(96, 13);
            label18.TabIndex = 0;
            label18.Text = "All Parts of Service";

            txtSearchData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtSearchData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtSearchData.Location = new System.Drawing.Point(124, 19);
            txtSearchData.MaxLength = 50;
            txtSearchData.Name = "txtSearchData";
            txtSearchData.Size = new System.Drawing.Size(316, 20);
            txtSearchData.TabIndex = 4;

            btnSearchService.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnSearchService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSearchService.Location = new System.Drawing.Point(446, 17);
            btnSearchService.Name = "btnSearchService";
            btnSearchService.Size = new System.Drawing.Size(75, 23);
            btnSearchService.TabIndex = 15;
            btnSearchService.Text = "Search";
            btnSearchService.UseVisualStyleBackColor = true;
            btnSearchService.Click += new EventHandler(btnSearchService_Click);

            btnServiceClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnServiceClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnServiceClear.Location = new System.Drawing.Point(527, 17);
            btnServiceClear.Name = "btnServiceClear";
            btnServiceClear.Size = new System.Drawing.Size(75, 23);
            btnServiceClear.TabIndex = 16;
            btnServiceClear.Text = "Clear";
            btnServiceClear.UseVisualStyleBackColor = true;
            btnServiceClear.Click += new EventHandler(btnServiceClear_Click);

            lstDetailsColumnList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lstDetailsColumnList.CheckBoxes = true;
            lstDetailsColumnList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnName });
            lstDetailsColumnList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lstDetailsColumnList.FullRowSelect = true;
            lstDetailsColumnList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lstDetailsColumnList.HideSelection = false;
            lstDetailsColumnList.Location = new System.Drawing.Point(6, 19);
            lstDetailsColumnList.MultiSelect = false;
            lstDetailsColumnList.Name = "lstDetailsColumnList";
            lstDetailsColumnList.ShowGroups = false;
            lstDetailsColumnList.ShowItemToolTips = true;
            lstDetailsColumnList.Size = new System.Drawing.Size(230, 405);
            lstDetailsColumnList.TabIndex = 35;
            lstDetailsColumnList.Tag = "0";
            lstDetailsColumnList.UseCompatibleStateImageBehavior = false;
            lstDetailsColumnList.View = System.Windows.Forms.View.Details;

            ColumnName.Text = "Column Name";
            ColumnName.Width = 217;

            btnOkColumnList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnOkColumnList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnOkColumnList.Location = new System.Drawing.Point(242, 35);
            btnOkColumnList.Name = "btnOkColumnList";
            btnOkColumnList.Size = new System.Drawing.Size(75, 23);
            btnOkColumnList.TabIndex = 36;
            btnOkColumnList.Text = "Ok";
            btnOkColumnList.UseVisualStyleBackColor = true;
            btnOkColumnList.Click += new EventHandler(btnOkColumnList_Click);

            grpColumnList.Controls.Add(btnOkColumnList);
            grpColumnList.Controls.Add(lstDetailsColumnList);
            grpColumnList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            grpColumnList.Location = new System.Drawing.Point(358, 6);
            grpColumnList.Name = "grpColumnList";
            grpColumnList.Size = new System.Drawing.Size(325, 430);
            grpColumnList.TabIndex = 37;
            grpColumnList.TabStop = false;
            grpColumnList.Text = "Select Columns To Be Displayed";
            grpColumnList.Visible = false;

            dgvAutoFilterServices.BLBindAlwaysOnSetFilter = true;

            dgvAutoFilterServices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dgvAutoFilterServices.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvAutoFilterServices.Location = new System.Drawing.Point(0, 0);
            dgvAutoFilterServices.Name = "dgvAutoFilterServices";
            dgvAutoFilterServices.Padding = new System.Windows.Forms.Padding(2);
            dgvAutoFilterServices.Size = new System.Drawing.Size(942, 28);
            dgvAutoFilterServices.TabIndex = 38;
            panel1.Controls.Add(dgvAutoFilterServices);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(942, 30);
            panel1.TabIndex = 39;

            panel2.Controls.Add(panel3);
            panel2.Controls.Add(panel1);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 52);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(942, 570);
            panel2.TabIndex = 40;

            panel3.Controls.Add(grpColumnList);
            panel3.Controls.Add(dgvServices);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 30);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(942, 540);
            panel3.TabIndex = 40;
            AcceptButton = btnSearchService;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(942, 622);
            Controls.Add(panel2);
            Controls.Add(grpServerDetails);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MinimizeBox = false;
            Name = "frmServicesQuickSearch";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Services - Quick Search";
            Load += new EventHandler(frmServicesQuickSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(dgvServices)).EndInit();
            grpServerDetails.ResumeLayout(false);
            grpServerDetails.PerformLayout();
            grpColumnList.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #endregion


    }

    #endregion

}
