/*
 * Declares the values the certificate code passes around: the store engine a chain is built in,
 * filter flags for finding certificates, encoding formats, and identifiers for hash algorithms,
 * key algorithms, key sets and key usages.
 */
namespace SELLERIX.Security.Certificates
{
	internal enum CertificateChainEngine
	{
		CurrentUser = 0,
		/// <summary>
		/// LocalMachine has no explicit value, so it takes 1.
		/// </summary>
		LocalMachine
	}

	[System.Flags]
	internal enum CertificateFindOptions : long
	{
		None = 0,
		HasPrivateKey = 1,
		IsTimeValid = 2,
		ClientAuthentication = 4,
		ServerAuthentication = 8,
		IncludeSubordinateAuthorities = 0x10
	}

	[System.Flags]
	internal enum CertificateFindType : long
	{
		SubjectKeyIdentifier = 0
	}

	internal enum CertificateFormat
	{
		Der = 1,
		Base64Der = 2,
		Pfx = 3,
	}

	// NOTE: do not modify values
	public enum HashAlgorithmType
	{
		/// <summary>
		/// Unsupported is -1, which keeps it apart from the 0-based ids that the NOTE above fixes.
		/// </summary>
		Unsupported = -1,
		MD5 = 0,
		SHA1 = 1,
		MD5SHA1 = 2,
		GOST_R3411_94 = 3,
		SHA256 = 4,
		SHA384 = 5,
		SHA512 = 6,
	}

	internal enum KeyAlgorithm
	{
		Unsupported = -1,
		RSA = 0,
		DSA = 1,
		GOST_R3410_2001 = 2,
	}

	[System.Flags]
	internal enum KeySetOptions : int
	{
		Exportable = 1,
		UserProtected = 2,
		MachineKeySet = 0x20,
		UserKeySet = 0x1000,
	}

	[System.Flags]
	internal enum KeyUses
	{
		/// <summary>
		/// DigitalSignature through EncipherOnly fill the low byte from 0x80 down to 0x01, and
		/// DecipherOnly sits in the next byte at 0x8000.
		/// </summary>
		DigitalSignature = 0x0080,
		NonRepudiation = 0x0040,
		KeyEncipherment = 0x0020,
		DataEncipherment = 0x0010,
		KeyAgreement = 0x0008,
		KeyCertSign = 0x0004,
		CrlSign = 0x0002,
		EncipherOnly = 0x0001,
		DecipherOnly = 0x8000,
	}
}
