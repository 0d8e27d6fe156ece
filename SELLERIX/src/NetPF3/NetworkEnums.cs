/*
 * Declares the option, state and status values that the network code uses for proxies, SSH and
 * TLS/SSL. Some types are plain enumerations whose numbers are compared as they stand. Others are
 * [Flags] sets in which each member is one bit, and the Any, Secure, Anonymous or All members OR
 * several bits together. Several names recur in more than one type with different numbers, so a
 * value converted from one type to another has to be matched by name, not cast.
 */
namespace SELLERIX.NetPF3
{
	/// <summary>
	/// ConnectionFailed is 2 here, 0 in ProxySocketExceptionStatus and 1 in
	/// SecureShellExceptionStatus, so a status carried between these types must be translated
	/// member by member.
	/// </summary>
	public enum NetworkExceptionStatus
	{
		UnknownError = 0,
		OperationFailed = 1,
		ConnectionFailed = 2,
		ConnectionClosed = 3,
		SocketError = 4,
		UnknownHost = 5,
		ProtocolError = 6,
		OperationCancelled = 7,
		InvalidResponse = 8,
		Timeout = 9,
		AsyncError = 10,
	}

	public enum OptionValue
	{
		/// <summary>
		/// Auto is zero, so an OptionValue field that is never assigned reads as Auto.
		/// </summary>
		Auto = 0,
		Yes = 1,
		No = 2,
	}

	public enum ProxyHttpConnectAuthMethod
	{
		Basic = 0,
		Ntlm = 1,
		Digest = 2,
	}

	public enum ProxySocketExceptionStatus
	{
		ConnectionFailed = 0,
		ConnectionClosed = 1,
		SocketError = 2,
		UnknownHost = 3,
		ProtocolError = 4,
		UnknownProxyHost = 5,
		ReceiveFailure = 6,
		UnknownError = 7,
		InvalidResponse = 8,
		AsyncError = 9,
		NotConnected = 10,
		SendRetryTimeout = 11,
		Timeout = 12,
	}

	public enum ProxyType
	{
		/// <summary>
		/// None is zero, so an unset ProxyType reads as None.
		/// </summary>
		None = 0,
		Socks4 = 1,
		Socks4A = 2,
		Socks5 = 3,
		HttpConnect = 4,
	}

	[System.Flags]
	public enum SecureShellAuthenticationMethod
	{
		None = 0,
		Password = (1 << 0),
		KeyboardInteractive = (1 << 1),
		PublicKey = (1 << 2),
		GssapiWithMic = (1 << 3),
		/// <summary>
		/// Any is 1|2|4|8 = 15, the union of the four named methods, so (Any &amp; Password) != 0
		/// holds for every one of them.
		/// </summary>
		Any = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3),
	}

	public enum SecureShellChangePasswordResult
	{
		Success = 0,
		ChangedButNotAuthenticated = 1,
		Failure = 2,
	}

	public enum SecureShellChannelState
	{
		None = 0,
		Connected = 1,
		Closed = 2,
	}

	public enum SecureShellChannelType
	{
		Session = 0,
		DirectTcpIp = 1,
		ForwardedTcpIp = 2,
	}

	[System.Flags]
	public enum SecureShellEncryptionAlgorithm : long
	{
		None = 0,
		RC4 = (1 << 0),
		TripleDES = (1 << 1),
		AES = (1 << 2),
		Blowfish = (1 << 3),
		Twofish = (1 << 4),
		/// <summary>
		/// Any is 0xFF, the low eight bits. It takes in RC4 through Twofish (bits 0 to 4) and also
		/// three higher bits that have no member.
		/// </summary>
		Any = 0xFF,
	}

	[System.Flags]
	public enum SecureShellEncryptionMode
	{
		None = 0,
		CBC = (1 << 0),
		CTR = (1 << 1),
		/// <summary>
		/// Any is 1|2 = 3, selecting both CBC and CTR.
		/// </summary>
		Any = (1 << 0) | (1 << 1),
	}

	public enum SecureShellExceptionStatus
	{
		UnknownError = 0,
		ConnectionFailed = 1,
		ConnectionClosed = 2,
		ProtocolError = 3,
		UnexpectedMessage = 4,
		Timeout = 5,
		OperationFailure = 6,
		PasswordChangeRequired = 7,
		SocketError = 8,
	}

	[System.Flags]
	public enum SecureShellHostKeyAlgorithm
	{
		None = 0,
		RSA = (1 << 0),
		DSS = (1 << 1),
		Certificate = (1 << 2),
		/// <summary>
		/// Any is 0xFF, which covers the three named bits; the key exchange and MAC sets below use
		/// the same 0xFF value.
		/// </summary>
		Any = 0xFF,
	}

	[System.Flags]
	public enum SecureShellKeyExchangeAlgorithm
	{
		None = 0,
		DiffieHellmanGroup1SHA1 = (1 << 0),
		DiffieHellmanGroup14SHA1 = (1 << 1),
		DiffieHellmanGroupExchangeSHA1 = (1 << 2),
		DiffieHellmanGroupExchangeSHA256 = (1 << 3),
		Any = 0xFF,
	}

	[System.Flags]
	public enum SecureShellMacAlgorithm : long
	{
		None = 0,
		MD5 = (1 << 0),
		SHA1 = (1 << 1),
		Any = 0xFF,
	}

	public enum SecureShellPrivateKeyFormat
	{
		Pkcs8 = 0,
		Putty = 1,
		OpenSsh = 2,
	}

	public enum SecureShellPublicKeyFormat
	{
		Ssh2Base64 = 0,
		Ssh2Raw = 1,
	}

	public enum SecureShellSessionState
	{
		None = 0,
		Connecting = 1,
		KeyExchange = 2,
		/// <summary>
		/// Ready is 4, not 3, and no member uses 3, so code must not assume the states are
		/// consecutive.
		/// </summary>
		Ready = 4,
		Closed = 5,
	}

	// NOTE: do not modify values
	public enum SecurityMode
	{
		None = 0,
		Implicit = 1,
		Explicit = 2,
	}

	internal enum SocketState
	{
		NotConnected = 0,
		Connected = 1,
	}

	internal enum SshChannelExtendedDataMode
	{
		Discard = 0,
		TreatAsNormalData = 1,
	}

	internal enum SshChannelRequestResult
	{
		None = 0,
		OK = 1,
		Failure = 2,
	}

	internal enum SshLayer
	{
		Transport = 0,
		Authentication = 1,
	}

	[System.Flags]
	internal enum SshOptions
	{
		None = 0,
		/// <summary>
		/// This option uses bit 0, while the other options start at bit 16, so bits 1 to 15 have no
		/// member.
		/// </summary>
		DoNotSplitChannelPackets = (1 << 0),
		// 0x010000
		WaitForServerWelcomeMessage = (1 << 16),
		// 0x020000
		TryPasswordFirst = (1 << 17),
	}

	public enum SspiAuthenticationMethod
	{
		NTLM = 0,
		Kerberos = 1,
		Negotiate = 2,
	}

	internal enum TlsBulkCipherAlgorithm
	{
		None = 0,
		RC4 = 1,
		RC2 = 2,
		DES = 3,
		TripleDES = 4,
		AES = 5,
	}

	internal enum TlsCertificateAcceptance
	{
		Accept = 0,
		/// <summary>
		/// Accept is zero, and the two negative values lie outside the byte range of TLS alert
		/// numbers. Bad through UnknownAuthority (42 to 48, with 47 unused) carry the TLS alert
		/// description numbers.
		/// </summary>
		CommonNameMismatch = -1,
		RevocationCheckFailed = -2,
		Bad = 42,
		Unsupported = 43,
		Revoked = 44,
		Expired = 45,
		Other = 46,
		UnknownAuthority = 48,
	}

	internal enum TlsCertificatePolicy
	{
		NoClientCertificate = 0,
		AllowClientCertificate = 1,
		RequireClientCertificate = 2,
	}

	internal enum TlsCipherSuiteId
	{
		/// <summary>
		/// Values are the two-byte cipher suite identifiers of the TLS standard, not bit flags.
		/// They are listed out of numeric order, so these ids and the TlsSslCipherSuite bits
		/// correspond by name only.
		/// </summary>
		NULL = 0x0000,
		RSA_EXPORT_WITH_RC4_40_MD5 = 0x0003,
		RSA_WITH_RC4_128_MD5 = 0x0004,
		RSA_WITH_RC4_128_SHA = 0x0005,
		RSA_EXPORT_WITH_RC2_CBC_40_MD5 = 0x0006,
		RSA_EXPORT_WITH_DES40_CBC_SHA = 0x0008,
		RSA_WITH_DES_CBC_SHA = 0x0009,
		RSA_WITH_3DES_EDE_CBC_SHA = 0x000A,
		RSA_WITH_AES_128_CBC_SHA = 0x002F,
		RSA_WITH_AES_256_CBC_SHA = 0x0035,
		RSA_EXPORT1024_WITH_DES_CBC_SHA = 0x0062,
		RSA_EXPORT1024_WITH_RC4_56_SHA = 0x0064,
		DHE_RSA_EXPORT_WITH_DES40_CBC_SHA = 0x0014,
		DHE_RSA_WITH_DES_CBC_SHA = 0x0015,
		DHE_RSA_WITH_3DES_EDE_CBC_SHA = 0x0016,
		DHE_RSA_WITH_AES_128_CBC_SHA = 0x0033,
		DHE_RSA_WITH_AES_256_CBC_SHA = 0x0039,
		DHE_DSS_EXPORT_WITH_DES40_CBC_SHA = 0x0011,
		DHE_DSS_WITH_DES_CBC_SHA = 0x0012,
		DHE_DSS_WITH_3DES_EDE_CBC_SHA = 0x0013,
		DHE_DSS_WITH_AES_128_CBC_SHA = 0x0032,
		DHE_DSS_WITH_AES_256_CBC_SHA = 0x0038,
		DHE_DSS_EXPORT1024_WITH_DES_CBC_SHA = 0x0063,
		DHE_DSS_EXPORT1024_WITH_RC4_56_SHA = 0x0065,
		DHE_DSS_WITH_RC4_128_SHA = 0x0066,
		DH_anon_EXPORT_WITH_RC4_40_MD5 = 0x0017,
		DH_anon_WITH_RC4_128_MD5 = 0x0018,
		DH_anon_EXPORT_WITH_DES40_CBC_SHA = 0x0019,
		DH_anon_WITH_DES_CBC_SHA = 0x001A,
		DH_anon_WITH_3DES_EDE_CBC_SHA = 0x001B,
	}

	// NOTE: do not modify values
	internal enum TlsCompressionMethod
	{
		None = 0,
	}

	internal enum TlsConnectionEnd
	{
		None = 0,
		Server = 1,
		Client = 2,
	}

	internal enum TlsConnectionState
	{
		Unsecured = 0,
		Negotiating = 1,
		Secure = 2,
		Closed = 3,
	}

	// NOTE: do not modify values (RFC 5246, section 6.2.1)
	internal enum TlsContentType : byte
	{
		/// <summary>
		/// The byte underlying type matches the one-byte content type field of a TLS record header.
		/// </summary>
		ChangeCipherSpec = 20,
		Alert = 21,
		Handshake = 22,
		ApplicationData = 23,
	}

	internal enum TlsDebugEventGroup
	{
		Info = 0,
		HandshakeMessage = 1,
		Alert = 2,
		StateChange = 3,
		CipherSpec = 4
	}

	internal delegate void TlsDebugEventHandler(object sender, TlsDebugEventArgs e);

	internal enum TlsDebugEventSource
	{
		Unspecified = 0,
		Sent = 1,
		Received = 2,
	}

	internal enum TlsDebugLevel
	{
		None = 0,
		Important = 2,
		Detailed = 4,
	}

	internal enum TlsKeyExchangeAlgorithm
	{
		None = 0,
		RSA = 1,
		DHE_RSA = 2,
		DHE_DSS = 3,
		DH_anon = 4
	}

	[System.Flags]
	internal enum TlsOptions
	{
		None = 0,
		DoNotCacheSessions = (1 << 0),
		StayConnected = (1 << 1),
		/// <summary>
		/// DoNotCacheSessions and StayConnected use bits 0 and 1, and the remaining options start
		/// at bit 8, so bits 2 to 7 have no member.
		/// </summary>
		DoNotInsertEmptyFragment = (1 << 8),
		SkipRollbackDetection = (1 << 9),
		SilentUnprotect = (1 << 10),
		Reserved = (1 << 11),
		AllowCloseWhileNegotiating = (1 << 12),
		SilentClose = (1 << 13),
	}

	[System.Flags]
	public enum TlsSslCipherSuite : long
	{
		None = 0,
		/// <summary>
		/// Bits 0 to 23 hold the RSA and DHE suites, and the DH_anon suites sit at bits 62 down to
		/// 58. Those high bits need the long underlying type and the 1L shifts, because an int
		/// shift by 62 would use only 62 mod 32 = 30.
		/// </summary>
		RSA_EXPORT_WITH_RC4_40_MD5 = (1 << 0),
		RSA_WITH_RC4_128_MD5 = (1 << 1),
		RSA_WITH_RC4_128_SHA = (1 << 2),
		RSA_EXPORT_WITH_RC2_CBC_40_MD5 = (1 << 3),
		RSA_EXPORT_WITH_DES40_CBC_SHA = (1 << 4),
		RSA_WITH_DES_CBC_SHA = (1 << 5),
		RSA_WITH_3DES_EDE_CBC_SHA = (1 << 6),
		RSA_EXPORT1024_WITH_DES_CBC_SHA = (1 << 7),
		RSA_EXPORT1024_WITH_RC4_56_SHA = (1 << 8),
		RSA_WITH_AES_128_CBC_SHA = (1 << 9),
		RSA_WITH_AES_256_CBC_SHA = (1 << 10),
		DHE_DSS_EXPORT_WITH_DES40_CBC_SHA = (1 << 11),
		DHE_DSS_WITH_DES_CBC_SHA = (1 << 12),
		DHE_DSS_WITH_3DES_EDE_CBC_SHA = (1 << 13),
		DHE_DSS_WITH_AES_128_CBC_SHA = (1 << 14),
		DHE_DSS_WITH_AES_256_CBC_SHA = (1 << 15),
		DHE_DSS_EXPORT1024_WITH_DES_CBC_SHA = (1 << 16),
		DHE_DSS_EXPORT1024_WITH_RC4_56_SHA = (1 << 17),
		DHE_DSS_WITH_RC4_128_SHA = (1 << 18),
		DHE_RSA_EXPORT_WITH_DES40_CBC_SHA = (1 << 19),
		DHE_RSA_WITH_DES_CBC_SHA = (1 << 20),
		DHE_RSA_WITH_3DES_EDE_CBC_SHA = (1 << 21),
		DHE_RSA_WITH_AES_128_CBC_SHA = (1 << 22),
		DHE_RSA_WITH_AES_256_CBC_SHA = (1 << 23),
		DH_anon_WITH_RC4_128_MD5 = (1L << 62),
		DH_anon_WITH_3DES_EDE_CBC_SHA = (1L << 61),
		DH_anon_WITH_DES_CBC_SHA = (1L << 60),
		DH_anon_EXPORT_WITH_RC4_40_MD5 = (1L << 59),
		DH_anon_EXPORT_WITH_DES40_CBC_SHA = (1L << 58),
		/// <summary>
		/// Secure ORs eleven suites: the RSA and DHE ones using RC4-128 with SHA, 3DES or AES. It
		/// leaves out every export, single-DES and MD5 suite.
		/// </summary>
		Secure = RSA_WITH_RC4_128_SHA | RSA_WITH_3DES_EDE_CBC_SHA | RSA_WITH_AES_128_CBC_SHA | RSA_WITH_AES_256_CBC_SHA | DHE_DSS_WITH_3DES_EDE_CBC_SHA | DHE_DSS_WITH_AES_128_CBC_SHA | DHE_DSS_WITH_AES_256_CBC_SHA | DHE_DSS_WITH_RC4_128_SHA | DHE_RSA_WITH_3DES_EDE_CBC_SHA | DHE_RSA_WITH_AES_128_CBC_SHA | DHE_RSA_WITH_AES_256_CBC_SHA,
		Anonymous = DH_anon_EXPORT_WITH_RC4_40_MD5 | DH_anon_WITH_RC4_128_MD5 | DH_anon_EXPORT_WITH_DES40_CBC_SHA | DH_anon_WITH_DES_CBC_SHA | DH_anon_WITH_3DES_EDE_CBC_SHA,
		/// <summary>
		/// All is 0x7FFFFFFF, bits 0 to 30, so it covers every suite at bits 0 to 23 but none of
		/// the Anonymous bits at 58 to 62. An anonymous suite has to be ORed in separately.
		/// </summary>
		All = 0x7FFFFFFF,
	}

	public enum TlsSslMacAlgorithm
	{
		None = 0,
		MD5 = 1,
		SHA1 = 2
	}

	public enum TlsSslProtocol
	{
		None = 0,
		/// <summary>
		/// Values are the protocol version with the major byte high and the minor byte low; for
		/// example 0x0301 is major 3, minor 1.
		/// </summary>
		SSL30 = 0x0300,
		TLS10 = 0x0301,
		TLS11 = 0x0302,
	}

	[System.Flags]
	public enum TlsSslVersion
	{
		None = 0,
		SSL30 = (1 << 0),
		TLS10 = (1 << 1),
		TLS11 = (1 << 2),
		/// <summary>
		/// Unlike TlsSslProtocol, each version here is one bit, so several can be allowed at once.
		/// Any is 0xffff, bits 0 to 15, which covers the three named versions.
		/// </summary>
		Any = 0xffff
	}
}
