/*
 * Parses a key-exchange reply into host key blob, server public value f and signature. The
 * protected constructor takes the expected type byte, which lets the group-exchange reply share
 * this parsing. GetRawSignature adjusts one signature layout before callers use it.
 */
using System.Globalization;
using System.Text;
using SELLERIX.Utility;
namespace SELLERIX.NetPF3
{
	internal class TransportKexDhReply : Packet
	{
		byte[] _key;
		byte[] _f;
		byte[] _signature;

		public byte[] GetF()
		{
			return _f;
		}

		/// <summary>
		/// When the signature is exactly 40 bytes and the key blob's leading name is ssh-dss, it
		/// returns a new blob with that name string followed by the signature bytes. Any other
		/// length or key name returns the stored array unchanged.
		/// </summary>
		public byte[] GetRawSignature()
		{
			if (_signature.Length == 40)
			{
				var parser = new PacketParser(_key, 0, _key.Length, EncodingTools.ASCII);
				string str = parser.ReadString();
				if (str == "ssh-dss")
				{
					//rfc 4253 robust packet format
					var stream = new EnhancedMemoryStream(EncodingTools.ASCII);
					Write(stream, str);
					Write(stream, _signature, false);
					return stream.ToArray();
				}
			}
			return _signature;
		}

		public byte[] GetKey()
		{
			return _key;
		}

		protected TransportKexDhReply(byte[] buffer, int offset, int count, PacketType expectedType, Encoding encoding)
		{
			var parser = new PacketParser(buffer, offset, count, encoding);
			byte packetType = parser.ReadByte(); // Should be SSH_MSG_KEXDH_REPLAY
			// The three fields are read in order key, f, signature, so a mismatched type must stop
			// before they are read.
			if (packetType != (byte)expectedType)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, "Unexpected packet {0}.", packetType));
			_key = parser.ReadBytes(); // key, can be either ssh-rsa, ssh-dss, etc
			_f = parser.ReadBytes(); // f
			_signature = parser.ReadBytes(); // Hash from host key
		}

		public TransportKexDhReply(byte[] buffer, int offset, int count, Encoding encoding)
			: this(buffer, offset, count, PacketType.SSH_MSG_KEXDH_REPLAY, encoding)
		{
		}
	}
}
