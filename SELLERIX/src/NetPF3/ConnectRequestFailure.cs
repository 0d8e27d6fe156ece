/*
 * Represents the request failure message, which has no body: Write emits only the type byte, and
 * the parsing constructor only checks that the first byte is that type, throwing a protocol-error
 * exception otherwise.
 */
using System.Globalization;

namespace SELLERIX.NetPF3
{
    internal class ConnectRequestFailure : Packet
    {
        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_REQUEST_FAILURE);
        }

        public ConnectRequestFailure(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != DefaultPacket.SSH_MSG_REQUEST_FAILURE)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));
        }

        /// <summary>
        /// Used for outgoing failures, where there are no fields to set.
        /// </summary>
        public ConnectRequestFailure() { }
    }
}
