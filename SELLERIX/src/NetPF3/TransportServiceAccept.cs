using System;
using System.Text;
using System.Globalization;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Service accept packet.
	/// </summary>
	/// <remarks>
	/// This class implements packet used in SSH transport layer. For more information see
	/// draft-ietf-secsh-transport-18.txt, section 10.1.
	/// </remarks>
	internal class TransportServiceAccept : Packet
	{
		#region Private fields

		/// <summary>
		/// Service name.
		/// </summary>
		private string _name;

		#endregion

		#region Writing

		/// <summary>
		/// Writes the packet.
		/// </summary>
		/// <param name="output">Stream where packet's data are written.</param>
		public override void Write(EnhancedMemoryStream output)
		{
			// The packet consists of the type byte followed by the service name string.
			Write(output, (byte)PacketType.ServiceAccept);
			Write(output, _name);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates instance of this packet.
		/// </summary>
		/// <param name="name">Name of the accepted service.</param>
		public TransportServiceAccept(string name)
		{
			// The name is stored as given and written out unchanged by Write.
			_name = name;
		}

		/// <summary>
		/// Initializes instance from raw packet data.
		/// </summary>
		/// <param name="buffer">Buffer containing packet data.</param>
		/// <param name="offset">Position where packet data begins.</param>
		/// <param name="count">Number of bytes in buffer that belong to this packet.</param>
		/// <param name="encoding">Encoding used in string fields.</param>
		public TransportServiceAccept(byte[] buffer, int offset, int count, Encoding encoding)
		{
			PacketParser parser = new PacketParser(buffer, offset, count, encoding);
			// The first byte must be the ServiceAccept type; otherwise parsing fails with a
			// protocol error.
			byte packetID = parser.ReadByte();
			if (packetID != (byte)PacketType.ServiceAccept)
			{
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, SshStrings.UnexpectedPacket, packetID));
			}
			_name = parser.ReadString();
		}

		#endregion
	}
}
