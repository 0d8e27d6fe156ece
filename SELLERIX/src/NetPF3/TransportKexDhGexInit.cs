/*
 * Sends the client's public value e in a group-exchange init packet, reusing the base class
 * storage for E.
 */
using SELLERIX.Utility;
namespace SELLERIX.NetPF3
{
	//RFC 4419
	//http://tools.ietf.org/html/rfc4419
	internal class TransportKexDhGexInit : TransportKexDhInit
	{
		public override void Write(EnhancedMemoryStream output)
		{
			// Only the type byte differs from the base Write; the E bytes are emitted the same
			// way.
			Write(output, (byte)PacketType.SSH_MSG_KEX_DH_GEX_INIT);
			byte[] E = GetE();
			Write(output, E, false);
		}

		public TransportKexDhGexInit(byte[] E)
			: base(E)
		{
		}
	}
}
