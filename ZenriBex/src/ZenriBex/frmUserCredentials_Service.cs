using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Asks for the account of a service stored as PROMPT_USER (CommonFunctionsCM.GetServerObject).
    /// </summary>
    public class frmUserCredentials_Service : Form
    {
        public TextBox txtUserName;
        public TextBox txtPassword;
        public TextBox txtDomain;
        public CheckBox chkWindowsAuthentication;
        public CheckBox chkIsDoNotPerformSSO;
        private Button btnOK;
        private Button btnCancel;

        public frmUserCredentials_Service(string pDomain, string pLoggedInUserName)
            : this(pDomain, pLoggedInUserName, 0)
        {
        }

        public frmUserCredentials_Service(string pDomain, string pLoggedInUserName, int pSessionID)
        {
            Text = "Service Credentials - " + pLoggedInUserName + (pSessionID > 0 ? " (Session " + pSessionID + ")" : "");
            txtUserName = AddField("User Name", 12);
            txtPassword = AddField("Password", 40);
            txtPassword.UseSystemPasswordChar = true;
            txtDomain = AddField("Domain", 68);
            txtDomain.Text = pDomain;
            chkWindowsAuthentication = new CheckBox { Text = "Windows Authentication", Location = new Point(100, 96), Width = 200 };
            chkIsDoNotPerformSSO = new CheckBox { Text = "Do Not Perform SSO", Location = new Point(100, 120), Width = 200 };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(140, 150) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(225, 150) };
            Controls.AddRange(new Control[] { chkWindowsAuthentication, chkIsDoNotPerformSSO, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 185);
        }

        private TextBox AddField(string pLabel, int pTop)
        {
            Controls.Add(new Label { Text = pLabel, Location = new Point(12, pTop + 3), Width = 85 });
            TextBox txt = new TextBox { Location = new Point(100, pTop), Width = 200 };
            Controls.Add(txt);
            return txt;
        }
    }
}
