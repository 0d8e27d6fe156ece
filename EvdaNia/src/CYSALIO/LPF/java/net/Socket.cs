using System.Net;
using System.Net.Sockets;

namespace CYSALIO.LPF.java.net
{
    /// <summary>
    /// The ported code's java.net types, each over its .NET counterpart: a connected TCP socket, a
    /// listening socket and an IP address.
    /// </summary>
    public class Socket
    {
        public Socket(string host, int port)
        {
            Client = new TcpClient(host, port);
        }

        public TcpClient Client { get; private set; }
    }

    public class ServerSocket
    {
        public ServerSocket(int port, int backlog, InetAddress bindAddr)
        {
            Listener = new TcpListener(bindAddr == null ? IPAddress.Any : bindAddr.Address, port);
            Listener.Start(backlog);
        }

        public TcpListener Listener { get; private set; }
    }

    public class InetAddress
    {
        public InetAddress(IPAddress address)
        {
            Address = address;
        }

        public IPAddress Address { get; private set; }
    }
}
