/*
 * Carries a window adjustment for a channel: the recipient channel number and the count of bytes
 * to add. It is built either from those two values for sending or parsed from a received buffer,
 * and Write and the parser use the same order: the type byte, then the two 32-bit fields.
 */
namespace SELLERIX.NetPF3
{
    internal class ChannelWindowAdjust : Packet
    {
        // Data members:
        private uint _recipientChannel;
        private uint _bytesToAdd;

        public uint RecipientChannel
        {
            get { return this._recipientChannel; }
        }

        public uint BytesToAdd
        {
            get { return this._bytesToAdd; }
        }

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_CHANNEL_WINDOW_ADJUST);
            Packet.Write(output, this._recipientChannel);
            Packet.Write(output, this._bytesToAdd);
        }

        public ChannelWindowAdjust(uint recipientChannel, uint bytesToAdd)
        {
            this._recipientChannel = recipientChannel;
            this._bytesToAdd = bytesToAdd;
        }

        public ChannelWindowAdjust(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);

            byte packetType = parser.ReadByte();
            // A buffer that does not start with the window adjust type raises a protocol-error
            // exception, so neither field is read from a mismatched message.
            if (packetType != DefaultPacket.SSH_MSG_CHANNEL_WINDOW_ADJUST)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packetType));

            this._recipientChannel = parser.ReadUInt32();
            this._bytesToAdd = parser.ReadUInt32();
        }
    }
}
