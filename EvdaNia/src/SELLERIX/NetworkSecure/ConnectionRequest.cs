// Client of the product's desktop agent ("Desk Insight"); the client library is not in the source tree.
// What is known comes from PIMUD/Desktop.cs: one connection to the desktop's port carries several
// requests in turn, the agent answers a version request and command lines, and command output comes
// back as the console printed it (CRLF line breaks). Not known, so not made up: the agent's request
// encoding and any cipher. Here a request is one line, the function name and its arguments separated by
// tabs, in plain UTF-8; a reply is what arrives until the agent has been silent for half a second.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SELLERIX.NetworkSecure
{
    public class ConnectionRequest
    {
        private readonly string strHost;
        private readonly string strPort;
        private TcpClient objClient;

        public ConnectionRequest(string pHost, string pPort)
        {
            strHost = pHost;
            strPort = pPort;
        }

        public bool IsConnected
        {
            get { return objClient != null && objClient.Connected; }
        }

        /// <summary>
        /// Opens the connection, waiting up to 5 s; on failure IsConnected stays false.
        /// </summary>
        public void Connect()
        {
            Disconnect();
            TcpClient client = new TcpClient();
            try
            {
                if (client.ConnectAsync(strHost, int.Parse(strPort)).Wait(5000))
                {
                    objClient = client;
                    return;
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        public void Disconnect()
        {
            if (objClient != null)
                objClient.Close();
            objClient = null;
        }

        /// <summary>
        /// The first IPv4 address of the host name, or "" when it does not resolve.
        /// </summary>
        public string ResolveIPAddressFromHostName(string pHostName)
        {
            try
            {
                foreach (IPAddress objAddress in Dns.GetHostAddresses(pHostName))
                {
                    if (objAddress.AddressFamily == AddressFamily.InterNetwork)
                        return objAddress.ToString();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Asks the agent about its own assembly, e.g. "AssemblyVersion".
        /// </summary>
        public string AssemblyFunctions(string pFunction)
        {
            return Request("AssemblyFunctions\t" + pFunction);
        }

        /// <summary>
        /// Runs a command line on the desktop and returns its console output; the flag goes to the agent as
        /// it is (Desktop.cs sends true for "net user", false for "hostname").
        /// </summary>
        public string ExecuteCommandL(string pCommand, bool pFlag)
        {
            return Request("ExecuteCommandL\t" + pCommand + "\t" + pFlag);
        }

        private string Request(string pRequest)
        {
            if (!IsConnected)
                return "";
            Socket objSocket = objClient.Client;
            NetworkStream objStream = objClient.GetStream();
            byte[] request = Encoding.UTF8.GetBytes(pRequest + "\r\n");
            objStream.Write(request, 0, request.Length);
            MemoryStream reply = new MemoryStream();
            byte[] buffer = new byte[8192];
            int intWait = 30000;
            while (objSocket.Poll(intWait * 1000, SelectMode.SelectRead))
            {
                int count = objStream.Read(buffer, 0, buffer.Length);
                if (count == 0)
                    break;
                reply.Write(buffer, 0, count);
                intWait = 500;
            }
            return Encoding.UTF8.GetString(reply.ToArray());
        }
    }
}
