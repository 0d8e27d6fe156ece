/*
 * Represents the one-byte new-keys packet. The parameterless constructor builds one for sending,
 * and the buffer constructor only checks that a received packet carries the new-keys type,
 * throwing a protocol error otherwise.
 */
using System;
using System.Globalization;
using System.Text;
namespace SELLERIX.NetPF3
{
	internal class TransportNewKeys : Packet
	{
		public override void Write(EnhancedMemoryStream output)
		{
			Write(output, (byte)PacketType.SSH_MSG_NEWKEYS); // Byte to indicate this is a new keys packet.
		}

		public TransportNewKeys()
		{
		}

		public TransportNewKeys(byte[] buffer, int offset, int count, Encoding encoding)
		{
			// Only the type byte is read; any bytes after it are ignored.
			var parser = new PacketParser(buffer, offset, count, encoding);
			byte packetType = parser.ReadByte(); // Should be SSH_MSG_NEWKEYS
			if (packetType != (byte)PacketType.SSH_MSG_NEWKEYS)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, "Unexpected packet {0}.", packetType));
		}
	}
}
