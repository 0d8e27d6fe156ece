using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// SSH_MSG_CHANNEL_REQUEST (RFC 4254, section 5.4): request type, want-reply flag, then the
    /// type's fields, e.g. "pty-req" (terminal, columns, rows, width and height in pixels,
    /// modes), "shell" (none), "exec" (command), "window-change" (columns, rows, pixels).
    /// Received requests (exit-status, keepalive) are parsed up to the want-reply flag.
    /// </summary>
    internal class ChannelRequest : Packet
    {
        public const string PtyRequest = "pty-req";
        public const string Shell = "shell";
        public const string Exec = "exec";
        public const string WindowChange = "window-change";

        // Data members:
        private uint _recipientChannel;
        private string _requestType;
        private bool _wantReply;
        private object[] _fields;

        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, (byte)PacketType.SSH_MSG_CHANNEL_REQUEST);
            Packet.Write(output, this._recipientChannel);
            Packet.Write(output, this._requestType);
            Packet.Write(output, this._wantReply);
            Packet.Write(output, this._fields);
        }

        public uint RecipientChannel
        {
            get { return this._recipientChannel; }
        }

        public bool WantReply
        {
            get { return this._wantReply; }
        }

        public ChannelRequest(uint recipientChannel, string requestType, bool wantReply, params object[] fields)
        {
            this._recipientChannel = recipientChannel;
            this._requestType = requestType;
            this._wantReply = wantReply;
            this._fields = fields;
        }

        public ChannelRequest(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != (byte)PacketType.SSH_MSG_CHANNEL_REQUEST)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._recipientChannel = parser.ReadUInt32();
            this._requestType = parser.ReadString();
            this._wantReply = parser.ReadBoolean();
        }
    }
}
