namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Only built for sending; Write emits the type byte followed by the stored message.
    /// </summary>
    internal class UserAuthGssApiMic : Packet
    {
        // Data members:
        private byte[] _message;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_USERAUTH_GSSAPI_MIC);
            Packet.Write(output, this._message, false);
        }

        // Computed properties:
        public byte[] Message
        {
            get { return this._message; }
        }

        /// <summary>
        /// Serializes a UserAuthGssApiMic packet.
        /// </summary>
        /// <param name="message">Message to be included in packet.</param>
        public UserAuthGssApiMic(byte[] message)
        {
            // Stored by reference, so later changes to the array alter the output.
            this._message = message;
        }
    }
}
