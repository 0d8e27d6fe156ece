namespace QuareTix
{
    partial class DataGridViewAutoFilter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridViewAutoFilter));
            this.btnAppplyFilter = new System.Windows.Forms.Button();
            this.cmsDataGridViewOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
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
            this.cmsDataGridViewOptions.SuspendLayout();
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
            // cmsDataGridViewOptions
            // 
            this.cmsDataGridViewOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.cmsDataGridViewOptions.Name = "cmsRightClickMenu";
            this.cmsDataGridViewOptions.Size = new System.Drawing.Size(180, 204);
            // 
            // applyFilterToolStripMenuItem
            // 
            this.applyFilterToolStripMenuItem.Name = "applyFilterToolStripMenuItem";
            this.applyFilterToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.applyFilterToolStripMenuItem.Text = "Apply Filter";
            this.applyFilterToolStripMenuItem.Click += new System.EventHandler(this.applyFilterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(176, 6);
            // 
            // showAllRecordsToolStripMenuItem
            // 
            this.showAllRecordsToolStripMenuItem.Name = "showAllRecordsToolStripMenuItem";
            this.showAllRecordsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.showAllRecordsToolStripMenuItem.Text = "Show All Records";
            this.showAllRecordsToolStripMenuItem.Click += new System.EventHandler(this.showAllRecordsToolStripMenuItem_Click);
            // 
            // recordCountToolStripMenuItem
            // 
            this.recordCountToolStripMenuItem.Name = "recordCountToolStripMenuItem";
            this.recordCountToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.recordCountToolStripMenuItem.Text = "Record Count";
            this.recordCountToolStripMenuItem.Click += new System.EventHandler(this.recordCountToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // clearFilterToolStripMenuItem
            // 
            this.clearFilterToolStripMenuItem.Name = "clearFilterToolStripMenuItem";
            this.clearFilterToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.clearFilterToolStripMenuItem.Text = "Clear Filter Controls";
            this.clearFilterToolStripMenuItem.Click += new System.EventHandler(this.clearFilterToolStripMenuItem_Click);
            // 
            // autoArrageToolStripMenuItem
            // 
            this.autoArrageToolStripMenuItem.Name = "autoArrageToolStripMenuItem";
            this.autoArrageToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.autoArrageToolStripMenuItem.Text = "Auto Arrange";
            this.autoArrageToolStripMenuItem.Click += new System.EventHandler(this.autoArrageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(176, 6);
            // 
            // exportCurrentDataToolStripMenuItem
            // 
            this.exportCurrentDataToolStripMenuItem.Name = "exportCurrentDataToolStripMenuItem";
            this.exportCurrentDataToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.exportCurrentDataToolStripMenuItem.Text = "Export Filtered Data";
            this.exportCurrentDataToolStripMenuItem.Click += new System.EventHandler(this.exportCurrentDataToolStripMenuItem_Click);
            // 
            // exportAllDataToolStripMenuItem
            // 
            this.exportAllDataToolStripMenuItem.Name = "exportAllDataToolStripMenuItem";
            this.exportAllDataToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.exportAllDataToolStripMenuItem.Text = "Export Current Page";
            this.exportAllDataToolStripMenuItem.Click += new System.EventHandler(this.exportAllDataToolStripMenuItem_Click);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(176, 6);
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
            // DataGridViewAutoFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnAppplyFilter);
            this.Controls.Add(this.btnOptions);
            this.Name = "DataGridViewAutoFilter";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(879, 28);
            this.Load += new System.EventHandler(this.DataGridViewAutoFiler_Load);
            this.Resize += new System.EventHandler(this.DataGridViewAutoFiler_Resize);
            this.cmsDataGridViewOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewColumn colTempHeader;
        private System.Windows.Forms.Button btnAppplyFilter;
        private System.Windows.Forms.ContextMenuStrip cmsDataGridViewOptions;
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
    }
}
