/*
 * Represents a request success message whose body depends on which request it answers. Write emits
 * the type byte followed by the stored arguments. The parsing constructor checks the type and then
 * lets the caller's GlobalRequestKind decide whether a 32-bit port value follows.
 */
using System.Globalization;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Serializes request success packets.
    /// </summary>
    internal class ConnectRequestSuccess : Packet
    {
        // Data members:
        private object[] _arguments;

        // Computed properties:
        public object[] Arguments
        {
            get { return this._arguments; }
        }

        /// <summary>
        /// Serializes a request success packet.
        /// </summary>
        public override void Write(EnhancedMemoryStream output)
        {
            Packet.Write(output, DefaultPacket.SSH_MSG_REQUEST_SUCCESS);
            Packet.Write(output, this._arguments);
        }

        public ConnectRequestSuccess(byte[] buffer, int offset, int count,
            System.Text.Encoding encoding, GlobalRequestKind kind)
        {
            PacketParser parser = new PacketParser(buffer, offset, count, encoding);
            byte packet = parser.ReadByte();
            if (packet != DefaultPacket.SSH_MSG_REQUEST_SUCCESS)
                throw new SecureShellException(SshDisconnectReason.ProtocolError,
                    string.Format(CultureInfo.InvariantCulture,
                    "Unexpected packet {0}.", packet));

            // The message itself does not say whether a port is present, so the caller must pass
            // the kind of the pending request. TcpForwardWithPort yields one uint element, General
            // and TcpForwardWithoutPort yield an empty array, and any other kind throws
            // NotSupportedException.
            switch (kind)
            {
                case GlobalRequestKind.General:
                case GlobalRequestKind.TcpForwardWithoutPort:
                    this._arguments = new object[0];
                    break;
                case GlobalRequestKind.TcpForwardWithPort:
                    this._arguments = new object[1];
                    this._arguments[0] = parser.ReadUInt32();
                    break;
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Instances from this constructor have a null Arguments array.
        /// </summary>
        public ConnectRequestSuccess() { }
    }
}
