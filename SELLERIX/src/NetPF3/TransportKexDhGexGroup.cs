/*
 * Parses the server's group-exchange reply carrying the prime and generator for the Diffie-Hellman
 * exchange and exposes them as raw byte arrays through GetP and GetG.
 */
using System.Globalization;
using SELLERIX.Helpers;
using SELLERIX.Utility;
using System.Text;
namespace SELLERIX.NetPF3
{
	//RFC 4419
	//http://tools.ietf.org/html/rfc4419
	internal class TransportKexDhGexGroup : Packet
	{
		readonly byte[] _p;
		readonly byte[] _g;

		public byte[] GetP()
		{
			return _p;
		}

		public byte[] GetG()
		{
			return _g;
		}

		public TransportKexDhGexGroup(byte[] buffer, int offset, int count, Encoding encoding)
		{
			var parser = new PacketParser(buffer, offset, count, encoding);
			byte packetType = parser.ReadByte(); // Should be SSH_MSG_KEX_DH_GEX_GROUP
			// Any other leading type byte aborts parsing with a protocol-error exception, so
			// neither field is ever set from a wrong packet.
			if (packetType != (byte)PacketType.SSH_MSG_KEX_DH_GEX_GROUP)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, "Unexpected packet {0}.", packetType));
			_p = parser.ReadBytes();
			_g = parser.ReadBytes();
		}
	}
}
