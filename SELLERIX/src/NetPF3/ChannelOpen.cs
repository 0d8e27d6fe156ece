namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_CHANNEL_OPEN (RFC 4254, section 5.1): channel type, our channel number, the
    /// window we grant and the largest packet we accept, then the type's own fields (for
    /// "direct-tcpip": host and port to connect to, originator address and port).
    /// </summary>
    internal class ChannelOpen : Packet
    {
        public const string Session = "session";
        public const string DirectTcpIp = "direct-tcpip";

        // Data members:
        private string _channelType;
        private uint _senderChannel;
        private uint _initialWindowSize;
        private uint _maximumPacketSize;
        private object[] _fields;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, (byte)PacketType.SSH_MSG_CHANNEL_OPEN);
            Packet.Write(output, this._channelType);
            Packet.Write(output, this._senderChannel);
            Packet.Write(output, this._initialWindowSize);
            Packet.Write(output, this._maximumPacketSize);
            Packet.Write(output, this._fields);
        }

        public ChannelOpen(string channelType, uint senderChannel, uint initialWindowSize, uint maximumPacketSize, params object[] fields)
        {
            this._channelType = channelType;
            this._senderChannel = senderChannel;
            this._initialWindowSize = initialWindowSize;
            this._maximumPacketSize = maximumPacketSize;
            this._fields = fields;
        }
    }
}
