using System;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// Symmetric algorithms by id.
	/// </summary>
	internal static class SymmetricKeyAlgorithm
	{
		/// <summary>
		/// True when CryptoHelper can create the algorithm under the present settings (FIPS-only
		/// mode, CSP availability).
		/// </summary>
		public static bool IsSupported(SymmetricKeyAlgorithmId algorithm)
		{
			string name;
			switch (algorithm)
			{
				case SymmetricKeyAlgorithmId.AES: name = "AES"; break;
				case SymmetricKeyAlgorithmId.TripleDES: name = "3DES"; break;
				case SymmetricKeyAlgorithmId.Twofish: name = "Twofish"; break;
				case SymmetricKeyAlgorithmId.DES: name = "DES"; break;
				case SymmetricKeyAlgorithmId.ArcTwo: name = "RC2"; break;
				case SymmetricKeyAlgorithmId.ArcFour: name = "RC4"; break;
				case SymmetricKeyAlgorithmId.Blowfish: name = "Blowfish"; break;
				default: return false;
			}
			try
			{
				using (SymmetricAlgorithm instance = CryptoHelper.CreateAlgorithm(name) as SymmetricAlgorithm)
					return instance != null;
			}
			catch (InvalidOperationException)
			{
				// the framework refuses a non-FIPS algorithm under a FIPS-only policy
				return false;
			}
		}
	}
}
