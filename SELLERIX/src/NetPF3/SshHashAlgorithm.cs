using SELLERIX.Security.Cryptography;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A negotiated SSH MAC, e.g. "hmac-sha1-96": an HMAC over Algorithm with a KeyLength-byte key,
	/// whose value is cut to MacLength bytes.
	/// </summary>
	internal class SshHashAlgorithm
	{
		private readonly string _name;
		private readonly HashingAlgorithmId _algorithm;
		private readonly SecureShellMacAlgorithm _macAlgorithm;
		private readonly int _keyLength;
		private readonly int _macLength;

		public SshHashAlgorithm(string name, HashingAlgorithmId algorithm, SecureShellMacAlgorithm macAlgorithm, int keyLength, int macLength)
		{
			_name = name;
			_algorithm = algorithm;
			_macAlgorithm = macAlgorithm;
			_keyLength = keyLength;
			_macLength = macLength;
		}

		public string Name
		{
			get { return _name; }
		}

		public SecureShellMacAlgorithm MacAlgorithm
		{
			get { return _macAlgorithm; }
		}

		public int KeyLength
		{
			get { return _keyLength; }
		}

		public int MacLength
		{
			get { return _macLength; }
		}

		public HashingAlgorithmId Algorithm
		{
			get { return _algorithm; }
		}
	}
}
