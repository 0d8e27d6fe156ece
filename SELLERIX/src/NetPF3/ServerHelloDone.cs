/*
 * ServerHelloDone has no body, so its length is only the 4 header bytes, and the parsing
 * constructor reads nothing from the buffer.
 */
namespace SELLERIX.NetPF3
{
#region Using Directives
	using System;
#endregion

	internal class ServerHelloDone : Handshake
	{
#region IHandshakeMessage Members
		public override int Length
		{
			get
			{
				return 4;
			}
		}
		public override void CopyTo(byte[] array, int index)
		{
			base.CopyTo(array, index);
		}
#endregion

#region Constructors
		public ServerHelloDone(byte[] buffer, int offset, int length)
			: base(HandshakeType.ServerHelloDone)
		{}
        public ServerHelloDone() : base(HandshakeType.ServerHelloDone) { }
#endregion
	}
}
