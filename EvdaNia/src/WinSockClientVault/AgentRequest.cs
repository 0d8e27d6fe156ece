// Clients of the product's Windows agent (the vaulting/discovery service on the target's connection
// port); the client library is not in the source tree. What is known comes from PIMUD/Windows.cs: the
// same agent answers the Winsock requests "%%rcmd%%<command>", "%%gug1%%<host>", "%%ggu1%%<host>/<group>"
// and "%%gud1%%<AdsPath>", and the replies these clients hand back use "∞" where the output had a line
// break and "~" between fields. Not known, so not made up: the agent's request cipher (requests go as
// plain UTF-8 text) and its reply framing (a reply ends when the agent closes the connection or stays
// silent for a second after it started answering).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace WinSockClientVault
{
    internal static class AgentRequest
    {
        /// <summary>
        /// One request on its own connection; the reply text, or what had arrived when the wait ended.
        /// </summary>
        internal static string Send(string pHost, int pPort, string pRequest, int pTimeout)
        {
            using (TcpClient objClient = new TcpClient(pHost, pPort))
            {
                NetworkStream objStream = objClient.GetStream();
                byte[] request = Encoding.UTF8.GetBytes(pRequest);
                objStream.Write(request, 0, request.Length);
                MemoryStream reply = new MemoryStream();
                byte[] buffer = new byte[8192];
                objClient.ReceiveTimeout = pTimeout;
                try
                {
                    int count;
                    while ((count = objStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        reply.Write(buffer, 0, count);
                        objClient.ReceiveTimeout = 1000;
                    }
                }
                catch (IOException)
                {
                }
                return Encoding.UTF8.GetString(reply.ToArray());
            }
        }
    }
}
