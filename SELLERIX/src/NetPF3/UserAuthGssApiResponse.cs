/*
 * Parses the GSSAPI response sent during authentication: after the type check it reads one byte
 * string and hands it to ObjectIdentifier.Parse to obtain the selected mechanism.
 */
using System.Globalization;
using SELLERIX.Security.Cryptography;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Client side.
    /// </summary>
    internal class UserAuthGssApiResponse : Packet
    {
        // Data members:
        private ObjectIdentifier _mechanism;

        // Computed properties:
        public ObjectIdentifier Mechanism
        {
            get { return this._mechanism; }
        }

        public UserAuthGssApiResponse(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);

            byte packet = parser.ReadByte();
            if (packet != DefaultPacket.SSH_MSG_USERAUTH_GSSAPI_RESPONSE)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            byte[] mechanism = parser.ReadBytes();
            // If decoding the identifier throws, the exception leaves this constructor, so no
            // instance is created with an unset mechanism.
            this._mechanism = ObjectIdentifier.Parse(mechanism);
        }
    }
}
