using System;
using System.Text;
using System.Globalization;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Message not implemented packet.
	/// </summary>
	/// <remarks>
	/// This class implements packet used in SSH transport layer. For more information see
	/// draft-ietf-secsh-transport-18.txt, section 11.4.
	/// </remarks>
	internal class TransportUnimplemented : Packet
	{
		#region Private fields

		/// <summary>
		/// Packet sequence number.
		/// </summary>
		private uint _sequenceNumber;

		#endregion

		#region Writing

		/// <summary>
		/// Writes the packet.
		/// </summary>
		/// <param name="output">Stream where packet's data are written.</param>
		public override void Write(EnhancedMemoryStream output)
		{
			// The type byte is PacketType.Unknown, and the parser below expects that same value.
			// The body is the sequence number of the packet this one answers.
			Write(output, (byte)PacketType.Unknown);
			Write(output, _sequenceNumber);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates instance of this packet.
		/// </summary>
		/// <param name="sequenceNumber">Sequence number of the unimplemented packet.</param>
		public TransportUnimplemented(uint sequenceNumber)
		{
			// Callers pass the sequence number of the received packet being rejected.
			_sequenceNumber = sequenceNumber;
		}

		/// <summary>
		/// Initializes instance from raw packet data.
		/// </summary>
		/// <param name="buffer">Buffer containing packet data.</param>
		/// <param name="offset">Position where packet data begins.</param>
		/// <param name="count">Number of bytes in buffer that belong to this packet.</param>
		/// <param name="encoding">Encoding used in string fields.</param>
		public TransportUnimplemented(byte[] buffer, int offset, int count, Encoding encoding)
		{
			PacketParser parser = new PacketParser(buffer, offset, count, encoding);
			byte packetID = parser.ReadByte();
			// The first byte must equal PacketType.Unknown; otherwise parsing fails with a
			// protocol error.
			if (packetID != (byte)PacketType.Unknown)
			{
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, SshStrings.UnexpectedPacket, packetID));
			}
			_sequenceNumber = parser.ReadUInt32();
		}

		#endregion
	}
}
