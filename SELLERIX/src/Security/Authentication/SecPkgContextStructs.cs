namespace SELLERIX.Security.Authentication
{
	/// <summary>
	/// Mirrors the SSPI SecPkgContext_Sizes structure; keep field order and 32-bit sizes so the
	/// layout matches.
	/// </summary>
	internal struct SecPkgContext_Sizes
	{
		/// <summary>
		/// Max size of authentication token.
		/// </summary>
		public int cbMaxToken;

		/// <summary>
		/// Max size of signature created by MakeSignature.
		/// </summary>
		public int cbMaxSignature;

		/// <summary>
		/// Block size for padding.
		/// </summary>
		public int cbBlockSize;

		/// <summary>
		/// Size of the security trailer to be appended to messages.
		/// </summary>
		public int cbSecurityTrailer;
	}
}

namespace SELLERIX.Security.Authentication
{
	/// <summary>
	/// Values equal the SSPI ISC_REQ flags with the same meaning, e.g. Integrity is 0x010000.
	/// </summary>
	[System.Flags]
	public enum SspiContextRequirements
	{
		Delegation = 1,
		MutualAuthentication = 2,
		Confidentiality = 16,
		Connection = 0x000800,
		Integrity = 0x010000,
	}

	public enum SspiCredentialUse
	{
		Inbound = 1,
		Outbound = 2,
	}

	/// <summary>
	/// Values equal SECURITY_NATIVE_DREP (0x10) and SECURITY_NETWORK_DREP (0).
	/// </summary>
	public enum SspiDataRepresentation
	{
		Native = 0x10,
		/* Network Data Representation */
		Network = 0,
	}
}
