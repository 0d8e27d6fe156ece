/*
 * Models a global request that carries a request name and a want-reply flag. The argument
 * constructor builds an outgoing request and accepts only the two TCP forwarding names, storing an
 * address string and a port. Write then emits the type, name, flag and those arguments. The
 * parsing constructor reads only the name and the flag, so Arguments remains null on parsed
 * instances.
 */
using System.Globalization;

namespace SELLERIX.NetPF3
{
    internal class ConnectGlobalRequest : Packet
    {
        // Data members:
        private string _name;
        private bool _wantReply;
        private object[] _arguments;

        // Computed properties:
        public object[] Arguments
        {
            get { return this._arguments; }
        }

        /// <summary>
        /// Serializes a global request packet.
        /// </summary>
        /// <param name="output">Output stream.</param>
        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_GLOBAL_REQUEST);
            Packet.Write(output, this._name);
            Packet.Write(output, this._wantReply);
            Packet.Write(output, this._arguments);
        }

        public bool WantReply
        {
            get { return this._wantReply; }
        }

        /// <summary>
        /// Deserializes a general-purpose global request.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        /// <param name="offset">Start of data in buffer.</param>
        /// <param name="count">Count of data in buffer.</param>
        /// <param name="encoding">Contains info about how text is encoded.</param>
        public ConnectGlobalRequest(byte[] buffer, int offset, int count, System.Text.Encoding encoding)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);

            byte packet = parser.ReadByte();
            if (packet != DefaultPacket.SSH_MSG_GLOBAL_REQUEST)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            this._name = parser.ReadString();
            this._wantReply = parser.ReadBoolean();
        }

        /// <summary>
        /// arguments[0] must be a string and arguments[1] a boxed int; the unboxing cast throws
        /// InvalidCastException for a boxed uint or long, and fewer than two arguments throws
        /// IndexOutOfRangeException.
        /// </summary>
        public ConnectGlobalRequest(string requestName, bool wantReply, params object[] arguments)
        {
            this._name = requestName;
            this._wantReply = wantReply;

            switch (requestName)
            {
                case TcpIpForward:
                case CancelTcpIpForward:
                    this._arguments = new object[2];
                    this._arguments[0] = (string)arguments[0];
                    // The int is reinterpreted as unsigned, so 22 stays 22 while -1 becomes
                    // 4294967295.
                    this._arguments[1] = (uint)(int)arguments[1];
                    break;
                // Any other request name, including null, raises NotSupportedException.
                default:
                    throw new System.NotSupportedException();
            }
        }

        public const string TcpIpForward = "tcpip-forward";
        public const string CancelTcpIpForward = "cancel-tcpip-forward";
    }
}
