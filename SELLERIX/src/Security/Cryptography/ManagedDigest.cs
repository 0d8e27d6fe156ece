using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// The managed algorithm classes are not FIPS-validated: unless created with allowNonFips,
	/// they refuse to run when FIPS-only algorithms are required (as the framework's managed
	/// classes do).
	/// </summary>
	internal static class ManagedAlgorithm
	{
		public static void CheckFips(bool allowNonFips)
		{
			if (!allowNonFips && SecuritySettings.FipsAlgorithmsOnly)
				throw new InvalidOperationException("This implementation is not part of the FIPS validated cryptographic algorithms.");
		}
	}

	/// <summary>
	/// A HashAlgorithm over a BouncyCastle digest.
	/// </summary>
	internal abstract class ManagedDigest : HashAlgorithm
	{
		private readonly IDigest _digest;

		protected ManagedDigest(IDigest digest, bool allowNonFips)
		{
			ManagedAlgorithm.CheckFips(allowNonFips);
			_digest = digest;
			HashSizeValue = digest.GetDigestSize() * 8;
		}

		public override void Initialize()
		{
			_digest.Reset();
		}

		protected override void HashCore(byte[] array, int ibStart, int cbSize)
		{
			_digest.BlockUpdate(array, ibStart, cbSize);
		}

		protected override byte[] HashFinal()
		{
			byte[] hash = new byte[_digest.GetDigestSize()];
			_digest.DoFinal(hash, 0);
			return hash;
		}
	}

	/// <summary>
	/// MD4 (RFC 1320).
	/// </summary>
	internal sealed class MD4Managed : ManagedDigest
	{
		public MD4Managed(bool allowNonFips)
			: base(new MD4Digest(), allowNonFips)
		{
		}
	}

	/// <summary>
	/// MD5 (RFC 1321), for FIPS-only mode where the framework's MD5 refuses to run.
	/// </summary>
	internal sealed class MD5Managed : ManagedDigest
	{
		public MD5Managed(bool allowNonFips)
			: base(new MD5Digest(), allowNonFips)
		{
		}
	}
}
