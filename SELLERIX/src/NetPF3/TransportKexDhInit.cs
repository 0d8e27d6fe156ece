/*
 * Holds the client's public value E and writes it after the plain init type byte; subclasses read
 * it through GetE.
 */
using SELLERIX.Utility;
namespace SELLERIX.NetPF3
{
	internal class TransportKexDhInit : Packet
	{
		private readonly byte[] _E;

		public override void Write(EnhancedMemoryStream output)
		{
			Write(output, (byte)PacketType.SSH_MSG_KEXDH_INIT);
			Write(output, _E, false);
		}

		protected byte[] GetE()
		{
			return _E;
		}

		public TransportKexDhInit(byte[] E)
		{
			_E = E;
		}
	}
}
