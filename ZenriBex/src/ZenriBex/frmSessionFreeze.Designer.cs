namespace ZenriBex
{
    partial class frmSessionFreeze
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSessionFreeze));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picFreezed = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnTerminateSession = new System.Windows.Forms.Button();
            this.pnlTerminateSession = new System.Windows.Forms.Panel();
            this.lblAutoTerminateInfo = new System.Windows.Forms.Label();
            this.btnExtendSession = new System.Windows.Forms.Button();
            this.tmrAutoTerminate = new System.Windows.Forms.Timer(this.components);
            this.btnCheckSessionExtensionStatus = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFreezed)).BeginInit();
            this.pnlTerminateSession.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.picFreezed);
            this.groupBox1.Controls.Add(this.lblMessage);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.groupBox1.Size = new System.Drawing.Size(606, 51);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // picFreezed
            // 
            this.picFreezed.BackColor = System.Drawing.Color.Transparent;
            this.picFreezed.Dock = System.Windows.Forms.DockStyle.Top;
            this.picFreezed.Image = global::LanneRel.Properties.Resources.SessionFreezed;
            this.picFreezed.Location = new System.Drawing.Point(3, 16);
            this.picFreezed.Name = "picFreezed";
            this.picFreezed.Size = new System.Drawing.Size(73, 63);
            this.picFreezed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFreezed.TabIndex = 1;
            this.picFreezed.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(76, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(527, 25);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "Message From Administrator";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnTerminateSession
            // 
            this.btnTerminateSession.BackColor = System.Drawing.Color.Navy;
            this.btnTerminateSession.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnTerminateSession.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTerminateSession.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTerminateSession.ForeColor = System.Drawing.Color.White;
            this.btnTerminateSession.Location = new System.Drawing.Point(498, 8);
            this.btnTerminateSession.Name = "btnTerminateSession";
            this.btnTerminateSession.Size = new System.Drawing.Size(108, 23);
            this.btnTerminateSession.TabIndex = 35;
            this.btnTerminateSession.Text = "Terminate Session";
            this.btnTerminateSession.UseVisualStyleBackColor = false;
            this.btnTerminateSession.Click += new System.EventHandler(this.btnTerminateSession_Click);
            // 
            // pnlTerminateSession
            // 
            this.pnlTerminateSession.Controls.Add(this.btnCheckSessionExtensionStatus);
            this.pnlTerminateSession.Controls.Add(this.lblAutoTerminateInfo);
            this.pnlTerminateSession.Controls.Add(this.btnExtendSession);
            this.pnlTerminateSession.Controls.Add(this.btnTerminateSession);
            this.pnlTerminateSession.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTerminateSession.Location = new System.Drawing.Point(5, 56);
            this.pnlTerminateSession.Name = "pnlTerminateSession";
            this.pnlTerminateSession.Size = new System.Drawing.Size(606, 37);
            this.pnlTerminateSession.TabIndex = 5;
            this.pnlTerminateSession.Visible = false;
            // 
            // lblAutoTerminateInfo
            // 
            this.lblAutoTerminateInfo.AutoSize = true;
            this.lblAutoTerminateInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoTerminateInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAutoTerminateInfo.ForeColor = System.Drawing.Color.Black;
            this.lblAutoTerminateInfo.Location = new System.Drawing.Point(3, 13);
            this.lblAutoTerminateInfo.Name = "lblAutoTerminateInfo";
            this.lblAutoTerminateInfo.Size = new System.Drawing.Size(10, 13);
            this.lblAutoTerminateInfo.TabIndex = 37;
            this.lblAutoTerminateInfo.Text = " ";
            this.lblAutoTerminateInfo.Visible = false;
            // 
            // btnExtendSession
            // 
            this.btnExtendSession.BackColor = System.Drawing.Color.Navy;
            this.btnExtendSession.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExtendSession.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExtendSession.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtendSession.ForeColor = System.Drawing.Color.White;
            this.btnExtendSession.Location = new System.Drawing.Point(384, 8);
            this.btnExtendSession.Name = "btnExtendSession";
            this.btnExtendSession.Size = new System.Drawing.Size(108, 23);
            this.btnExtendSession.TabIndex = 36;
            this.btnExtendSession.Text = "Extend Session";
            this.btnExtendSession.UseVisualStyleBackColor = false;
            this.btnExtendSession.Visible = false;
            this.btnExtendSession.Click += new System.EventHandler(this.btnExtendSession_Click);
            // 
            // tmrAutoTerminate
            // 
            this.tmrAutoTerminate.Interval = 1000;
            this.tmrAutoTerminate.Tick += new System.EventHandler(this.tmrAutoTerminate_Tick);
            // 
            // btnCheckSessionExtensionStatus
            // 
            this.btnCheckSessionExtensionStatus.BackColor = System.Drawing.Color.Navy;
            this.btnCheckSessionExtensionStatus.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCheckSessionExtensionStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCheckSessionExtensionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckSessionExtensionStatus.ForeColor = System.Drawing.Color.White;
            this.btnCheckSessionExtensionStatus.Location = new System.Drawing.Point(384, 8);
            this.btnCheckSessionExtensionStatus.Name = "btnCheckSessionExtensionStatus";
            this.btnCheckSessionExtensionStatus.Size = new System.Drawing.Size(108, 23);
            this.btnCheckSessionExtensionStatus.TabIndex = 38;
            this.btnCheckSessionExtensionStatus.Text = "Check Status";
            this.btnCheckSessionExtensionStatus.UseVisualStyleBackColor = false;
            this.btnCheckSessionExtensionStatus.Visible = false;
            this.btnCheckSessionExtensionStatus.Click += new System.EventHandler(this.btnCheckSessionExtensionStatus_Click);
            // 
            // frmSessionFreeze
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(616, 98);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlTerminateSession);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSessionFreeze";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Session Freezed";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSessionFreeze_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSessionFreeze_FormClosing);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFreezed)).EndInit();
            this.pnlTerminateSession.ResumeLayout(false);
            this.pnlTerminateSession.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox picFreezed;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnTerminateSession;
        private System.Windows.Forms.Panel pnlTerminateSession;
        private System.Windows.Forms.Button btnExtendSession;
        private System.Windows.Forms.Label lblAutoTerminateInfo;
        private System.Windows.Forms.Timer tmrAutoTerminate;
        private System.Windows.Forms.Button btnCheckSessionExtensionStatus;
    }
}
