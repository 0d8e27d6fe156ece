/*
 * Serializes a group-size request as the type byte followed by min, preferred size and max as
 * uint32 values.
 */
using SELLERIX.Utility;
using SELLERIX.Helpers;
namespace SELLERIX.NetPF3
{
	//RFC 4419
	//http://tools.ietf.org/html/rfc4419
	internal class TransportKexDhGexRequest : Packet
	{
		readonly int _min;
		readonly int _size;
		readonly int _max;

		public override void Write(EnhancedMemoryStream output)
		{
			Write(output, (byte)PacketType.SSH_MSG_KEX_DH_GEX_REQUEST);
			// The ints are cast to uint with no range check, so a negative value would go out as a
			// large unsigned number.
			Write(output, (uint)_min);
			Write(output, (uint)_size);
			Write(output, (uint)_max);
		}

		public TransportKexDhGexRequest(int min, int size, int max)
		{
			_min = min;
			_size = size;
			_max = max;
		}
	}
}
