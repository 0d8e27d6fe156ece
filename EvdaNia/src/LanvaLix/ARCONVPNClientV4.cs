/*
 * Opens an SSH connection with a password login and sets up local port forwarding, so that
 * connections to a local address and port are carried through the SSH server to a remote host and
 * port. Reading IsSSHNetSecureGatewayStarted runs the connect-and-forward step each time it is
 * read, and IsSSHNetSecureGatewayStoped can disconnect the client afterwards. Both share the
 * tunnel client and forwarded-port fields, so stopping only acts after a start has created and
 * started the port. Failures are not thrown: their messages go into _errorMsg, which each call
 * clears first.
 */
using System;
using SecureShellConnection = SELLERIX.NetPF3.SecureShellConnection;
using Renci.SshNet;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace LanvaLix
{
    public class ARCONVPNClientV4 : IDisposable
    {
        SshClient objSSHTunnel;
        ForwardedPortLocal port;
        ARCOSVPNDetails objARCONVPNServerDetails = null;
        SecureShellConnection objSSHCon = new SecureShellConnection();
        bool bolVPNClient = false;
        public string _errorMsg = "";
        private bool disposedValue;
        private readonly SafeHandle _handle = new SafeFileHandle(IntPtr.Zero, true);
        //Consructor
        public ARCONVPNClientV4(ARCOSVPNDetails objARCONVPNServerDetails, string VPNKey)
        {

            this.objARCONVPNServerDetails = objARCONVPNServerDetails;
        }

        /// <summary>
        /// Each read opens a new connection rather than reporting a stored state, and yields false
        /// with _errorMsg set when the setup fails.
        /// </summary>
        public bool IsSSHNetSecureGatewayStarted
        {
            get
            {
                try
                {
                    _errorMsg = "";
                    bolVPNClient = false;
                    bolVPNClient = SShNetSecureGateway();
                    return bolVPNClient;
                }
                catch (Exception ex)
                {
                    _errorMsg = ex.Message.ToString();
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns without acting when no port was created or it is not running; with
        /// allowDisconnect false it only clears _errorMsg.
        /// </summary>
        public void IsSSHNetSecureGatewayStoped(bool allowDisconnect)
        {
            try
            {
                _errorMsg = "";
                if (port == null)
                    return;
                else if (!port.IsStarted)
                    return;
                else if (allowDisconnect)
                    objSSHTunnel.Disconnect();
            }
            catch (Exception e)
            {
                _errorMsg = e.Message.ToString();
            }
        }

        private bool SShNetSecureGateway()
        {
            try
            {
                _errorMsg = "";


                // The port text goes through Convert.ToInt32, so a non-numeric value throws, is
                // caught below and makes the method return false.
                objSSHTunnel = new SshClient(objARCONVPNServerDetails.SSHServerIPAddress, Convert.ToInt32(objARCONVPNServerDetails.SSHServerPort), objARCONVPNServerDetails.SSHServerUserName, objARCONVPNServerDetails.SSHServerUserPassword);

                objSSHTunnel.Connect();

                if (objSSHTunnel.IsConnected)
                {

                    // IPAddress.Parse rejects a local address that is not an IP literal, and
                    // ToString passes on its normalized text.
                    port = new ForwardedPortLocal(IPAddress.Parse(objARCONVPNServerDetails.ForwardingLocalIP).ToString(), Convert.ToUInt32(objARCONVPNServerDetails.ForwardingLocalPort), objARCONVPNServerDetails.ForwardingRemoteIPAddress, Convert.ToUInt32(objARCONVPNServerDetails.ForwardingRemotePort));
                    // The port is attached to the connected client before Start, since SSH.NET
                    // starts a forwarded port only once it belongs to a client.
                    objSSHTunnel.AddForwardedPort(port);
                    port.Start();
                    bolVPNClient = true;
                }


                return objSSHTunnel.IsConnected;
            }
            catch (Exception ex)
            {
                _errorMsg = ex.Message.ToString();
                return false;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _handle.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
