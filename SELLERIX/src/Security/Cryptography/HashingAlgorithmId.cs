/*
 * Identifies hash algorithms, and says whether a hash is computed plainly or keyed as HMAC.
 */
namespace SELLERIX.Security.Cryptography
{
	internal enum HashingAlgorithmId
	{
		#region Standard Hashing Algorithms

		SHA1 = 1,
		SHA256 = 2,
		SHA384 = 3,
		SHA512 = 4,
		MD4 = 5,
		MD5 = 6,

		#endregion
	}

	internal enum HashingAlgorithmKeyMode
	{
		None = 0,
		HMAC = 1,
	}
}
