using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvriVo.LanvaLix;
using SELLERIX.NetPF3;
using Xunit;
using static Desktop.Tests.UnixDiscoveryTests;

namespace Desktop.Tests
{
    // ZenriBex's SecureShellOutgoingTunnel over a SELLERIX connection to the private sshd (SSH_TEST_HOST/PORT),
    // forwarding a local port to a listener of the test.
    public class SecureShellTunnelTests
    {
        static void Tunnel(Action<TcpListener, Func<TcpClient>, SecureShellOutgoingTunnel> use)
        {
            TcpListener target = new TcpListener(IPAddress.Loopback, 0);
            target.Start();
            IPEndPoint local = new IPEndPoint(IPAddress.Loopback, VpnTests.FreePort());
            SecureShellConnection ssh = new SecureShellConnection();
            ssh.Connect(Env("SSH_TEST_HOST", "127.0.0.1"), int.Parse(Env("SSH_TEST_PORT", "2222")));
            ssh.Authenticate("sshtest", "Sshtest#123");
            SecureShellOutgoingTunnel tunnel = new SecureShellOutgoingTunnel(ssh, local, "127.0.0.1", ((IPEndPoint)target.LocalEndpoint).Port);
            tunnel.Start();
            try
            {
                use(target, () => new TcpClient("127.0.0.1", local.Port) { ReceiveTimeout = 10000 }, tunnel);
            }
            finally
            {
                tunnel.Stop();
                ssh.Disconnect();
                target.Stop();
            }
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", local.Port));
        }

        static byte[] Read(NetworkStream stream, int length)
        {
            byte[] received = new byte[length];
            for (int count = 0; count < length; )
                count += stream.Read(received, count, length - count);
            return received;
        }

        [Fact]
        public void TheTunnelCarriesBytesBothWaysAndEndsWithTheClient()
        {
            Tunnel((target, connect, tunnel) =>
            {
                byte[] sent = new byte[10000];
                new Random(18).NextBytes(sent);
                TcpClient server;
                using (TcpClient client = connect())
                {
                    client.GetStream().Write(sent, 0, sent.Length);
                    server = target.AcceptTcpClient();
                    server.ReceiveTimeout = 10000;
                    Assert.Equal(sent, Read(server.GetStream(), sent.Length));
                    server.GetStream().Write(new byte[] { 7, 8, 9 }, 0, 3);
                    Assert.Equal(new byte[] { 7, 8, 9 }, Read(client.GetStream(), 3));
                }
                // the client's close reaches the listener's side as the end of its connection
                Assert.Equal(-1, server.GetStream().ReadByte());
            });
        }

        [Fact]
        public void TheListenerClosingFirstOrStopEndsTheClientsConnection()
        {
            Tunnel((target, connect, tunnel) =>
            {
                TcpClient client = connect();
                TcpClient server = target.AcceptTcpClient();
                server.GetStream().Write(new byte[] { 5 }, 0, 1);
                server.Close();
                Assert.Equal(5, client.GetStream().ReadByte());
                Assert.Equal(-1, client.GetStream().ReadByte());

                // Stop ends an open connection on both sides while the SSH connection stays up
                TcpClient open = connect();
                TcpClient served = target.AcceptTcpClient();
                served.ReceiveTimeout = 5000;
                Thread.Sleep(300);
                tunnel.Stop();
                Assert.Equal(-1, open.GetStream().ReadByte());
                Assert.Equal(-1, served.GetStream().ReadByte());
            });
        }
    }
}
