// Written for this build: the please-wait form that ARCOSUITheme.LoadConfigForm and
// CommonFunctions.DelayPleaseWaitForm drive (the shipped files hold only its callers).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYSALIOPleaseWaitControl
{
    /// <summary>
    /// A small borderless window centred over its owner, with a message and a progress bar. Each
    /// ReceiveThreadMessage call moves the bar one step (the callers pump it 100 times) and paints
    /// the window; StopPleaseWait closes it.
    /// </summary>
    public class frmPleaseWait : Form
    {
        private Label lblMessage = new Label();
        private ProgressBar pbWait = new ProgressBar();
        private Button btnCancel = new Button();

        public frmPleaseWait(bool pIsCancelable, string pMessage, Form pOwner, bool pShowInTaskbar)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = pShowInTaskbar;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(360, pIsCancelable ? 120 : 90);
            BackColor = Color.White;

            lblMessage.Text = pMessage;
            lblMessage.SetBounds(10, 10, 330, 30);
            pbWait.SetBounds(10, 45, 330, 16);
            pbWait.Minimum = 0;
            pbWait.Maximum = 100;
            Controls.Add(lblMessage);
            Controls.Add(pbWait);
            if (pIsCancelable)
            {
                btnCancel.Text = "Cancel";
                btnCancel.SetBounds(265, 68, 75, 23);
                btnCancel.Click += (s, e) => StopPleaseWait();
                Controls.Add(btnCancel);
            }

            if (pOwner != null && pOwner.Visible)
            {
                Location = new Point(pOwner.Left + (pOwner.Width - Width) / 2, pOwner.Top + (pOwner.Height - Height) / 2);
                TopMost = pOwner.TopMost;
            }
            else
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
            }
            Show();
            Refresh();
        }

        public void SetNewMessage(string pMessage)
        {
            lblMessage.Text = pMessage;
            lblMessage.Refresh();
        }

        public void ReceiveThreadMessage()
        {
            if (IsDisposed) return;
            pbWait.Value = pbWait.Value >= pbWait.Maximum ? pbWait.Minimum : pbWait.Value + 1;
            pbWait.Refresh();
        }

        public void StopPleaseWait()
        {
            if (IsDisposed) return;
            Close();
            Dispose();
        }
    }
}
