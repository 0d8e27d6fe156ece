using System;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// Incremental hash or MAC. HashSize is in bits. GetHash completes the value of the data
	/// processed since the last Reset; Reset starts over.
	/// </summary>
	internal interface IHashTransform : IDisposable
	{
		int HashSize { get; }
		void Reset();
		void Process(byte[] array, int ibStart, int cbSize);
		byte[] GetHash();
	}
}
