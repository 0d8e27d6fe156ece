// The Winsock control that PIMUD/Windows.cs talks to the Windows agent with (the control itself is not in
// the source tree): only the members the callers use, over TcpClient. Connect is asynchronous (State goes
// Connecting, then Connected or back to Closed with ErrorReceived); every read raises DataArrival on the
// receiving thread and Get() hands over what has arrived. Only the raw form (LegacySupport) is written:
// data goes out as sent and comes in as it arrives, with no framing of its own.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CYSALIOWinsockControl
{
    public enum WinsockProtocol { Tcp }

    public enum WinsockStates { Closed, Connecting, Connected }

    public class WinsockSendEventArgs : EventArgs
    {
    }

    public class WinsockDataArrivalEventArgs : EventArgs
    {
    }

    public class WinsockErrorReceivedEventArgs : EventArgs
    {
        public WinsockErrorReceivedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public class Winsock
    {
        private volatile WinsockStates state = WinsockStates.Closed;
        private TcpClient client;
        private NetworkStream stream;
        private readonly MemoryStream received = new MemoryStream();

        public int BufferSize { get; set; } = 8192;
        public bool LegacySupport { get; set; }
        public int LocalPort { get; set; }
        public int MaxPendingConnections { get; set; }
        public WinsockProtocol Protocol { get; set; }
        public string RemoteHost { get; set; }
        public int RemotePort { get; set; }
        public WinsockStates State { get { return state; } }

        public event EventHandler<WinsockSendEventArgs> SendComplete;
        public event EventHandler<WinsockErrorReceivedEventArgs> ErrorReceived;
        public event EventHandler<WinsockDataArrivalEventArgs> DataArrival;

        public void Connect(string pRemoteHost, int pRemotePort)
        {
            if (state != WinsockStates.Closed)
                throw new InvalidOperationException("The socket is not closed.");
            RemoteHost = pRemoteHost;
            RemotePort = pRemotePort;
            TcpClient objClient = new TcpClient();
            client = objClient;
            state = WinsockStates.Connecting;
            objClient.BeginConnect(pRemoteHost, pRemotePort, ConnectCompleted, objClient);
        }

        private void ConnectCompleted(IAsyncResult pResult)
        {
            TcpClient objClient = (TcpClient)pResult.AsyncState;
            NetworkStream objStream;
            try
            {
                objClient.EndConnect(pResult);
                objStream = objClient.GetStream();
            }
            catch (Exception exp)
            {
                objClient.Close();
                if (client != objClient)
                    return;
                state = WinsockStates.Closed;
                ErrorReceived?.Invoke(this, new WinsockErrorReceivedEventArgs(exp.Message));
                return;
            }
            if (client != objClient)
            {
                objClient.Close();
                return;
            }
            stream = objStream;
            state = WinsockStates.Connected;
            Thread objReader = new Thread(() => Receive(objClient, objStream));
            objReader.IsBackground = true;
            objReader.Start();
        }

        private void Receive(TcpClient pClient, NetworkStream pStream)
        {
            byte[] buffer = new byte[BufferSize];
            try
            {
                int count;
                while ((count = pStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (received)
                        received.Write(buffer, 0, count);
                    DataArrival?.Invoke(this, new WinsockDataArrivalEventArgs());
                }
            }
            catch (Exception exp)
            {
                if (client == pClient && state == WinsockStates.Connected)
                    ErrorReceived?.Invoke(this, new WinsockErrorReceivedEventArgs(exp.Message));
            }
            if (client == pClient)
                state = WinsockStates.Closed;
        }

        /// <summary>
        /// Sends a byte array as it is, anything else as its UTF-8 text.
        /// </summary>
        public void Send(object pData)
        {
            if (state != WinsockStates.Connected)
                throw new InvalidOperationException("The socket is not connected.");
            byte[] data = pData as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(pData));
            stream.Write(data, 0, data.Length);
            SendComplete?.Invoke(this, new WinsockSendEventArgs());
        }

        /// <summary>
        /// The bytes received since the last call, as a byte[].
        /// </summary>
        public object Get()
        {
            lock (received)
            {
                byte[] data = received.ToArray();
                received.SetLength(0);
                return data;
            }
        }

        public void Close()
        {
            TcpClient objClient = client;
            client = null;
            state = WinsockStates.Closed;
            if (objClient != null)
                objClient.Close();
            lock (received)
                received.SetLength(0);
        }
    }
}
