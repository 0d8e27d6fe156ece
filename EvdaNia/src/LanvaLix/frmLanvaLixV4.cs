using System;
using System.Windows.Forms;

namespace LanvaLix
{
    /// <summary>
    /// The SSH tunnel ("VPN") client form of the client tools: it holds one ARCONVPNClientV4 for the
    /// tunnel it was made for. Reading IsSSHNetSecureGatewayStartedSilent opens the tunnel without
    /// showing anything and tells whether it is up; IsSSHNetSecureGatewayStoped closes it.
    /// </summary>
    public class frmLanvaLixV4 : Form
    {
        private readonly ARCONVPNClientV4 objVPNClient;

        /// <summary>
        /// The client program that uses the tunnel (ZenriBex CommonFunctionsCM.IsSetProcess).
        /// </summary>
        public System.Diagnostics.Process ProcessDetails;

        /// <summary>
        /// Ids of the processes started through the tunnel (ZenriBex CommonFunctionsCM.IsSetProcessVPNList).
        /// </summary>
        public System.Collections.Generic.List<int> SshTunnelprocesslist = new System.Collections.Generic.List<int>();

        public frmLanvaLixV4(ARCOSVPNDetails pVPNDetails, string pVPNKey)
        {
            objVPNClient = new ARCONVPNClientV4(pVPNDetails, pVPNKey);
        }

        public bool IsSSHNetSecureGatewayStartedSilent
        {
            get { return objVPNClient.IsSSHNetSecureGatewayStarted; }
        }

        public void IsSSHNetSecureGatewayStoped(bool allowDisconnect)
        {
            objVPNClient.IsSSHNetSecureGatewayStoped(allowDisconnect);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                objVPNClient.Dispose();
            base.Dispose(disposing);
        }
    }
}
