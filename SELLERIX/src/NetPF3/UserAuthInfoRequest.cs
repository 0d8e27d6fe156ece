using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_USERAUTH_INFO_REQUEST (RFC 4256, section 3.2): the prompts of one
    /// keyboard-interactive round, each with its echo flag. It shares its number (60) with the
    /// other method-specific requests, so it is only parsed while keyboard-interactive runs.
    /// </summary>
    internal class UserAuthInfoRequest : Packet
    {
        // Data members:
        private string _name;
        private string _instruction;
        private string[] _prompts;
        private bool[] _echos;

        public string Name
        {
            get { return this._name; }
        }

        public string Instruction
        {
            get { return this._instruction; }
        }

        public string[] Prompts
        {
            get { return this._prompts; }
        }

        public bool[] Echos
        {
            get { return this._echos; }
        }

        public UserAuthInfoRequest(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != (byte)PacketType.SSH_MSG_USERAUTH_INFO_REQUEST)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._name = parser.ReadString();
            this._instruction = parser.ReadString();
            parser.ReadString(); // language tag
            uint prompts = parser.ReadUInt32();
            if (prompts > 256)
                throw new SecureShellException(SshDisconnectReason.ProtocolError, "Received invalid packet.");
            this._prompts = new string[prompts];
            this._echos = new bool[prompts];
            for (int i = 0; i < prompts; i++)
            {
                this._prompts[i] = parser.ReadString();
                this._echos[i] = parser.ReadBoolean();
            }
        }
    }
}
