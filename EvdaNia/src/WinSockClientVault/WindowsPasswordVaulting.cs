// Client of the product's Windows agent for commands and service lists; see AgentRequest.cs for what is
// known of the protocol.
using System;

namespace WinSockClientVault
{
    public class WindowsPasswordVaulting
    {
        private readonly int intServicePort;

        public WindowsPasswordVaulting(int pServicePort)
        {
            intServicePort = pServicePort;
        }

        /// <summary>
        /// Runs a cmd.exe command line through the agent on pHost and returns its output.
        /// </summary>
        public string RunCutomeCommandsUsingCMD(string pHost, string pCommand)
        {
            return AgentRequest.Send(pHost, intServicePort, "%%rcmd%%" + pCommand, 12000);
        }

        /// <summary>
        /// The central service's service list for a target, asked with that target's credentials. How
        /// this request is put to the central service is not in the source tree, so it is not sent.
        /// </summary>
        public string GetWindowsServices(string pDomainName, string pHostName, string pHostIP, string pUserName, string pPassword)
        {
            throw new NotSupportedException("The central service's request for a service list is not known to this client.");
        }
    }
}
