using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EllaVex;
using SELLERIX.PIMUD;
using Xunit;

namespace Desktop.Tests
{
    // Plays an agent on 127.0.0.1: each chunk a connection sends is one request, answered with the
    // reply of the function (none when it gives null); with closeAfterReply the agent then hangs up.
    sealed class FakeAgent : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Requests = new List<string>();

        public FakeAgent(Func<string, string> answer, bool closeAfterReply)
        {
            listener.Start();
            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client, answer, closeAfterReply)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        public string Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port.ToString(); } }

        void Serve(TcpClient client, Func<string, string> answer, bool closeAfterReply)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buffer = new byte[65536];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        string request = Encoding.UTF8.GetString(buffer, 0, count);
                        lock (Requests)
                            Requests.Add(request);
                        string reply = answer(request);
                        if (reply != null)
                        {
                            byte[] data = Encoding.UTF8.GetBytes(reply);
                            stream.Write(data, 0, data.Length);
                        }
                        if (closeAfterReply)
                            return;
                    }
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    public class PimudTests
    {
        internal static string ClosedPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port.ToString();
        }

        internal static ServerConnectionProperties Target(string port, string hostName)
        {
            ServerConnectionProperties target = new ServerConnectionProperties();
            target.HostIP = "127.0.0.1";
            target.HostIP_Original = "127.0.0.1";
            target.HostName = hostName;
            target.ConnectionPort = port;
            target.DomainName = "";
            target.InstanceName = "PAMDB";
            target.UserName = "svc_pam";
            target.UserPassword = "Secret#1";
            target.Description4 = "";
            return target;
        }

        [Fact]
        public void CheckTargetConnectionTellsAnOpenPortFromAClosedOne()
        {
            TcpListener open = new TcpListener(IPAddress.Loopback, 0);
            open.Start();
            try
            {
                Assert.True(CheckTargetConnection.Connect((IPEndPoint)open.LocalEndpoint, 2000));
                Assert.True(CheckTargateConnectivity.Connect((IPEndPoint)open.LocalEndpoint, 2000));
            }
            finally
            {
                open.Stop();
            }
            IPEndPoint closed = new IPEndPoint(IPAddress.Loopback, int.Parse(ClosedPort()));
            Assert.False(CheckTargetConnection.Connect(closed, 2000));
        }

        [Fact]
        public void DatabaseReconciliationAgainstAnUnreachableServerReturnsTheFailureText()
        {
            string port = ClosedPort();
            List<string> logs = new List<string>();
            EventHandler<PIMUDEventArgs> log = (s, e) => logs.Add(e.ProcessLog);

            MSSQL mssql = new MSSQL();
            mssql.ProcessLogReceived += log;
            string sqlServer = mssql.StartPasswordReconciliation(Target(port, "db01"), "MSSQL");
            SELLERIX.PIMUD.Oracle oracle = new SELLERIX.PIMUD.Oracle();
            oracle.ProcessLogReceived += log;
            string oracleStatus = oracle.StartPasswordReconciliation(Target(port, "db01"), "Oracle");
            DB2 db2 = new DB2();
            db2.ProcessLogReceived += log;
            string db2Status = db2.StartPasswordReconciliation(Target(port, "db01"), "DB2");

            Assert.Contains("ORA-12541", oracleStatus);
            Assert.Contains("SQL30081N", db2Status);
            // Each run returns the error text it logged, right before the connection-failure lines.
            foreach (string status in new[] { sqlServer, oracleStatus, db2Status })
            {
                Assert.NotEqual(new PIMPRStatus().AuthenticationSuccessful, status);
                Assert.Equal("Connection Failed To Server....", logs[logs.IndexOf(status) + 1]);
            }
        }

        const string NetUserList = "\r\nUser accounts for \\\\DESK01\r\n\r\n"
            + "-------------------------------------------------------------------------------\r\n"
            + "Administrator            Guest                    jdoe                     \r\n"
            + "The command completed successfully.\r\n\r\n";

        static string DesktopAgent(string request)
        {
            if (request == "AssemblyFunctions\tAssemblyVersion\r\n")
                return "4.1.0.0";
            if (request == "ExecuteCommandL\thostname\tFalse\r\n")
                return "DESK01\r\n";
            if (request == "ExecuteCommandL\tnet user\tTrue\r\n")
                return NetUserList;
            if (request.StartsWith("ExecuteCommandL\tnet user \"jdoe\" | findstr"))
                return "Full Name                    John Doe\r\nAccount active               No\r\nWorkstations allowed         PC7\r\n"
                    + "Last logon                   12/1/2026 9:00:00 AM\r\nLocal Group Memberships      *Administrators       *Remote Desktop Users\r\n";
            if (request.StartsWith("ExecuteCommandL\tnet user \""))
                return "Full Name\r\nAccount active               Yes\r\nWorkstations allowed         All\r\nLast logon                   Never\r\nLocal Group Memberships      *Users\r\n";
            return "";
        }

        [Fact]
        public void DesktopDiscoveryListsTheAgentsUsersWithTheirDetails()
        {
            using (FakeAgent agent = new FakeAgent(DesktopAgent, false))
            {
                List<PIMUDEventArgs> events = new List<PIMUDEventArgs>();
                SELLERIX.PIMUD.Desktop desktop = new SELLERIX.PIMUD.Desktop();
                desktop.ProcessLogReceived += (s, e) => events.Add(e);

                Assert.True(desktop.StartUserDiscovery(Target(agent.Port, "desk01"), "Desktop"));

                List<PIMUDEventArgs> users = events.Where(e => e.IsUserFound).ToList();
                Assert.Equal(new[] { "Administrator", "Guest", "jdoe" }, users.Select(u => u.UserName));
                PIMUDEventArgs jdoe = users[2];
                Assert.Equal("John Doe", jdoe.UserDisplayName);
                Assert.Equal("No", jdoe.IsActive);
                Assert.Equal("No", jdoe.IsHasAccess);
                Assert.Equal("12/1/2026 9:00:00 AM", jdoe.LastUpdatedOn);
                Assert.Equal("administrators,remote desktop users", jdoe.PrivilegeLevel);
                Assert.Equal("Yes", users[0].IsHasAccess);
                Assert.Equal("users", users[0].PrivilegeLevel);
            }
        }

        [Fact]
        public void DesktopDiscoveryRefusesAnAgentOnAnotherHost()
        {
            using (FakeAgent agent = new FakeAgent(DesktopAgent, false))
            {
                List<string> logs = new List<string>();
                SELLERIX.PIMUD.Desktop desktop = new SELLERIX.PIMUD.Desktop();
                desktop.ProcessLogReceived += (s, e) => logs.Add(e.ProcessLog);

                // "localhost" resolves to the same agent, which still answers DESK01.
                Assert.False(desktop.StartUserDiscovery(Target(agent.Port, "localhost"), "Desktop"));
                Assert.Contains("Current Host Name Is localhost But Found DESK01", logs);
                Assert.DoesNotContain(agent.Requests, r => r.StartsWith("ExecuteCommandL\tnet user"));
            }
        }

        static string WindowsAgent(string request)
        {
            if (request == "%%version%%")
                return "3.9";
            if (request == "%%rcmd%%net user")
                return NetUserList.Replace("DESK01", "WIN01");
            if (request.StartsWith("%%rcmd%%net user \"jdoe\" | findstr"))
                return "Full Name                    John Doe\r\nAccount active               No\r\nPassword last set            11/2/2026 8:00:00 AM\r\n"
                    + "Workstations allowed         All\r\nLast logon                   12/1/2026 9:00:00 AM\r\nLocal Group Memberships      *Administrators       *Remote Desktop Users\r\n";
            if (request.StartsWith("%%rcmd%%net user \""))
                return "Full Name\r\nAccount active               Yes\r\nPassword last set            1/5/2026 7:00:00 AM\r\n"
                    + "Workstations allowed         PC7\r\nLast logon                   Never\r\nLocal Group Memberships      *Users\r\n";
            if (request == "%%gug1%%WIN01")
                return "Administrators~Remote Desktop Users~";
            if (request == "%%ggu1%%WIN01/Administrators")
                return "Name: Administrator~AdsPath: WinNT://WIN01/Administrator\\r\\nName: jdoe~AdsPath: WinNT://CORP/jdoe\\r\\n";
            if (request == "%%gud1%%WinNT://WIN01/Administrator")
                return "Name: Administrator~Fullname: Built-in admin~F2: -~F3: -~AccountDisabled: False~IsAccountLocked: True~F6: -~F7: -~F8: -"
                    + "~LastLogin: 12/1/2026~PasswordAge: 86400";
            if (request.StartsWith("%%fsst%%"))
                return null;
            return "<nodata>";
        }

        static List<PIMUDEventArgs> Discover(bool central, out bool found)
        {
            using (FakeAgent agent = new FakeAgent(WindowsAgent, false))
            {
                List<PIMUDEventArgs> events = new List<PIMUDEventArgs>();
                Windows windows = new Windows();
                windows.ProcessLogReceived += (s, e) => events.Add(e);
                found = windows.StartUserDiscovery(Target(agent.Port, "WIN01"), "Windows", central);
                return events;
            }
        }

        [Fact]
        public void WindowsAgentDiscoveryParsesTheUserListAndEachUsersDetails()
        {
            bool found;
            List<PIMUDEventArgs> users = Discover(false, out found).Where(e => e.IsUserFound).ToList();

            Assert.True(found);
            Assert.Equal(new[] { "Administrator", "Guest", "jdoe" }, users.Select(u => u.UserName));
            PIMUDEventArgs jdoe = users[2];
            Assert.Equal("John Doe", jdoe.UserDisplayName);
            Assert.Equal("No", jdoe.IsActive);
            Assert.Equal("Yes", jdoe.IsHasAccess);
            Assert.Equal("11/2/2026 8:00:00 AM", jdoe.LastPasswordChange);
            Assert.Equal("12/1/2026 9:00:00 AM", jdoe.LastLogon);
            Assert.Equal("administrators,remote desktop users", jdoe.PrivilegeLevel);
            Assert.Equal("No", users[0].IsHasAccess);
        }

        [Fact]
        public void WindowsAgentCentralDiscoveryWalksGroupsMembersAndDetails()
        {
            bool found;
            List<PIMUDEventArgs> events = Discover(true, out found);
            List<PIMUDEventArgs> users = events.Where(e => e.IsUserFound).ToList();

            Assert.True(found);
            Assert.Equal(new[] { "Administrator", "jdoe" }, users.Select(u => u.UserName));
            PIMUDEventArgs admin = users[0];
            Assert.Equal("WIN01", admin.DomainName);
            Assert.Equal("Administrators", admin.PrivilegeLevel);
            Assert.Equal("Built-in admin", admin.UserDisplayName);
            Assert.Equal("Yes", admin.IsActive);
            Assert.Equal("No", admin.IsHasAccess);
            Assert.Equal("12/1/2026", admin.LastLogon);
            Assert.InRange(DateTime.Parse(admin.LastPasswordChange), DateTime.Now.AddDays(-1).AddMinutes(-5), DateTime.Now.AddDays(-1));
            Assert.Equal("CORP", users[1].DomainName);
            Assert.Equal("Not Found", users[1].LastLogon);
            Assert.Contains(events, e => e.ProcessLog == "Total No of Users Found - 2");
        }

        // The vaulting clients' replies put "∞" where the console output had a line break.
        static string VaultAgent(string request)
        {
            string dashes = new string('-', 79);
            if (request == "%%rcmd%%chcp 437 & net user ")
                return "Active code page: 437∞∞User accounts for \\\\WIN01∞∞" + dashes + "∞Administrator            jdoe                     ∞The command completed successfully.∞∞";
            if (request == "%%rcmd%%chcp 437 & net localgroup administrators ")
                return "Active code page: 437∞Alias name     administrators∞Comment        Administrators have complete and unrestricted access∞∞Members∞∞"
                    + dashes + "∞Administrator∞CORP\\jdoe∞The command completed successfully.∞∞";
            if (request.StartsWith("%%rcmd%%net user \"jdoe\""))
                return WindowsAgent("%%rcmd%%net user \"jdoe\" | findstr").Replace("\r\n", "∞");
            if (request.StartsWith("%%rcmd%%net user \""))
                return WindowsAgent("%%rcmd%%net user \"x\"").Replace("\r\n", "∞");
            if (request == "%%rcmd%%wmic service get displayname,startname,state,systemname")
                return "DisplayName               StartName                  State    SystemName  ∞"
                    + "Print Spooler             LocalSystem                Running  WIN01       ∞"
                    + "SQL Server (MSSQLSERVER)  NT Service\\MSSQLSERVER     Running  WIN01       ∞"
                    + "Windows Update            LocalSystem                Stopped  WIN01       ∞"
                    + "Backup Agent              CORP\\svc_backup            Running  WIN01       ∞∞";
            return "";
        }

        [Fact]
        public void WindowsVaultingDiscoveryListsLocalUsersThenAdministrators()
        {
            using (FakeAgent agent = new FakeAgent(VaultAgent, true))
            {
                List<PIMUDEventArgs> events = new List<PIMUDEventArgs>();
                Windows windows = new Windows();
                windows.ProcessLogReceived += (s, e) => events.Add(e);

                Assert.True(windows.StartUserDiscovery_WinVaulting(Target(agent.Port, "WIN01"), "Windows", false));

                List<PIMUDEventArgs> users = events.Where(e => e.IsUserFound).ToList();
                Assert.Equal(new[] { "Administrator", "jdoe", "Administrator", "jdoe" }, users.Select(u => u.UserName));
                PIMUDEventArgs jdoe = users[1];
                Assert.Equal("John Doe", jdoe.UserDisplayName);
                Assert.Equal("No", jdoe.IsActive);
                Assert.Equal("12/1/2026 9:00:00 AM", jdoe.LastLogon);
                Assert.Equal("administrators,remote desktop users", jdoe.PrivilegeLevel);
                Assert.Equal("CORP", users[3].DomainName);
                Assert.Contains(agent.Requests, r => r.StartsWith("%%rcmd%%net user \"jdoe\" /domain | findstr"));
            }
        }

        [Fact]
        public void WindowsServiceDiscoveryReportsEveryServiceOfTheWmicList()
        {
            using (FakeAgent agent = new FakeAgent(VaultAgent, true))
            {
                List<PIMSDEventArgs> services = new List<PIMSDEventArgs>();
                Windows windows = new Windows();
                windows.ProcessLogReceivedForService += (s, e) => { if (e.ServiceName != "") services.Add(e); };

                Assert.True(windows.StartServiceDiscovery_WinVaulting(Target(agent.Port, "localhost"), "Windows", false));

                Assert.Equal(new[] { "Print Spooler", "SQL Server (MSSQLSERVER)", "Windows Update", "Backup Agent" }, services.Select(e => e.ServiceName));
                PIMSDEventArgs backup = services[3];
                Assert.Equal("Running", backup.State);
                Assert.Equal("CORP\\svc_backup", backup.ServiceLoggedOnAccount);
                Assert.Equal("WIN01", backup.HostName);
            }
        }
    }
}
