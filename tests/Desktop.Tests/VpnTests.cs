using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LanvaLix;
using Xunit;
using static Desktop.Tests.UnixDiscoveryTests;

namespace Desktop.Tests
{
    // ARCONVPNClientV4: a local port forward through the private sshd (SSH_TEST_HOST/PORT) to a listener of the test.
    public class VpnTests
    {
        internal static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static ARCOSVPNDetails Tunnel(string password, int localPort, int remotePort)
        {
            return new ARCOSVPNDetails
            {
                SSHServerIPAddress = Env("SSH_TEST_HOST", "127.0.0.1"), SSHServerPort = Env("SSH_TEST_PORT", "2222"),
                SSHServerUserName = "sshtest", SSHServerUserPassword = password,
                ForwardingLocalIP = "127.0.0.1", ForwardingLocalPort = localPort.ToString(),
                ForwardingRemoteIPAddress = "127.0.0.1", ForwardingRemotePort = remotePort.ToString(),
            };
        }

        [Fact]
        public void TheForwardCarriesBytesToTheRemoteListenerUntilStopped()
        {
            TcpListener target = new TcpListener(IPAddress.Loopback, 0);
            target.Start();
            int localPort = FreePort();
            using (ARCONVPNClientV4 vpn = new ARCONVPNClientV4(Tunnel("Sshtest#123", localPort, ((IPEndPoint)target.LocalEndpoint).Port), ""))
            {
                Assert.True(vpn.IsSSHNetSecureGatewayStarted, vpn._errorMsg);
                Task<TcpClient> accepted = target.AcceptTcpClientAsync();
                using (TcpClient client = new TcpClient("127.0.0.1", localPort))
                {
                    client.GetStream().Write(new byte[] { 1, 2, 3, 4 }, 0, 4);
                    Assert.True(accepted.Wait(10000));
                    byte[] received = new byte[4];
                    int count = 0;
                    while (count < 4)
                        count += accepted.Result.GetStream().Read(received, count, 4 - count);
                    Assert.Equal(new byte[] { 1, 2, 3, 4 }, received);
                    accepted.Result.GetStream().Write(new byte[] { 9 }, 0, 1);
                    Assert.Equal(9, client.GetStream().ReadByte());
                }
                vpn.IsSSHNetSecureGatewayStoped(true);
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", localPort));
            }
            target.Stop();
        }

        [Fact]
        public void AWrongGatewayPasswordStartsNoTunnel()
        {
            ARCONVPNClientV4 vpn = new ARCONVPNClientV4(Tunnel("wrong", FreePort(), FreePort()), "");
            Assert.False(vpn.IsSSHNetSecureGatewayStarted);
            Assert.NotEqual("", vpn._errorMsg);
        }
    }
}
