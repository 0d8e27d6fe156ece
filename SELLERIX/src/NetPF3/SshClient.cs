using System;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// SSH client: the algorithms to offer (Config), the reply timeout, connecting, password
	/// authentication and disconnecting, over one SecureShellConnection.
	/// </summary>
	public class SshClient
	{
		private readonly SecureShellConfig _config = new SecureShellConfig();
		private int _timeout = 60000;
		private SecureShellConnection _connection;

		public SecureShellConfig Config
		{
			get { return _config; }
		}

		/// <summary>
		/// Milliseconds to wait for the server's replies.
		/// </summary>
		public int Timeout
		{
			get { return _timeout; }
			set
			{
				_timeout = value;
				if (_connection != null)
					_connection.Timeout = value;
			}
		}

		public bool IsConnected
		{
			get { return _connection != null && _connection.IsConnected; }
		}

		internal SecureShellConnection Connection
		{
			get
			{
				if (_connection == null || !_connection.IsAuthenticated)
					throw new InvalidOperationException(SshStrings.InvalidState);
				return _connection;
			}
		}

		/// <summary>
		/// Connects to host:port and exchanges keys with the server.
		/// </summary>
		public void Connect(string host, int port)
		{
			var connection = new SecureShellConnection();
			connection.Config = _config;
			connection.Timeout = _timeout;
			connection.Connect(host, port);
			_connection = connection;
		}

		/// <summary>
		/// Throws SecureShellException when the server refuses the user name and password.
		/// </summary>
		public void Authenticate(string userName, string password)
		{
			if (_connection == null)
				throw new InvalidOperationException(SshStrings.InvalidState);
			_connection.Authenticate(userName, password);
		}

		public void Disconnect()
		{
			if (_connection != null)
				_connection.Disconnect();
		}
	}
}
