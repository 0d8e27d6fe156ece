/*
 * Parses an authentication failure reply, for reading only: after checking the type byte it reads
 * the list of method names that may continue and the partial-success flag, and exposes both
 * through the two properties.
 */
using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Client side.
    /// </summary>
    internal class UserAuthFailure : Packet
    {
        // Data members:
        private string[] _list;
        private bool _partialSuccess;

        // Computed properties:
        public string[] Authentications
        {
            get { return this._list; }
        }
        public bool PartialSuccess
        {
            get { return this._partialSuccess; }
        }

        public UserAuthFailure(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != DefaultPacket.SSH_MSG_USERAUTH_FAILURE)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            // The name list is read before the partial-success flag, matching the order of the
            // fields in the message.
            this._list = parser.ReadNameList();
            this._partialSuccess = parser.ReadBoolean();
        }
    }
}
