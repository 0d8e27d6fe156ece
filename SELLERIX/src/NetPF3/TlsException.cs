using System;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A TLS failure; Alert is the alert description to send to (or received from) the peer.
	/// </summary>
	[Serializable]
	internal class TlsException : Exception
	{
		private readonly AlertDescription _alert;

		public TlsException(AlertDescription alert)
			: this(alert, alert.ToString(), null)
		{
		}

		public TlsException(AlertDescription alert, Exception innerException)
			: this(alert, alert.ToString(), innerException)
		{
		}

		public TlsException(AlertDescription alert, string message)
			: this(alert, message, null)
		{
		}

		private TlsException(AlertDescription alert, string message, Exception innerException)
			: base(message, innerException)
		{
			_alert = alert;
		}

		public AlertDescription Alert
		{
			get { return _alert; }
		}
	}
}
