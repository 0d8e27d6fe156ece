/*
 * Represents a channel open failure message in both directions: one constructor takes the channel,
 * reason code and description for sending, and the other parses a received buffer. Write and the
 * parsing constructor handle the same fields in the same order: message type, recipient channel,
 * reason code, description and language. A packet written here can therefore be read back by the
 * parser.
 */
using System.Globalization;

namespace SELLERIX.NetPF3
{
    internal class ChannelOpenFailure : Packet
    {
        // Data members:
        private uint _recipientChannel;
        private uint _reasonCode;
        private string _description;
        private string _language;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_CHANNEL_OPEN_FAILURE);
            Packet.Write(output, this._recipientChannel);
            Packet.Write(output, this._reasonCode);
            Packet.Write(output, this._description);
            Packet.Write(output, this._language);
        }

        public uint RecipientChannel
        {
            get { return this._recipientChannel; }
        }

        public uint ReasonCode
        {
            get { return this._reasonCode; }
        }

        public string Description
        {
            get { return this._description; }
        }

        public ChannelOpenFailure(uint recipientChannel, uint reasonCode, string description)
        {
            this._recipientChannel = recipientChannel;
            this._reasonCode = reasonCode;
            this._description = description;
            // Outgoing failures always carry an empty language tag, and Write still emits it as a
            // field.
            this._language = "";
        }

        public ChannelOpenFailure(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);

            byte packetType = parser.ReadByte();
            // The first byte must be the open failure type; any other value aborts with a
            // protocol-error exception naming the byte received, before any field is read.
            if (packetType != DefaultPacket.SSH_MSG_CHANNEL_OPEN_FAILURE)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packetType));

            this._recipientChannel = parser.ReadUInt32();
            this._reasonCode = parser.ReadUInt32();
            this._description = parser.ReadString();
            this._language = parser.ReadString();
        }
    }
}
