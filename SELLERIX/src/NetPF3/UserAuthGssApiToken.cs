using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Sent and received in both directions, so it has a serializing and a parsing constructor that
    /// share one field.
    /// </summary>
    internal class UserAuthGssApiToken : Packet
    {
        // Data members:
        private byte[] _message;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_USERAUTH_GSSAPI_TOKEN);
            Packet.Write(output, this._message, false);
        }

        // Computed properties:
        public byte[] Message
        {
            get { return this._message; }
        }

        /// <summary>
        /// Serializes a UserAuthGssApiToken packet.
        /// </summary>
        /// <param name="message">Message to be included in packet.</param>
        public UserAuthGssApiToken(byte[] message)
        {
            // The array is stored, not copied; edits to it before Write change what is sent.
            this._message = message;
        }

        /// <summary>
        /// Deserializes a UserAuthGssApiToken packet.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <param name="offset">Start of data within the specified buffer.</param>
        /// <param name="count">Amount of data within the specified buffer.</param>
        /// <param name="encoding">Text encoding.</param>
        public UserAuthGssApiToken(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            // A different type byte raises a protocol error before any token bytes are read.
            byte packet = parser.ReadByte();
            if (packet != DefaultPacket.SSH_MSG_USERAUTH_GSSAPI_TOKEN)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._message = parser.ReadBytes();
        }
    }
}
