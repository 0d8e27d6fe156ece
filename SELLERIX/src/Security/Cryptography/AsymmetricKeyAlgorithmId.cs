/*
 * Identifies asymmetric key algorithms, and holds Diffie-Hellman key material as four serializable
 * byte-array fields.
 */
namespace SELLERIX.Security.Cryptography
{
	internal enum AsymmetricKeyAlgorithmId
	{
		RSA = 0,
		DSA = 1,
		DiffieHellman = 3,
	}

	[System.Serializable]
	internal struct DiffieHellmanParameters
	{
		public byte[] P;
		public byte[] G;
		public byte[] X;
		public byte[] Y;
	}
}
