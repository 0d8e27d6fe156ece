/*
 * Abstract base for one direction's record transform, with a shared Null instance that passes data
 * through unchanged, reports itself as a stream cipher and exposes no cipher object.
 */
namespace SELLERIX.NetPF3
{
	using System.Security.Cryptography;
	using SELLERIX.Security.Cryptography;
	using SELLERIX.Helpers;
	
	internal abstract class SshConnectionState
	{
		static public readonly SshConnectionState Null = new ConnectionStateNull();
		
		/// <summary>
		/// Subclasses work in place on data and return the new byte count.
		/// </summary>
		public abstract int Transform(byte[] data, int count);
		
		public abstract bool IsStreamCipher { get; }
		
		public abstract ICryptoTransform Cipher { get; }
		
		/// <summary>
		/// Does nothing by default; subclasses dispose their cipher and MAC here.
		/// </summary>
		public virtual void Clear() { }
		
		
		protected SshConnectionState() { }
		
		class ConnectionStateNull : SshConnectionState
		{
			public override int Transform(byte[] data, int count)
			{
				return count;
			}
			
			public override bool IsStreamCipher
			{
				get { return true; }
			}
			
			public override ICryptoTransform Cipher
			{
				get { return null; }
			}
		}
	}
}
