// Client of the product's Windows agent for local groups, their members and account details; see
// AgentRequest.cs for what is known of the protocol.
namespace WinSockClientVault
{
    public class WindowsUserDiscovry
    {
        private readonly int intServicePort;

        public WindowsUserDiscovry(int pServicePort)
        {
            intServicePort = pServicePort;
        }

        /// <summary>
        /// The local groups of pHostName, "~"-separated.
        /// </summary>
        public string GetWindowsLocalGroupList(string pServiceHost, string pHostName)
        {
            return AgentRequest.Send(pServiceHost, intServicePort, "%%gug1%%" + pHostName, 30000);
        }

        /// <summary>
        /// One "Name: …~AdsPath: …" record per member of the group, records separated by "∞".
        /// </summary>
        public string GetWindowsLocalGroupsMembers(string pServiceHost, string pHostName, string pGroupName)
        {
            return AgentRequest.Send(pServiceHost, intServicePort, "%%ggu1%%" + pHostName + "/" + pGroupName, 50000);
        }

        /// <summary>
        /// The "~"-separated details of the account at pAdsPath, or "&lt;nodata&gt;".
        /// </summary>
        public string GetWindowsLocalUserDetails(string pServiceHost, string pAdsPath)
        {
            return AgentRequest.Send(pServiceHost, intServicePort, "%%gud1%%" + pAdsPath, 20000);
        }
    }
}
