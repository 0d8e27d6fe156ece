namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Algorithms a client offers in its KEXINIT. Every algorithm and mode is allowed by default,
	/// with ssh-rsa preferred and compression off.
	/// </summary>
	public class SecureShellConfig
	{
		private SecureShellKeyExchangeAlgorithm _keyExchangeAlgorithms = SecureShellKeyExchangeAlgorithm.Any;
		private SecureShellEncryptionAlgorithm _encryptionAlgorithms = SecureShellEncryptionAlgorithm.Any;
		private SecureShellEncryptionMode _encryptionModes = SecureShellEncryptionMode.Any;
		private SecureShellHostKeyAlgorithm _hostKeyAlgorithms = SecureShellHostKeyAlgorithm.Any;
		private SecureShellHostKeyAlgorithm _preferredHostKeyAlgorithm = SecureShellHostKeyAlgorithm.RSA;
		private SecureShellMacAlgorithm _macAlgorithms = SecureShellMacAlgorithm.Any;
		private bool _compressionEnabled;
		private string[] _encryptionAlgorithmNames;

		public SecureShellKeyExchangeAlgorithm KeyExchangeAlgorithms
		{
			get { return _keyExchangeAlgorithms; }
			set { _keyExchangeAlgorithms = value; }
		}

		public SecureShellEncryptionAlgorithm EncryptionAlgorithms
		{
			get { return _encryptionAlgorithms; }
			set { _encryptionAlgorithms = value; }
		}

		public SecureShellEncryptionMode EncryptionModes
		{
			get { return _encryptionModes; }
			set { _encryptionModes = value; }
		}

		public SecureShellHostKeyAlgorithm HostKeyAlgorithms
		{
			get { return _hostKeyAlgorithms; }
			set { _hostKeyAlgorithms = value; }
		}

		public SecureShellHostKeyAlgorithm PreferredHostKeyAlgorithm
		{
			get { return _preferredHostKeyAlgorithm; }
			set { _preferredHostKeyAlgorithm = value; }
		}

		public SecureShellMacAlgorithm MacAlgorithms
		{
			get { return _macAlgorithms; }
			set { _macAlgorithms = value; }
		}

		public bool CompressionEnabled
		{
			get { return _compressionEnabled; }
			set { _compressionEnabled = value; }
		}

		/// <summary>
		/// Cipher names (e.g. "aes128-ctr") in the order to offer them; null offers the built-in
		/// order.
		/// </summary>
		public string[] GetEncryptionAlgorithms()
		{
			return _encryptionAlgorithmNames;
		}
	}
}
