using System.Drawing;
using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Progress notice shown while a session is being set up (CommonFunctionsCM.SetSplashScreen).
    /// </summary>
    public class frmSplashScreen : Form
    {
        public Label lblMessage;

        public frmSplashScreen()
        {
            lblMessage = new Label();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Font = new Font("Microsoft Sans Serif", 10F);
            Controls.Add(lblMessage);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(400, 80);
        }

        public void SetMessage(string pMessage)
        {
            lblMessage.Text = pMessage;
            lblMessage.Refresh();
        }
    }
}
