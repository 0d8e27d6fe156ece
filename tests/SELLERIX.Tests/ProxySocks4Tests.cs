using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SELLERIX.NetPF3;
using Xunit;

public class ProxySocks4Tests
{
    /// <summary>
    /// A one-shot SOCKS4 server on 127.0.0.1: reads a request of the expected size, replies with
    /// the given code, and returns what it read.
    /// </summary>
    private static byte[] Exchange(ProxySocks4Base proxy, string host, byte code, int requestLength)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            var server = Task.Run(() =>
            {
                using (var client = listener.AcceptSocket())
                {
                    var request = new byte[requestLength];
                    for (int n = 0; n < requestLength; )
                        n += client.Receive(request, n, requestLength - n, SocketFlags.None);
                    client.Send(new byte[] { 0, code, 0, 0, 0, 0, 0, 0 });
                    return request;
                }
            });
            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                socket.ReceiveTimeout = 5000;
                proxy.Connect(socket, host, 2222, "sshtest");
            }
            return server.Result;
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void Socks4AndSocks4aSendConnectRequestsAndReportRefusal()
    {
        byte[] socks4 = new byte[] { 4, 1, 0x08, 0xAE, 192, 0, 2, 10 }.Concat(Encoding.ASCII.GetBytes("sshtest\0")).ToArray();
        Assert.Equal(socks4, Exchange(new ProxySocks4(), "192.0.2.10", 90, socks4.Length));

        byte[] socks4a = new byte[] { 4, 1, 0x08, 0xAE, 0, 0, 0, 1 }.Concat(Encoding.ASCII.GetBytes("sshtest\0ssh.internal\0")).ToArray();
        Assert.Equal(socks4a, Exchange(new ProxySocks4a(), "ssh.internal", 90, socks4a.Length));

        var ex = Assert.Throws<ProxySocketException>(() => Exchange(new ProxySocks4a(), "ssh.internal", 91, socks4a.Length));
        Assert.Equal("Socks4 request failed with code 91.", ex.Message);
    }
}
