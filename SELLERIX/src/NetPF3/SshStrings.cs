/*
 * Holds the fixed message texts that the SSH code uses in exceptions and disconnect packets. Each
 * member is a compile-time constant, so its text is copied into every place that uses it, and the
 * private constructor keeps the class from being instantiated. Texts with numbered placeholders
 * are meant to be filled through string.Format. TransportDisconnect, for instance, formats
 * UnexpectedPacket with the received packet ID under the invariant culture before throwing
 * SecureShellException with a protocol-error reason.
 */
namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Strings used.
	/// </summary>
	internal class SshStrings
	{
		#region Private constructor

		/// <summary>
		/// Creates instance of this class.
		/// </summary>
		private SshStrings() { }

		#endregion

		#region Strings used

		/// <summary>
		/// The placeholder receives the packet ID byte, which formats in decimal, so an ID of 20
		/// yields "Unexpected packet 20.".
		/// </summary>
		public const string UnexpectedPacket = "Unexpected packet {0}.";
		public const string UnsupportedPacket = "Unsupported packet {0}.";
		public const string WindowOverflow = "Window overflow.";
		/// <summary>
		/// Needs two format arguments, and string.Format throws FormatException if fewer than two
		/// are supplied, so callers must pass both the reason and the detail text.
		/// </summary>
		public const string CannotOpenChannel = "Cannot open channel; {0}. {1}.";
		public const string CanOnlyOpenSessionChannel = "This method can only open session channels.";
		public const string ChannelClosed = "The channel has been closed.";
		public const string ChannelRequestFailed = "The request has failed.";
		public const string ChannelNotConnected = "The channel is not connected.";
		public const string PortAlreadyForwarded = "The specified port is already forwarder.";
		public const string PortNotForwarded = "The specified forwarding handle is no longer valid.";
		public const string CannotStartPortForwarding = "Unable to start port forwarding.";
		public const string CannotStopPortForwarding = "Unable to stop port forwarding.";
		public const string ParametersInUse = "Cannot change parameters that are being used for a session.";
		/// <summary>
		/// When a text like this is passed as the description to the TransportDisconnect
		/// constructor, trailing periods are trimmed, so the packet carries "The connection was
		/// closed by the server" without the final period.
		/// </summary>
		public const string ConnectionClosed = "The connection was closed by the server.";
		public const string ConnectionAborted = "The connection was aborted.";
		public const string ConnectionLost = "The connection was lost.";
		public const string ConnectionFailed = "The SSH connection failed.";
		public const string InvalidState = "Cannot perform requested operation in current session state.";
		public const string InvalidChannel = "Packet for non-existent channel received.";
		public const string NotImplemented = "Requested service is not implemented.";
		/// <summary>
		/// The placeholder takes the name of the message that arrived when it was not expected.
		/// </summary>
		public const string UnexpectedMessage = "Unexpected {0} message received.";
		public const string DuplicateKeys = "Duplicate SSH_MSG_NEWKEYS received.";
		public const string CannotConnect = "The session has already been connected.";
		public const string UnsupportedProtocol = "Unsupported protocol version.";
		public const string WelcomeMessageTooLong = "Welcome message is too long.";
		public const string NoCommonAlgorithms = "The client and the server have no common algorithms.";
		public const string KeyExchangeFailed = "Key exchange failed.";
		public const string ServerKeyRejected = "The server key was rejected by the client.";
		public const string AlreadyAuthenticated = "Already authenticated.";
		public const string Authenticating = "Authentication is already in progress.";
		public const string MustChangePassword = "The user must change the password first.";
		/// <summary>
		/// The placeholder is the list of methods the server offers, and it appears inside single
		/// quotes in the final text; the next two texts follow the same pattern.
		/// </summary>
		public const string NoSuitableAuthenticationMethods = "No suitable authentication method is supported. Supported methods: '{0}'.";
		public const string UnsupportedAuthenticationMethod = "Authentication method not supported. Supported methods: '{0}'.";
		public const string InteractiveAuthenticationDoesNotWork = "Interactive authentication announced but rejected.";
		public const string AuthenticationSucceededPartially = "Authentication was partially successful, but server requires additional authentication with: '{0}'.";
		/// <summary>
		/// Takes two arguments, the prompt text as {0} and the pass number as {1}; for prompt
		/// "Code" on pass 2 the result begins "Authentication prompt 'Code' (pass 2)".
		/// </summary>
		public const string UnsupportedAuthenticationPrompt = "Authentication prompt '{0}' (pass {1}) cannot be answered programmatically. Use KeyboardInteractiveAuthentication event instead.";
		public const string AuthenticationInteractiveNoHandler = "Interactive authentication cannot continue due to missing request handler.";
		public const string AuthenticationCanceled = "Authentication canceled.";
		public const string MissingCredentials = "Either private key or password must be specified.";
		public const string ErrorWhileSending = "Error while sending packet.";
		public const string ErrorWhileReceivingData = "Error while receiving data.";
		public const string HostKeyAlgorithmMismatch = "Host key algorithm mismatch.";
		public const string InvalidSignature = "Server signature is not valid.";
		public const string MissingAlgorithm = "Missing algorithm.";
		public const string NonRsaDsaAlgorithm = "Either RSA or DSS has to be specified.";
		public const string UnsupportedHashAlgorithm = "Unsupported hash algorithm.";
		public const string InvalidBase64 = "Invalid Base-64 encoding.";
		public const string InvalidPassword = "A supplied password or user name is incorrect.";
		public const string InvalidInformation = "Supplied information not accepted by the server.";
		public const string InvalidKey = "A public key corresponding to the supplied private key was not accepted by the server or the user name is incorrect.";
		public const string PasswordNotChanged = "The password was not changed because the new password was not acceptable.";
		public const string PasswordChangeFailed = "The password has not been changed. Either password changing was not supported, or the old password was bad.";
		public const string PasswordChangedButCannotAuthenticate = "Password was changed but authentication was failed for another reason.";
		public const string SspiUnsupportedMechanism = "Unsupported GSSAPI mechanism.";
		public const string SspiTargetNameRequired = "The target hostname needs to be specified.";
		public const string SspiNoAlgorithms = "None of the specified GSSAPI algorithms is supported.";
		public const string SspiAuthenticationRefused = "GSSAPI authentication refused by the server.";
		public const string SspiAuthenticationFailed = "GSSAPI authentication failed.";
		public const string InvalidDecoderState = "Invalid decoder state.";
		/// <summary>
		/// The placeholder is the length in bytes, so a length of 40000 produces "Received a packet
		/// that is too long - 40000 bytes."; SendingPacketTooLong below takes the same argument.
		/// </summary>
		public const string ReceivedPacketTooLong = "Received a packet that is too long - {0} bytes.";
		public const string SendingPacketTooLong = "Attempt to send a packet that is too long - {0} bytes.";
		public const string ReceivedInvalidPacket = "Received invalid packet.";
		public const string InvalidMac = "Message authentication code is invalid.";
		/// <summary>
		/// Contains no placeholder, so it can be used directly as an exception message without
		/// going through string.Format.
		/// </summary>
		public const string Timeout = "The operation was not completed within the specified time limit.";
		public const string FtpNotSupported = "You are trying to connect to an FTP or FTP/SSL server that is not supported by UltimateSftp and UltimateSsh. Please use UltimateFtp instead. It is available at http://www.vendor.example/ftp/";
		public const string ConnectionClosedNotSsh = "The connection was closed by the server. Make sure you are connecting to an SSH or SFTP server.";
		public const string TimeoutNotSsh = "Timeout exceeded while waiting for welcome message. Make sure you are connecting to an SSH or SFTP server.";
		public const string UnsupportedCompressionStream = "Unsupported compression stream.";
		public const string ErrorWhileCompressing = "Error while compressing data.";
		public const string ErrorWhileDecompressing = "Error while decompressing data.";
		public const string ErrorWhileDecrypting = "Error while decrypting data.";

		#endregion
	}
}
