namespace LanvaLix
{
    /// <summary>
    /// One SSH tunnel ("VPN"): the SSH gateway and its account, the local end the tunnel listens
    /// on and the remote address it forwards to. IsConnected and ARCOSVPNServerObject (the tunnel
    /// object itself) are set once the tunnel has been started.
    /// </summary>
    public class ARCOSVPNDetails
    {
        public string SSHServerIPAddress = string.Empty;
        public string SSHServerPort = string.Empty;
        public string SSHServerUserName = string.Empty;
        public string SSHServerUserPassword = string.Empty;
        public string ForwardingLocalIP = string.Empty;
        public string ForwardingLocalPort = string.Empty;
        public string ForwardingRemoteIPAddress = string.Empty;
        public string ForwardingRemotePort = string.Empty;
        public bool IsConnected = false;
        public object ARCOSVPNServerObject = null;
    }
}
