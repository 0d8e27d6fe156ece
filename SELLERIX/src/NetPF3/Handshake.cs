namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A TLS handshake message (RFC 2246, 7.4): a 4-byte header (type, 24-bit body length)
	/// followed by the body. Length counts the header; a subclass adds its body to Length and
	/// writes it after the header in CopyTo.
	/// </summary>
	internal abstract class Handshake
	{
		private readonly HandshakeType _type;

		protected Handshake(HandshakeType type)
		{
			_type = type;
		}

		public virtual int Length
		{
			get { return 4; }
		}

		public virtual void CopyTo(byte[] array, int index)
		{
			int length = Length - 4;
			array[index] = (byte)_type;
			array[index + 1] = (byte)(length >> 16);
			array[index + 2] = (byte)(length >> 8);
			array[index + 3] = (byte)length;
		}
	}
}
