/*
 * Shows a session message in a window that refuses to close until CloseForm is called. When the
 * terminate panel is shown it can run a one-second countdown that ends the application at 00:00.
 * The user can instead ask for an extension through frmExtendSessionDuration, which stops the
 * countdown, and then poll the approval status until an approved result closes the form.
 * Constructors pass their settings through InitializeComponent_Local, which builds the controls
 * and picks the mode from the button caption and the configured duration.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Management;
using System.Resources;

namespace ZenriBex
{
    public partial class frmSessionFreeze : Form
    {
        /// <summary>
        /// Both IDs stay "0" unless the seven-argument constructor sets them, and they are only
        /// read when the extension form is built.
        /// </summary>
        private string TimeBasedAccessID = "0";
        private string ServiceSessionID = "0";
        /// <summary>
        /// Stays false until CloseForm runs, so the title-bar close button and any other Close call
        /// are cancelled in FormClosing.
        /// </summary>
        private bool IsAllowFormClosing;

        //=======Added For Auto Termination Session When User is Informed======
        private int AutoTerminateMM = 15;
        /// <summary>
        /// Together with AutoTerminateMM this is the remaining countdown, which each timer tick
        /// lowers by one second. The default is 15:00, and InitializeComponent_Local can reset it.
        /// </summary>
        private int AutoTerminateSS = 0;
        /// <summary>
        /// Filled only in "Close" mode, from the third dash-separated part of the message, and
        /// later handed to TerminateApplication_Forcefully.
        /// </summary>
        private string pSessionDetails = "";
        //======================================================================

        public frmSessionFreeze()
        {
            // Builds only the designer controls, so no message, title, panel or countdown is set
            // up.
            InitializeComponent();
        }

        public frmSessionFreeze(string pMessage, string pSessionDetails)
        {
            InitializeComponent_Local(pMessage, pSessionDetails, false,false,"");
        }

        public frmSessionFreeze(string pMessage, string pSessionDetails, bool pMergeSessionDetailsInTitle,bool pShowTerminateButton,string pTerminateButtonText)
        {
            InitializeComponent_Local(pMessage, pSessionDetails, pMergeSessionDetailsInTitle, pShowTerminateButton, pTerminateButtonText);
        }

        /// <summary>
        /// The IDs are assigned after local initialization, which is early enough because only
        /// btnExtendSession_Click reads them.
        /// </summary>
        public frmSessionFreeze(string pMessage, string pSessionDetails, bool pMergeSessionDetailsInTitle, bool pShowTerminateButton, string pTerminateButtonText, string pTimeBasedAccessID, string pServiceSessionID)
        {
            InitializeComponent_Local(pMessage, pSessionDetails, pMergeSessionDetailsInTitle, pShowTerminateButton, pTerminateButtonText);
            TimeBasedAccessID = pTimeBasedAccessID;
            ServiceSessionID = pServiceSessionID;
        }

        /// <summary>
        /// Calls InitializeComponent itself, so a constructor must call this method or
        /// InitializeComponent, never both.
        /// </summary>
        public void InitializeComponent_Local(string pMessage, string pSessionDetails, bool pMergeSessionDetailsInTitle, bool pShowTerminateButton, string pTerminateButtonText)
        {
            InitializeComponent();

            this.Visible = false;

            lblMessage.Text = pMessage;

            // When merging, the details are appended to the designer title "Session Freezed";
            // otherwise they replace the title entirely.
            if (pMergeSessionDetailsInTitle)
                this.Text = this.Text + " " + pSessionDetails;
            else
                this.Text = pSessionDetails;

            this.TopMost = false;

            // "Close" mode requires the message to contain at least two dashes, or indexing
            // element 2 throws. For example, "x-y-z" stores "z" and the countdown starts at 00:30.
            // The countdown label sits inside pnlTerminateSession, which only becomes visible when
            // pShowTerminateButton is true.
            if (pTerminateButtonText == "Close")
            {
                string[] pParsedData = pMessage.Split('-');
                // The parameter of the same name shadows the field, hence the explicit this.
                this.pSessionDetails = pParsedData[2];
                AutoTerminateMM = 0;
                AutoTerminateSS = 30;
                lblAutoTerminateInfo.Visible = true;
                btnExtendSession.Visible = false;
                tmrAutoTerminate.Start();
            }

            // The panel is hidden at design time, so the form grows by the panel's height to make
            // room for it. A non-empty caption only renames the button. An empty caption keeps
            // "Terminate Session" and, when AutoTerminateSessionDuration is positive, counts down
            // from that many whole minutes with the seconds at 0.
            if (pShowTerminateButton)
            {
                pnlTerminateSession.Visible = true;
                this.Height += pnlTerminateSession.Height;
                if (pTerminateButtonText.Length > 0)
                    btnTerminateSession.Text = pTerminateButtonText;
                else
                    if (CommonFunctionsCM.AutoTerminateSessionDuration > 0)
                    {
                        AutoTerminateMM = CommonFunctionsCM.AutoTerminateSessionDuration;
                        lblAutoTerminateInfo.Visible = true;
                        btnExtendSession.Visible = true;
                        tmrAutoTerminate.Start();
                    }
            }
        }

        private void frmSessionFreeze_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting the flag before Close is what lets FormClosing allow the close; this is the only
        /// path that does.
        /// </summary>
        public void CloseForm()
        {
            IsAllowFormClosing = true;
            this.Close();
        }

        public void SetMessage(string pMessage)
        {
            lblMessage.Text = pMessage;
        }

        private void frmSessionFreeze_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !IsAllowFormClosing;
        }

        /// <summary>
        /// The outcome depends on the button's caption. "Terminate Session" ends the application
        /// only if IsUserConfirmedToTerminate is true. "Close" forcefully ends the session from the
        /// parsed details. Any other custom caption just closes this form.
        /// </summary>
        private void btnTerminateSession_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnTerminateSession.Text == "Terminate Session")
                {
                    if (CommonFunctionsCM.IsUserConfirmedToTerminate == true)
                        CommonFunctionsCM.TerminateApplication(true, false);
                }
                else if (btnTerminateSession.Text == "Close")
                {
                    CommonFunctionsCM.TerminateApplication_Forcefully(pSessionDetails);
                }
                else
                    this.CloseForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(),"Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// An approved request stops the countdown and swaps the extend button for the status
        /// button, which sits at the same location. The form is disposed only after its
        /// ExtendSessionDuration result has been read.
        /// </summary>
        private void btnExtendSession_Click(object sender, EventArgs e)
        {
            try
            {
                frmExtendSessionDuration frm = new frmExtendSessionDuration(this.TimeBasedAccessID, this.ServiceSessionID,lblMessage.Text);
                if (frm.ExtendSessionDuration)
                {
                    lblAutoTerminateInfo.Visible = false;
                    tmrAutoTerminate.Stop();
                    btnExtendSession.Visible = false;
                    btnCheckSessionExtensionStatus.Visible = true;
                }
                else
                {
                    btnExtendSession.Visible = true;
                }
                frm.Dispose(); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs every 1000 ms. For 5 minutes (MM=5, SS=0), the first tick rolls over to 04:59. In
        /// "Close" mode (00:30), the label shows 00:30 down to 00:01, and on the 31st tick both
        /// values are zero, so the session is terminated.
        /// </summary>
        private void tmrAutoTerminate_Tick(object sender, EventArgs e)
        {
            try
            {
                if (AutoTerminateSS <= 0)
                {
                    if (AutoTerminateMM == 0 && AutoTerminateSS == 0)
                    {
                        // Stopping first keeps further ticks from calling the terminate routine
                        // again.
                        tmrAutoTerminate.Stop();
                        if (btnTerminateSession.Text == "Close")
                            CommonFunctionsCM.TerminateApplication_Forcefully(pSessionDetails);
                        else
                            CommonFunctionsCM.TerminateApplication(true, false);
                    }

                    AutoTerminateSS = 59;
                    AutoTerminateMM--;
                }
                // The label shows the value before this tick's decrement, so the seconds reach 00
                // only on the tick where the rollover or termination happens.
                lblAutoTerminateInfo.Text = "Session Will Terminate In " + AutoTerminateMM.ToString("00") + ":" + AutoTerminateSS.ToString("00") + " Minute(s)";
                AutoTerminateSS--;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The status button appears only after an extension request has been accepted, so the
        /// countdown is already stopped here.
        /// </summary>
        private void btnCheckSessionExtensionStatus_Click(object sender, EventArgs e)
        {
            try
            {
                string pStatus = CommonFunctionsCM.IsExtendSessionApproved();

                try
                {
                    // Codes 0, -1 to -5 (pending at that level) and -11 to -55 (rejected at that
                    // level) are raised as exceptions so the inner catch can show them as
                    // warnings. Any other value counts as approved.
                    if (CommonFunctionsCM.GetInt32Value(pStatus) == 0)
                        throw new Exception("Session Extension Request Is Added To Workflow");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -1)
                        throw new Exception("Session Extension Request Is Pending At Approval Level 1");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -2)
                        throw new Exception("Session Extension Request Is Pending At Approval Level 2");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -3)
                        throw new Exception("Session Extension Request Is Pending At Approval Level 3");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -4)
                        throw new Exception("Session Extension Request Is Pending At Approval Level 4");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -5)
                        throw new Exception("Session Extension Request Is Pending At Approval Level 5");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -11)
                        throw new Exception("Session Extension Request Is Rejected At Approval Level 1");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -22)
                        throw new Exception("Session Extension Request Is Rejected At Approval Level 2");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -33)
                        throw new Exception("Session Extension Request Is Rejected At Approval Level 3");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -44)
                        throw new Exception("Session Extension Request Is Rejected At Approval Level 4");
                    else if (CommonFunctionsCM.GetInt32Value(pStatus) == -55)
                        throw new Exception("Session Extension Request Is Rejected At Approval Level 5");
                    else
                    {
                        MessageBox.Show("Session Extension Is Approved.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // On approval the form closes, and the application keeps running.
                        this.CloseForm();                        
                    }
                    
                    
                }
                catch (Exception ex)
                {                    
                    MessageBox.Show(ex.Message.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }


            }
            catch (Exception ex)
            {                
                // Reached when IsExtendSessionApproved throws, or when an error escapes the inner
                // catch.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
