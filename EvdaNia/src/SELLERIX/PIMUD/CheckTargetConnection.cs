using System;
using System.Net;
using System.Net.Sockets;

namespace SELLERIX.PIMUD
{
    /// <summary>
    /// Reachability probe used before a discovery or reconciliation run: a TCP connect to the target
    /// that gives up after the timeout (ms). True when the port accepted the connection.
    /// </summary>
    public static class CheckTargetConnection
    {
        public static bool Connect(IPEndPoint pEndPoint, int pTimeout)
        {
            using (Socket objSocket = new Socket(pEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                try
                {
                    IAsyncResult objResult = objSocket.BeginConnect(pEndPoint, null, null);
                    if (!objResult.AsyncWaitHandle.WaitOne(pTimeout))
                        return false;
                    objSocket.EndConnect(objResult);
                    return objSocket.Connected;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// The same probe under the name the Windows vaulting code uses.
    /// </summary>
    public static class CheckTargateConnectivity
    {
        public static bool Connect(IPEndPoint pEndPoint, int pTimeout)
        {
            return CheckTargetConnection.Connect(pEndPoint, pTimeout);
        }
    }
}
