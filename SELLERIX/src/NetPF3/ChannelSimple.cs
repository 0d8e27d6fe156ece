namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Encapsulates the encoding of a simple packet. This class
    /// is general-purpose enough to pertain to packet types
    /// SSH_MSG_CHANNEL_EOF, SSH_MSG_CHANNEL_CLOSE, SSH_MSG_CHANNEL_SUCCESS,
    /// SSH_MSG_CHANNEL_FAILURE and SSH_MSG_CHANNEL_DATA.
    /// </summary>
    internal class ChannelSimple : Packet
    {
        // Data members:
        private PacketType _packet;
        private uint _recipientChannel;

        public override void Write(EnhancedMemoryStream output)
        {
            // The enum value is written as the type byte, followed only by the recipient channel,
            // with no payload.
            Packet.Write(output, (byte)this._packet);
            Packet.Write(output, this._recipientChannel);
        }

        /// <summary>
        /// Only the listed channel types are accepted; any other throws NotSupportedException
        /// before fields are set.
        /// </summary>
        public ChannelSimple(PacketType packet, uint recipientChannel)
        {
            switch (packet)
            {
                case PacketType.SSH_MSG_CHANNEL_DATA:
                case PacketType.SSH_MSG_CHANNEL_EOF:
                case PacketType.SSH_MSG_CHANNEL_CLOSE:
                case PacketType.SSH_MSG_CHANNEL_SUCCESS:
                case PacketType.SSH_MSG_CHANNEL_FAILURE:
                    break;
                default:
                    throw new System.NotSupportedException();
            }
            this._packet = packet;
            this._recipientChannel = recipientChannel;
        }
    }
}
