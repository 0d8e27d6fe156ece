using System;
using System.Text;
using System.Globalization;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Disconnect packet.
	/// </summary>
	/// <remarks>
	/// This class implements packet used in SSH transport layer. For more information see
	/// draft-ietf-secsh-transport-18.txt, section 11.1.
	/// </remarks>
	internal class TransportDisconnect : Packet
	{
		#region Private fields

		/// <summary>
		/// Disconnect reason.
		/// </summary>
		private uint _reason;

		/// <summary>
		/// Human readable error message.
		/// </summary>
		private string _description;

		/// <summary>
		/// Language of the error message.
		/// </summary>
		private string _language;

		#endregion

		#region Properties

		/// <summary>
		/// Disconnect reason.
		/// </summary>
		public SshDisconnectReason Reason
		{
			get
			{
				// Reason codes outside 1 to 15 map to Unknown instead of being cast to an
				// undefined enum value.
				if (_reason < 1 || _reason > 15) return SshDisconnectReason.Unknown;
				return (SshDisconnectReason)_reason;
			}
		}

		/// <summary>
		/// Human readable error message.
		/// </summary>
		public string Description
		{
			get { return _description; }
		}

		#endregion

		#region Writing

		/// <summary>
		/// Writes the packet.
		/// </summary>
		/// <param name="output">Stream where packet's data are written.</param>
		public override void Write(EnhancedMemoryStream output)
		{
			// Field order is fixed by the wire format: packet type, reason code, description, then
			// language tag.
			Write(output, (byte)PacketType.Disconnect);
			Write(output, _reason);
			Write(output, _description);
			Write(output, _language);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates instance of this packet.
		/// </summary>
		/// <param name="reason">Disconnect reason.</param>
		/// <param name="description">Human readable error message.</param>
		public TransportDisconnect(uint reason, string description)
		{
			_reason = reason;
			// Trailing full stops are removed from the description before it is sent. A null
			// description throws here.
			_description = description.TrimEnd('.');
			// An empty language tag is sent because no language is specified.
			_language = "";
		}

		/// <summary>
		/// Initializes instance from raw packet data.
		/// </summary>
		/// <param name="buffer">Buffer containing packet data.</param>
		/// <param name="offset">Position where packet data begins.</param>
		/// <param name="count">Number of bytes in buffer that belong to this packet.</param>
		/// <param name="encoding">Encoding used in string fields.</param>
		public TransportDisconnect(byte[] buffer, int offset, int count, Encoding encoding)
		{
			PacketParser parser = new PacketParser(buffer, offset, count, encoding);
			// Parsing fails with a protocol error if the first byte is not the Disconnect type.
			// The reason, description and language are read in the same order Write emits them.
			byte packetID = parser.ReadByte();
			if (packetID != (byte)PacketType.Disconnect)
			{
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, SshStrings.UnexpectedPacket, packetID));
			}
			_reason = parser.ReadUInt32();
			_description = parser.ReadString();
			_language = parser.ReadString();
		}

		#endregion
	}
}
