/*
 * Serializes a channel data message from a caller's byte range: the constructor keeps the array,
 * offset and count, and Write emits the type, the recipient channel, then that slice.
 */
namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Encapsulates the encoding of a SSH_MSG_CHANNEL_DATA packet.
    /// </summary>
    internal class ChannelData : Packet
    {
        // Data members:
        private uint _recipientChannel;
        private byte[] _buffer;
        private int _offset;
        private int _count;

        /// <summary>
        /// Serializes a SSH_MSG_CHANNEL_DATA packet.
        /// </summary>
        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_CHANNEL_DATA);
            Packet.Write(output, this._recipientChannel);
            Packet.Write(output, this._buffer, this._offset, this._count, false);
        }

        public ChannelData(uint recipientChannel, byte[] buffer, int offset, int count)
        {
            this._recipientChannel = recipientChannel;
            // The array is stored by reference, not copied, so changes made to it before Write are
            // what gets sent.
            this._buffer = buffer;
            this._offset = offset;
            this._count = count;
        }
    }
}
