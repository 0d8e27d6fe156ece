/*
 * Parses the group-exchange reply by reusing the plain reply parser with a different expected type
 * byte.
 */
using System.Text;
namespace SELLERIX.NetPF3
{
	//RFC 4419
	//http://tools.ietf.org/html/rfc4419
	internal class TransportKexDhGexReply : TransportKexDhReply
	{
		public TransportKexDhGexReply(byte[] buffer, int offset, int count, Encoding encoding)
			: base(buffer, offset, count, PacketType.SSH_MSG_KEX_DH_GEX_REPLY, encoding)
		{
		}
	}
}
