using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Asks for more time on a time-based session: the request goes to the workflow through
    /// CommonFunctionsCM.ExtendSessionDuration (access type "Session Duration Extension").
    /// </summary>
    public class frmExtendSessionDuration : Form
    {
        public TextBox txtDescription;
        public NumericUpDown nudHH;
        public NumericUpDown nudMM;
        private Button btnOK;
        private Button btnCancel;
        private string TimeBasedAccessID;
        private string ServiceSessionID;

        public frmExtendSessionDuration(string pTimeBasedAccessID, string pServiceSessionID, string pMessage)
        {
            TimeBasedAccessID = pTimeBasedAccessID;
            ServiceSessionID = pServiceSessionID;
            Text = "Extend Session Duration";
            Controls.Add(new Label { Text = pMessage, Location = new Point(12, 9), Size = new Size(360, 30) });
            Controls.Add(new Label { Text = "Hours", Location = new Point(12, 47), Width = 80 });
            nudHH = new NumericUpDown { Location = new Point(100, 45), Width = 60, Maximum = CommonFunctionsCM.MaxHoursForServiceSessionDuration };
            Controls.Add(new Label { Text = "Minutes", Location = new Point(180, 47), Width = 60 });
            nudMM = new NumericUpDown { Location = new Point(245, 45), Width = 60, Maximum = 59 };
            Controls.Add(new Label { Text = "Reason", Location = new Point(12, 78), Width = 80 });
            txtDescription = new TextBox { Location = new Point(100, 75), Size = new Size(272, 50), Multiline = true };
            btnOK = new Button { Text = "OK", Location = new Point(216, 135) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 135) };
            Controls.AddRange(new Control[] { nudHH, nudMM, txtDescription, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(384, 170);
        }

        /// <summary>
        /// Shows the dialog; true when the extension request was created.
        /// </summary>
        public bool ExtendSessionDuration
        {
            get { return ShowDialog() == DialogResult.OK; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtDescription.Text.Trim().Length == 0 || (nudHH.Value == 0 && nudMM.Value == 0))
                {
                    MessageBox.Show("Enter The Duration And The Reason.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (CommonFunctionsCM.ExtendSessionDuration("ExtendSessionDuration", TimeBasedAccessID, ServiceSessionID, ((int)EvdaNia.AccessType.Session_Duration_Extension).ToString(), txtDescription.Text.Trim(), "0", nudHH.Value.ToString(), nudMM.Value.ToString()))
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
