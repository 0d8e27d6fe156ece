/*
 * Builds an outgoing reply to a set of interactive prompts: Write emits the type byte, the number
 * of responses as a 32-bit count, then each response string in order.
 */
namespace SELLERIX.NetPF3
{
    internal class UserAuthInfoResponse : Packet
    {
        // Data members:
        private string[] _responses;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_USERAUTH_INFO_RESPONSE);
            Packet.Write(output, (uint)this._responses.Length);
            for (int i = 0; i < this._responses.Length; i++)
                Packet.Write(output, this._responses[i]);
        }

        /// <summary>
        /// Calling with no arguments sends a count of zero and no strings.
        /// </summary>
        public UserAuthInfoResponse(params string[] responses)
        {
            this._responses = responses;
        }
    }
}
