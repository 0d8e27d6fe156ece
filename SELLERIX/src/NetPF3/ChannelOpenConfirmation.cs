using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_CHANNEL_OPEN_CONFIRMATION (RFC 4254, section 5.1): the server's number for the
    /// channel, its initial window and the largest packet it accepts.
    /// </summary>
    internal class ChannelOpenConfirmation : Packet
    {
        // Data members:
        private uint _recipientChannel;
        private uint _senderChannel;
        private uint _initialWindowSize;
        private uint _maximumPacketSize;

        public uint RecipientChannel
        {
            get { return this._recipientChannel; }
        }

        public uint SenderChannel
        {
            get { return this._senderChannel; }
        }

        public uint InitialWindowSize
        {
            get { return this._initialWindowSize; }
        }

        public uint MaximumPacketSize
        {
            get { return this._maximumPacketSize; }
        }

        public ChannelOpenConfirmation(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != (byte)PacketType.SSH_MSG_CHANNEL_OPEN_CONFIRMATION)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._recipientChannel = parser.ReadUInt32();
            this._senderChannel = parser.ReadUInt32();
            this._initialWindowSize = parser.ReadUInt32();
            this._maximumPacketSize = parser.ReadUInt32();
        }
    }
}
