/*
 * Serializes the single-value group-size request, carrying only the preferred size as a uint32
 * after its type byte.
 */
using SELLERIX.Utility;
using SELLERIX.Helpers;
namespace SELLERIX.NetPF3
{
	//RFC 4419
	//http://tools.ietf.org/html/rfc4419
	internal class TransportKexDhGexRequestOld : Packet
	{
		readonly int _size;

		public override void Write(EnhancedMemoryStream output)
		{
			Write(output, (byte)PacketType.SSH_MSG_KEX_DH_GEX_REQUEST_OLD);
			// The cast is unchecked, so a negative size becomes a large unsigned value.
			Write(output, (uint)_size);
		}

		public TransportKexDhGexRequestOld(int size)
		{
			_size = size;
		}
	}
}
