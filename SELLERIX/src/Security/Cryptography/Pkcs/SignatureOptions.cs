#region Using Directives

using System;

#endregion

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Options combine as bits; 0 sets no option and names no member.
	/// </summary>
	[Flags]
	internal enum SignatureOptions : long
	{
		DisableSignedAttributes = 0x01,
		DisableMicrosoftExtensions = 0x02,
		DisableSMimeCapabilities = 0x04,
		SkipCertificateUsageCheck = 0x08,
	}

	/// <summary>
	/// Each failed check has its own bit, so one status can carry several. For example, 0x12 is
	/// CertificateNotAvailable plus InvalidSignature.
	/// </summary>
	[Flags]
	public enum SignatureValidationStatus : long
	{
		CertificateNotValid = 0x01,
		/// <summary>
		/// Signer/certificate exists check.
		/// </summary>
		CertificateNotAvailable = 0x02,
		/// <summary>
		/// Digest algorithm type check.
		/// </summary>
		UnsupportedDigestAlgorithm = 0x04,
		/// <summary>
		/// Signature algorithm type check.
		/// </summary>
		UnsupportedSignatureAlgorithm = 0x08,
		/// <summary>
		/// Standard DSA/RSA signature check.
		/// </summary>
		InvalidSignature = 0x010,
		InvalidKeyUsage = 0x020,
		ContentTypeMismatch = 0x040,
	}
}
