// Stand-in for the SELLERIX.Packet capture library (not in this repository, not served on NuGet):
// the members MonitorPacket uses. It captures the IPv4 packets of one local interface through a
// raw socket with SIO_RCVALL, which Windows alone offers; elsewhere Start throws SocketException.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SELLERIX.Packet
{
    public enum Protocol
    {
        Icmp = 1, Tcp = 6, Udp = 17, Other = -1
    }

    public delegate void NewPacketEventHandler(PacketMonitor pm, Packet p);

    /// <summary>
    /// One captured IPv4 packet: its addresses, protocol, ports (TCP/UDP) and payload.
    /// </summary>
    public class Packet
    {
        public IPAddress SourceAddress;
        public IPAddress DestinationAddress;
        public int SourcePort;
        public int DestinationPort;
        public Protocol Protocol;
        public byte[] Data = new byte[0];

        public Packet(byte[] raw, int length)
        {
            int ipHeaderLength = (raw[0] & 0x0F) * 4;
            int totalLength = Math.Min(length, (raw[2] << 8) | raw[3]);
            Protocol = Enum.IsDefined(typeof(Protocol), (int)raw[9]) ? (Protocol)raw[9] : Protocol.Other;
            SourceAddress = new IPAddress(new byte[] { raw[12], raw[13], raw[14], raw[15] });
            DestinationAddress = new IPAddress(new byte[] { raw[16], raw[17], raw[18], raw[19] });
            int dataStart = ipHeaderLength;
            if (Protocol == Protocol.Tcp || Protocol == Protocol.Udp)
            {
                SourcePort = (raw[ipHeaderLength] << 8) | raw[ipHeaderLength + 1];
                DestinationPort = (raw[ipHeaderLength + 2] << 8) | raw[ipHeaderLength + 3];
                dataStart += Protocol == Protocol.Tcp ? ((raw[ipHeaderLength + 12] >> 4) * 4) : 8;
            }
            if (totalLength > dataStart)
            {
                Data = new byte[totalLength - dataStart];
                Array.Copy(raw, dataStart, Data, 0, Data.Length);
            }
        }

        /// <summary>
        /// The payload as text.
        /// </summary>
        public string ToStringTrue()
        {
            return Encoding.UTF8.GetString(Data);
        }
    }

    public class PacketMonitor
    {
        public event NewPacketEventHandler NewPacket;

        private readonly IPAddress _ip;
        private Socket _socket;
        private readonly byte[] _buffer = new byte[65535];

        public PacketMonitor(IPAddress ip)
        {
            _ip = ip;
        }

        public void Start()
        {
            if (_socket != null)
                return;
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.IP);
            _socket.Bind(new IPEndPoint(_ip, 0));
            _socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.HeaderIncluded, true);
            _socket.IOControl(IOControlCode.ReceiveAll, BitConverter.GetBytes(1), new byte[4]);
            _socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, OnReceive, null);
        }

        public void Stop()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
        }

        private void OnReceive(IAsyncResult ar)
        {
            Socket socket = _socket;
            if (socket == null)
                return;
            try
            {
                int received = socket.EndReceive(ar);
                if (received >= 20 && NewPacket != null)
                    NewPacket(this, new Packet(_buffer, received));
                socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, OnReceive, null);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }
    }
}
