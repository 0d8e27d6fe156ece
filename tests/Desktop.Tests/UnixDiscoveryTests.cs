using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EllaVex;
using SELLERIX.PIMUD;
using Xunit;

namespace Desktop.Tests
{
    // PIMUD UNIX against the private sshd of .ci/sshd.sh (SSH_TEST_HOST/SSH_TEST_PORT, else 127.0.0.1:2222) and its users
    // sshtest (Sshtest#123), sshlocked (locked password) and sshsu (Sshsu#456).
    public class UnixDiscoveryTests
    {
        internal static string Env(string name, string value) => Environment.GetEnvironmentVariable(name) ?? value;

        internal static ServerConnectionProperties Target(string user, string password)
        {
            string host = Env("SSH_TEST_HOST", "127.0.0.1");
            return new ServerConnectionProperties
            {
                HostIP = host, HostIP_Original = host, HostName = "localhost", ConnectionPort = Env("SSH_TEST_PORT", "2222"),
                UserName = user, UserPassword = password,
            };
        }

        static List<PIMUDEventArgs> Events(UNIX unix)
        {
            List<PIMUDEventArgs> events = new List<PIMUDEventArgs>();
            unix.ProcessLogReceived += (s, e) => events.Add(e);
            return events;
        }

        // Under bash the listing carries each user's groups; other shells get the plain passwd listing (four fields).
        [Theory]
        [InlineData("sshtest", "Sshtest#123", "sshtest")]
        [InlineData("sshsu", "Sshsu#456", "Unknown")]
        public void DiscoveryListsTheHostsUsers(string user, string password, string privilegeLevel)
        {
            UNIX unix = new UNIX();
            List<PIMUDEventArgs> events = Events(unix);

            Assert.True(unix.StartUserDiscovery(Target(user, password), "SSH"));

            Dictionary<string, PIMUDEventArgs> users = events.Where(e => e.IsUserFound).ToDictionary(e => e.UserName);
            Assert.Contains("root", users.Keys);
            Assert.Contains("sshlocked", users.Keys);
            Assert.Equal(privilegeLevel, users[user].PrivilegeLevel);
            Assert.Contains("(" + user + ")", users[user].GroupIDName);
            Assert.Equal(Env("SSH_TEST_PORT", "2222"), users[user].Port);
            Assert.Contains("still logged", users[user].LastLogon); // last's line for this very login, not the echoed command
        }

        // Through sudo (sshtest may sudo, .ci/sshd.sh): the stored password is looked up in SQL Server first, which is not
        // here, so the job shows its "Database Error" box (closed here as a user would) and answers sudo with the given one.
        [Fact]
        public void DiscoveryThroughSudo()
        {
            UNIX unix = new UNIX();
            List<PIMUDEventArgs> events = Events(unix);
            bool done = false;
            new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(200);
                    try
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("Database Error")).ToList())
                            box.BeginInvoke((Action)box.Close);
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();

            Assert.True(unix.StartUserDiscoveryUsingSudo(Target("sshtest", "Sshtest#123"), "SSH"));
            done = true;

            Dictionary<string, PIMUDEventArgs> users = events.Where(e => e.IsUserFound).ToDictionary(e => e.UserName);
            Assert.Contains("sshlocked", users.Keys);
            Assert.Equal("sshtest", users["sshtest"].PrivilegeLevel); // the bash listing: sudo's password prompt was answered
        }

        [Fact]
        public void DiscoveryStopsWhenTheLoginIsRefused()
        {
            UNIX unix = new UNIX();
            List<PIMUDEventArgs> events = Events(unix);

            Assert.False(unix.StartUserDiscovery(Target("sshtest", "wrong"), "SSH"));
            Assert.Contains(events, e => e.ProcessLog.StartsWith("Authentication Failed"));
            Assert.DoesNotContain(events, e => e.IsUserFound);
        }

        [Theory]
        [InlineData("Sshtest#123", "Authentication Successful")]
        [InlineData("wrong", "Authentication Failed")]
        public void DirectReconciliation(string password, string status)
        {
            Assert.Equal(status, new UNIX().StartPasswordReconciliation(Target("sshtest", password), "SSH"));
        }

        // The service user sshtest logs in and switches to sshsu with su.
        [Theory]
        [InlineData("Sshsu#456", "Authentication Successful")]
        [InlineData("wrong", "Authentication Failed")]
        public void SuReconciliation(string password, string status)
        {
            Assert.Equal(status, new UNIX().StartPasswordReconciliation(Target("sshsu", password), "SSH", Target("sshtest", "Sshtest#123")));
        }

        [Fact]
        public void ReconciliationOfAnUnreachableHostSaysSo()
        {
            ServerConnectionProperties target = Target("sshtest", "Sshtest#123");
            target.ConnectionPort = "1";
            Assert.Equal("Connection Issue. Target server not reachable...", new UNIX().StartPasswordReconciliation(target, "SSH"));
        }
    }
}
