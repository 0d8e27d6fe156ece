namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A negotiated SSH cipher name, e.g. "aes256-ctr". CipherId is the algorithm name the crypto
	/// factory creates ("AES", "3DES", "Twofish", "Blowfish", "RC4"), null for an unknown or missing
	/// name.
	/// </summary>
	internal class SshSymmetricAlgorithm
	{
		private readonly string _name;
		private readonly string _cipherId;

		public SshSymmetricAlgorithm(string name, bool clientToServer)
		{
			_name = name;
			if (name == null)
				return;
			if (name.StartsWith("aes"))
				_cipherId = "AES";
			else if (name.StartsWith("3des"))
				_cipherId = "3DES";
			else if (name.StartsWith("twofish"))
				_cipherId = "Twofish";
			else if (name.StartsWith("blowfish"))
				_cipherId = "Blowfish";
			else if (name.StartsWith("arcfour"))
				_cipherId = "RC4";
		}

		public string Name
		{
			get { return _name; }
		}

		public string CipherId
		{
			get { return _cipherId; }
		}
	}
}
