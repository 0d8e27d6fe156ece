using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SELLERIX.PIMUD;
using Xunit;
using static Desktop.Tests.UnixDiscoveryTests;

namespace Desktop.Tests
{
    // PIMUD Network (Cisco IOS-style device) over SSH against the private sshd: sshtest's PATH holds the show and section
    // scripts of tests/Desktop.Tests/cisco (installed by .ci/sshd.sh), which print two username lines.
    public class NetworkDiscoveryTests
    {
        [Fact]
        public void SshDiscoveryListsTheConfiguredUsernames()
        {
            Network network = new Network();
            List<PIMUDEventArgs> events = new List<PIMUDEventArgs>();
            network.ProcessLogReceived += (s, e) => events.Add(e);

            Assert.True(network.StartSSHUserDiscovery(Target("sshtest", "Sshtest#123"), "SSH"));

            Assert.Equal(new[] { "admin:15", "operator:1" }, events.Where(e => e.IsUserFound).Select(e => e.UserName + ":" + e.PrivilegeLevel));
        }

        [Theory]
        [InlineData("Sshtest#123", "Authentication Successful")]
        [InlineData("wrong", "Authentication Failed")]
        public void CredentialCheck(string password, string status)
        {
            Assert.Equal(status, new Network().StartPasswordReconciliation(Target("sshtest", password), "SSH"));
        }

        // Telnet: a device on 127.0.0.1 asks for the user name and password; the enable account comes from SQL Server,
        // which is not here, so the job stops after the login with "en User Not Found".
        [Fact]
        public void TelnetDiscoveryLogsInAndStopsWithoutTheEnableAccount()
        {
            TcpListener device = new TcpListener(IPAddress.Loopback, 0);
            device.Start();
            List<string> typed = new List<string>();
            new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        TcpClient client = device.AcceptTcpClient(); // the first is the reachability probe
                        StreamReader reader = new StreamReader(client.GetStream());
                        StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                        writer.Write("Username: ");
                        typed.Add(reader.ReadLine());
                        writer.Write("Password: ");
                        typed.Add(reader.ReadLine());
                        writer.Write("\r\nrouter>");
                    }
                    catch (IOException) { }
                    catch (SocketException) { return; }
                }
            }) { IsBackground = true }.Start();

            Network network = new Network();
            List<string> log = new List<string>();
            network.ProcessLogReceived += (s, e) => log.Add(e.ProcessLog);
            EllaVex.ServerConnectionProperties target = Target("admin", "Adm#1");
            target.ConnectionPort = ((IPEndPoint)device.LocalEndpoint).Port.ToString();
            target.ID = "7";

            Assert.False(network.StartUserDiscoveryTelnetNetwork(target, "Telnet"));
            Assert.Equal(new[] { "admin", "Adm#1" }, typed.Where(t => t != null));
            Assert.Equal(new[] { "User Validated.......", "en User Not Found...." }, log.Skip(log.Count - 2));
            device.Stop();
        }
    }
}
