using System;

namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// Problems found when validating a certificate chain; 0 means none. The values of the
	/// problems that X509Chain reports are those of X509ChainStatusFlags.
	/// </summary>
	[Flags]
	public enum CertificateVerificationStatus : long
	{
		TimeNotValid = 0x1,
		Revoked = 0x4,
		Malformed = 0x8,
		RootNotTrusted = 0x20,
		UnknownRev = 0x40,
		IncompleteChain = 0x10000,
		OfflineRev = 0x1000000,
		UnknownCA = 0x100000000,
		CNNotMatch = 0x200000000,
		UnknownError = 0x400000000,
	}

	[Flags]
	internal enum ValidationOptions
	{
		None = 0,
	}

	/// <summary>
	/// The current user's certificate stores.
	/// </summary>
	internal enum CertificateStoreNameType
	{
		My,
		Root,
		TrustedPeople,
		AddressBook,
	}
}
