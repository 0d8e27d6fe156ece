using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_CHANNEL_EXTENDED_DATA (RFC 4254, section 5.2): data of a second stream, type code
    /// 1 being stderr.
    /// </summary>
    internal class ChannelExtendedData : Packet
    {
        // Data members:
        private uint _recipientChannel;
        private byte[] _data;

        public uint RecipientChannel
        {
            get { return this._recipientChannel; }
        }

        public byte[] Data
        {
            get { return this._data; }
        }

        public ChannelExtendedData(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != (byte)PacketType.SSH_MSG_CHANNEL_EXTENDED_DATA)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._recipientChannel = parser.ReadUInt32();
            parser.ReadUInt32(); // data type code, 1 = stderr
            this._data = parser.ReadBytes();
        }
    }
}
