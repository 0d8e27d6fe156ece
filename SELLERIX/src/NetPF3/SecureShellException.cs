using System;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Disconnect reason codes of RFC 4253, section 11.1. Unspecified and Unknown are local: a
	/// failure with no code, and a code received outside 1 to 15.
	/// </summary>
	public enum SshDisconnectReason
	{
		Unknown = -1,
		Unspecified = 0,
		HostNotAllowedToConnect = 1,
		ProtocolError = 2,
		KeyExchangeFailed = 3,
		Reserved = 4,
		MacError = 5,
		CompressionError = 6,
		ServiceNotAvailable = 7,
		ProtocolVersionNotSupported = 8,
		HostKeyNotVerifiable = 9,
		ConnectionLost = 10,
		DisconnectByApplication = 11,
		TooManyConnections = 12,
		AuthCancelledByUser = 13,
		NoMoreAuthMethodsAvailable = 14,
		IllegalUserName = 15,
	}

	/// <summary>
	/// SSH failure: the disconnect reason, and whether the remote side reported it.
	/// </summary>
	[Serializable]
	public class SecureShellException : Exception
	{
		private readonly SshDisconnectReason _reason;
		private readonly bool _remote;

		internal SecureShellException(SshDisconnectReason reason, string message)
			: this(reason, false, message, null)
		{
		}

		internal SecureShellException(SshDisconnectReason reason, string message, Exception innerException)
			: this(reason, false, message, innerException)
		{
		}

		internal SecureShellException(SshDisconnectReason reason, bool remote, string message, Exception innerException)
			: base(message, innerException)
		{
			_reason = reason;
			_remote = remote;
		}

		public SshDisconnectReason Reason
		{
			get { return _reason; }
		}

		public bool Remote
		{
			get { return _remote; }
		}

		public SecureShellExceptionStatus Status
		{
			get
			{
				switch (_reason)
				{
					case SshDisconnectReason.ConnectionLost:
					case SshDisconnectReason.DisconnectByApplication:
						return SecureShellExceptionStatus.ConnectionClosed;
					case SshDisconnectReason.Unknown:
					case SshDisconnectReason.Unspecified:
						return SecureShellExceptionStatus.UnknownError;
					default:
						return SecureShellExceptionStatus.ProtocolError;
				}
			}
		}
	}
}
