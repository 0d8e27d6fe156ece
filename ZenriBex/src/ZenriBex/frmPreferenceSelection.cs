using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Lets the user pick one of several stored preference values (CommonFunctionsCM.GetUserPreference).
    /// </summary>
    public class frmPreferenceSelection : Form
    {
        public ListBox lstPreference;
        private Button btnOK;
        private Button btnCancel;

        public frmPreferenceSelection(string[] pPreferences)
        {
            Text = "Select Preference";
            lstPreference = new ListBox { Location = new Point(12, 12), Size = new Size(360, 150) };
            lstPreference.Items.AddRange(pPreferences);
            if (pPreferences.Length > 0)
                lstPreference.SelectedIndex = 0;
            lstPreference.DoubleClick += delegate (object sender, EventArgs e) { btnOK.PerformClick(); };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 170) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 170) };
            Controls.AddRange(new Control[] { lstPreference, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(384, 205);
        }

        /// <summary>
        /// Shows the dialog; OK with an item selected sets SelectedPreference.
        /// </summary>
        public DialogResult SelectPreference
        {
            get
            {
                DialogResult result = ShowDialog();
                if (result == DialogResult.OK && lstPreference.SelectedItem == null)
                    result = DialogResult.Cancel;
                return result;
            }
        }

        public string SelectedPreference
        {
            get { return Convert.ToString(lstPreference.SelectedItem); }
        }
    }
}
