using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace FenvoNor
{
    /// <summary>
    /// The session side of real-time monitoring: listens on a TCP port for the administrator's
    /// messages and raises FreezeWindowReceived, UnfreezeWindowReceived or CloseSessionReceived.
    /// One message per connection: the peer sends a SerializableHashtable (XML) holding "Command"
    /// and "Body", closes its sending side, and reads back the agent's state as a
    /// SerializableHashtable ("IsSessionFreezed", "SessionFreezedMessage").
    /// </summary>
    public class StreamAgent
    {
        public const string FreezeWindowCommand = "FreezeWindow";
        public const string UnfreezeWindowCommand = "UnfreezeWindow";
        public const string CloseSessionCommand = "CloseSession";

        public event EventHandler<MessageReceivedArgs> FreezeWindowReceived;
        public event EventHandler<MessageReceivedArgs> UnfreezeWindowReceived;
        public event EventHandler<MessageReceivedArgs> CloseSessionReceived;

        public IntPtr WindowHandlerToMonitor;
        public IntPtr DesktopHandle;
        public int Port;
        public int Mode;
        public bool IsSessionFreezed;
        public string SessionFreezedMessage = "";

        private TcpListener listener;
        private volatile bool isMonitoring;

        public StreamAgent(int pPort, IntPtr pWindowHandle, int pMode)
            : this(pPort, pWindowHandle, pMode, IntPtr.Zero)
        {
        }

        public StreamAgent(int pPort, IntPtr pWindowHandle, int pMode, IntPtr pDesktopHandle)
        {
            Port = pPort;
            WindowHandlerToMonitor = pWindowHandle;
            Mode = pMode;
            DesktopHandle = pDesktopHandle;
        }

        /// <summary>
        /// Blocks until StopMonitoring is called; the callers run it on a background thread. A
        /// port already in use leaves the session unmonitored.
        /// </summary>
        public void StartMonitoring()
        {
            listener = new TcpListener(IPAddress.Any, Port);
            try
            {
                listener.Start();
            }
            catch (SocketException)
            {
                return;
            }
            isMonitoring = true;
            while (isMonitoring)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                try
                {
                    HandleClient(client);
                }
                catch (Exception)
                {
                    // A bad message ends only its own connection.
                }
                finally
                {
                    client.Close();
                }
            }
        }

        public void StopMonitoring()
        {
            isMonitoring = false;
            if (listener != null)
                listener.Stop();
        }

        private void HandleClient(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            MemoryStream received = new MemoryStream();
            stream.CopyTo(received);
            received.Position = 0;

            XmlSerializer serializer = new XmlSerializer(typeof(SerializableHashtable));
            SerializableHashtable message = (SerializableHashtable)serializer.Deserialize(received);

            MessageReceivedArgs args = new MessageReceivedArgs();
            args.Command = Convert.ToString(message["Command"]);
            args.Body = Convert.ToString(message["Body"]);
            args.RemoteNode = new Node((IPEndPoint)client.Client.RemoteEndPoint);

            EventHandler<MessageReceivedArgs> handler = null;
            if (args.Command == FreezeWindowCommand)
                handler = FreezeWindowReceived;
            else if (args.Command == UnfreezeWindowCommand)
                handler = UnfreezeWindowReceived;
            else if (args.Command == CloseSessionCommand)
                handler = CloseSessionReceived;
            if (handler != null)
                handler(this, args);

            SerializableHashtable state = new SerializableHashtable();
            state.Add("IsSessionFreezed", IsSessionFreezed);
            state.Add("SessionFreezedMessage", SessionFreezedMessage);
            serializer.Serialize(stream, state);
        }
    }
}
