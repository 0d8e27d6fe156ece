using System.Threading;
using System.Net;
using System.Net.Sockets;
using SELLERIX.NetPF3;

namespace EvriVo.LanvaLix
{
    /// <summary>
    /// Establish a SecureShell tunnel to relay or tunnel messages to and from a TCP/IP server via a SecureShell client.
    /// The server can be on any machine in any operating system.
    /// </summary>
    public class SecureShellOutgoingTunnel : SecureShellTunnel
    {
        /// <summary>
        /// Listening socket. It is bound in the constructor, so an address or port already in use
        /// fails when the tunnel is created, not in Start.
        /// </summary>
        private readonly Socket _socket;
        private readonly SecureShellConnection _session;
        private readonly string _remoteHostname;
        private readonly int _remotePort;

        /// <summary>
        /// Construct a SecureShell port-forwarding tunnel relaying incoming messages via a local port and redirecting them to a remote port on the SecureShell server.
        /// </summary>
        /// <param name="session">SecureShell connection session object.</param>
        /// <param name="localEP">Endpoint providing an IP address and a local port.</param>
        /// <param name="remoteHostname">Destination hostname.</param>
        /// <param name="remotePort">Destination port.</param>
        /// <returns>A SecureShell tunneling object.</returns>
        public SecureShellOutgoingTunnel(SecureShellConnection session, System.Net.IPEndPoint localEP, string remoteHostname, int remotePort)
        {
            _session = session;
            _remoteHostname = remoteHostname;
            _remotePort = remotePort;

            // Create a new socket
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Associate the socket with the local port
            _socket.Bind(localEP);
        }

        /// <summary>
        /// Start listening to a local port for incoming messages and relay them to SecureShell server.
        /// </summary>
        public override void Start()
        {
            // Listen for incoming request
            _socket.Listen(4);
            // Accept blocks, so the loop gets its own thread. The thread is not a background
            // thread, so it keeps the process alive until the listening socket is closed.
            Thread thread = new Thread(new ThreadStart(StartListener));
            thread.Start();
        }

        /// <summary>
        /// Stop incoming message relaying.
        /// </summary>
        public override void Stop()
        {
            // Closing the listening socket makes the blocked Accept fail, which ends the accept
            // loop. StopTunnelling then closes every relayed connection.
            _socket.Close();
            StopTunnelling();
        }

        /// <summary>
        /// Accept incoming connections on the local port and relay each of them through a new SecureShell tunnel channel.
        /// </summary>
        private void StartListener()
        {
            // Declared outside the loop so the outer catch can close the last accepted socket if
            // the failure happens after Accept.
            Socket socket = null;
            try
            {
                // Loop to accept incoming request
                while (true)
                {
                    try
                    {
                        // Reset on each pass so a later failing Accept does not close a socket
                        // already handed to StartTunnelling.
                        socket = null;
                        // The accept operation will block until incoming request is received
                        socket = _socket.Accept();
                        // Open tunnel to relay data
                        // Open the SecureShell port-forwarding tunnel
                        SecureShellChannel channel = _session.OpenTcpIpTunnel(_remoteHostname, _remotePort);
                        // Start port-forwarding
                        StartTunnelling(socket, channel);
                    }
                    // Stop accepting requests once the SecureShell tunnel can no longer be used.
                    catch (SecureShellException) { break; }
                }
            }
            catch (SocketException) { if (socket != null) socket.Close();  }
        }
    }

}
