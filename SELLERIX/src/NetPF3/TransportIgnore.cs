using System;
using System.Text;
using System.Globalization;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Ignore packet.
	/// </summary>
	/// <remarks>
	/// This class implements packet used in SSH transport layer. For more information see
	/// draft-ietf-secsh-transport-18.txt, section 11.2.
	/// </remarks>
	internal class TransportIgnore : Packet
	{
		#region Private fields

		/// <summary>
		/// Packet data.
		/// </summary>
		private byte[] _data;

		#endregion

		#region Static fields

		/// <summary>
		/// Empty ignore packet.
		/// </summary>
		public static readonly TransportIgnore Empty = new TransportIgnore(new byte[0]);

		#endregion

		#region Writing

		/// <summary>
		/// Writes the packet.
		/// </summary>
		/// <param name="output">Stream where packet's data are written.</param>
		public override void Write(EnhancedMemoryStream output)
		{
			Write(output, (byte)PacketType.Ignore);
			// With data, the bytes are written by the Write(output, byte[], bool) overload.
			// Without data, a zero uint is written, presumably as the length of an empty string
			// field.
			if (_data != null) Write(output, _data, false);
			else Write(output, (uint)0);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates instance of this packet.
		/// </summary>
		/// <param name="data">Data to be ignored. Specify null to send no data.</param>
		public TransportIgnore(byte[] data)
		{
			// Null is allowed and makes Write emit an empty payload. The array is stored as given.
			_data = data;
		}

		/// <summary>
		/// Initializes instance from raw packet data.
		/// </summary>
		/// <param name="buffer">Buffer containing packet data.</param>
		/// <param name="offset">Position where packet data begins.</param>
		/// <param name="count">Number of bytes in buffer that belong to this packet.</param>
		/// <param name="encoding">Encoding used in string fields.</param>
		public TransportIgnore(byte[] buffer, int offset, int count, Encoding encoding)
		{
			PacketParser parser = new PacketParser(buffer, offset, count, encoding);
			// The first byte must be the Ignore type; otherwise parsing fails with a protocol
			// error.
			byte packetID = parser.ReadByte();
			if (packetID != (byte)PacketType.Ignore)
			{
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, SshStrings.UnexpectedPacket, packetID));
			}
			_data = parser.ReadBytes();
		}

		#endregion
	}
}
