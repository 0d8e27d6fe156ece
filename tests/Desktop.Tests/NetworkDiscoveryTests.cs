using System.Collections.Generic;
using System.Linq;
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
    }
}
