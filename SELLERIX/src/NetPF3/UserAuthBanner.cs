using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_USERAUTH_BANNER (RFC 4252, section 5.4): text the server shows before
    /// authentication completes.
    /// </summary>
    internal class UserAuthBanner : Packet
    {
        // Data members:
        private string _message;

        public string Message
        {
            get { return this._message; }
        }

        public UserAuthBanner(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != (byte)PacketType.SSH_MSG_USERAUTH_BANNER)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._message = parser.ReadString();
            parser.ReadString(); // language tag
        }
    }
}
