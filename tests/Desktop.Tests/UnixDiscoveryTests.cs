using System;
using System.Collections.Generic;
using System.Linq;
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
