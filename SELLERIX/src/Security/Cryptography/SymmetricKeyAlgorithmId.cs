namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// AES is 0, so a default-initialized value selects AES rather than no algorithm.
	/// </summary>
	internal enum SymmetricKeyAlgorithmId
	{
		AES = 0,
		TripleDES = 1,
		Twofish = 2,
		DES = 3,
		/// <summary>
		/// Variable key-length algorithm. The length of the key can range between 
		/// 8 (40 actual) and n bits (adjusted to block length) in increments of 
		/// steps of 8 bits).
		/// </summary>
		ArcTwo = 4,
		/// <summary>
		/// Variable key-length stream cipher.
		/// </summary>
		ArcFour = 5,
		Blowfish = 6,
	}
}
