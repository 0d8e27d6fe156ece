using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Socket wrapper for secure shell channel so it works well with FTP and HTTP.
	/// </summary>
	internal class SshChannelSocket : ISocket
	{
		#region Private fields

		/// <summary>
		/// Session.
		/// </summary>
		private readonly SecureShellConnection _session;

		/// <summary>
		/// Channel wrapped.
		/// </summary>
		private SecureShellChannel _channel;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates new instance of this class.
		/// </summary>
		/// <param name="session">Secure shell session.</param>
		internal SshChannelSocket(SecureShellConnection session)
		{
			// A socket created from a session has no channel until Connect runs. Until then Send
			// and Receive throw, Connected is false and Close does nothing.
			_session = session;
		}

		/// <summary>
		/// Creates new instance of this class.
		/// </summary>
		/// <param name="channel">Channel to be wrapped.</param>
		internal SshChannelSocket(SecureShellChannel channel)
		{
			// The session is taken from the wrapped channel, so this socket reports that session's
			// timeout and socket factory.
			_session = channel.Session;
			_channel = channel;
		}

		#endregion

		#region ISocket members

		/// <summary>
		/// Represents socket factory that provides socket of same type as this one.
		/// </summary>
		public ISocketFactory Factory
		{
			get { return _session.ToSocketFactory(); }
		}

		/// <summary>
		/// Represents timeout in milliseconds.
		/// </summary>
		public int Timeout
		{
			// The timeout always comes from the session. The setter discards assigned values, so
			// callers cannot change it per socket.
			get { return _session.Timeout; }
			set { }
		}

		/// <summary>
		/// Amount of data that is available to read without blocking.
		/// </summary>
		public int Available
		{
			get
			{
				// If the channel has no buffered data, pending SSH data are processed and the
				// check is repeated. The loop ends once data arrive, the channel leaves the
				// Connected state, or the session has nothing left to process.
				while (true)
				{
					int available = _channel.Available;
					if (available > 0) return available;
					if (_channel.State != SecureShellChannelState.Connected) return 0;
					if (!_session.HasDataToProcess) return 0; // No data from SSH is available. Probably all are available by now without new data needed.
					// The channel timeout is reset before every processing pass, presumably so a
					// long drain is not cut off.
					_channel.ResetTimeout();
					_channel.ProcessIfAvailable(false);
				}
			}
		}

		/// <summary>
		/// Indicates if the socket is connected.
		/// </summary>
		public bool Connected
		{
			get
			{
				if (_channel == null) return false;
				// Buffered data count as connected even after the channel has closed, so callers
				// can read the remaining bytes. This read of Available may process pending SSH
				// data.
				if (Available > 0) return true;
				return _channel.State == SecureShellChannelState.Connected;
			}
		}

		/// <summary>
		/// Local endpoint.
		/// </summary>
		public EndPoint LocalEndPoint
		{
			// A tunnel has no local or remote IP endpoint of its own, so both endpoint properties
			// always return null.
			get { return null; }
		}

		/// <summary>
		/// Remote endpoint..
		/// </summary>
		public EndPoint RemoteEndPoint
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the connection state of the Socket.
		/// </summary>
		public SocketState GetConnectionState()
		{
			if (_channel == null) return SocketState.NotConnected;
			// Unlike Connected, this reads only the channel's buffer and never processes pending
			// session data.
			if (_channel.Available > 0) return SocketState.Connected;
			if (_channel.State == SecureShellChannelState.Connected) return SocketState.Connected;
			return SocketState.NotConnected;
		}

		/// <summary>
		/// Determines the status of the Socket using a System.Net.Sockets.SelectMode enumeration.
		/// </summary>
		public bool Poll(int microSeconds, SelectMode mode)
		{
			// This throws if called before Connect, because no channel has been opened yet.
			return _channel.Poll(microSeconds, mode);
		}

		/// <summary>
		/// Synchronously connects socket to a remote host.
		/// </summary>
		/// <param name="remoteEP">End point of the remote host.</param>
		public void Connect(EndPoint remoteEP)
		{
			// Only IP endpoints are accepted. The address is passed on as text, so the far end of
			// the tunnel makes the actual connection.
			IPEndPoint ep = remoteEP as IPEndPoint;
			if (ep == null) throw new ArgumentException("Only IPEndPoint is supported at the moment.");
			_channel = _session.OpenTcpIpTunnel(ep.Address.ToString(), ep.Port);
		}

		/// <summary>
		/// Synchronously connects to remote host by resolving host name representing
		/// server name as specified in the URI <i>e.g.</i> <c>vandyke.com</c>.
		/// </summary>
		/// <param name="serverName">Host name to resolve.</param>
		/// <param name="serverPort">Port to be used.</param>
		public void Connect(string serverName, int serverPort)
		{
			// The host name is handed to the session unresolved, so name resolution happens at the
			// remote end of the tunnel.
			_channel = _session.OpenTcpIpTunnel(serverName, serverPort);
		}

		/// <summary>
		/// Static instance of MethodInfo object used for asynchronous socket operations.
		/// </summary>
		private static readonly MethodInfo Connect1 = typeof (SshChannelSocket).GetMethod("Connect", new Type[] {typeof (EndPoint)});

		/// <summary>
		/// Begins asynchronous connect operation to a remote host.
		/// </summary>
		/// <param name="remoteEP">End point of the remote host.</param>
		/// <param name="callback">Method that is called when the operation is completed.</param>
		/// <param name="state">Object serving as context of this asynchronous operation.</param>
		/// <returns>Object representing this asynchronous operation.</returns>
		public IAsyncResult BeginConnect(EndPoint remoteEP, AsyncCallback callback, object state)
		{
			IPEndPoint ep = remoteEP as IPEndPoint;
			if (ep == null) throw new ArgumentException("Only IPEndPoint is supported at the moment.");
			// The endpoint is checked here, before the asynchronous work starts, so a wrong
			// endpoint type throws straight to the caller.
			SELLERIXAsyncResult asyncResult = new SELLERIXAsyncResult(this, Connect1, callback, state, new object[] {remoteEP});
			asyncResult.Start();
			return asyncResult;
		}

		/// <summary>
		/// Static instance of MethodInfo object used for asynchronous socket operations.
		/// </summary>
		private static readonly MethodInfo Connect2 = typeof (SshChannelSocket).GetMethod("Connect", new Type[] {typeof (string), typeof (int)});

		/// <summary>
		/// Begins asynchronous connect operation to a remote host by resolving host name representing
		/// server name as specified in the URI <i>e.g.</i> <c>vandyke.com</c>.
		/// </summary>
		/// <param name="serverName">Host name to resolve.</param>
		/// <param name="serverPort">Port to be used.</param>
		/// <param name="callback">Method that is called when the operation is completed.</param>
		/// <param name="state">Object serving as context of this asynchronous operation.</param>
		/// <returns>Object representing this asynchronous operation.</returns>
		public IAsyncResult BeginConnect(string serverName, int serverPort, AsyncCallback callback, object state)
		{
			SELLERIXAsyncResult asyncResult = new SELLERIXAsyncResult(this, Connect2, callback, state, new object[] {serverName, serverPort});
			asyncResult.Start();
			return asyncResult;
		}

		/// <summary>
		/// Finishes asynchronous connect operation.
		/// </summary>
		/// <param name="asyncResult">Result object returned by either <c>BeginConnect</c> overload.</param>
		public void EndConnect(IAsyncResult asyncResult)
		{
			// Both BeginConnect overloads end here, but only Connect1 is passed, whichever
			// overload started the operation.
			Finish(this, asyncResult, Connect1);
		}

		/// <summary>
		/// Starts accepting incoming connections.
		/// </summary>
		/// <param name="callback">Method that is called when the operation is completed.</param>
		/// <param name="state">Object serving as context of this asynchronous operation.</param>
		/// <returns>Object representing this asynchronous operation.</returns>
		public IAsyncResult BeginListen(ISocket controlSocket, AsyncCallback callback, object state)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Finishes asynchronous listen operation.
		/// </summary>
		/// <param name="asyncResult">Result object returned by <c>BeginListen</c>.</param>
		/// <returns>End point on which the socket is listening.</returns>
		public EndPoint EndListen(IAsyncResult asyncResult)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Begins asynchronously accepting incoming connection.
		/// </summary>
		/// <param name="callback">Method that is called when the operation is completed.</param>
		/// <param name="state">Object serving as context of this asynchronous operation.</param>
		/// <returns>Object representing this asynchronous operation.</returns>
		public IAsyncResult BeginAccept(AsyncCallback callback, object state)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Finishes asynchronous accept operation.
		/// </summary>
		/// <param name="asyncResult">Result object returned by <c>BeginAccept</c>.</param>
		/// <returns>Socket that represents the connection.</returns>
		public ISocket EndAccept(IAsyncResult asyncResult)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Begins asynchronously sending data over a connected socket.
		/// </summary>
		/// <param name="buffer">Buffer containing data to send.</param>
		/// <param name="offset">Position where data begin.</param>
		/// <param name="count">Number of bytes to be send.</param>
		/// <param name="socketFlags">Flags affecting socket behaviour.</param>
		/// <param name="callback">Method that is called when the operation is completed.</param>
		/// <param name="state">Object serving as context of this asynchronous operation.</param>
		/// <returns>Object representing this asynchronous operation.</returns>
		public IAsyncResult BeginSend(byte[] buffer, int offset, int count, SocketFlags socketFlags, AsyncCallback callback, object state)
		{
			throw new NotSupportedException("The method or operation is not supported.");
		}

		/// <summary>
		/// Finishes asynchronous send operation.
		/// </summary>
		/// <param name="asyncResult">Result object returned by <c>BeginSend</c>.</param>
		/// <returns>Number of bytes actually sent.</returns>
		public int EndSend(IAsyncResult asyncResult)
		{
			throw new NotSupportedException("The method or operation is not supported.");
		}

		/// <summary>
		/// Begins asynchronously receiving data from the connected socket.
		/// </summary>
		/// <param name="buffer">Buffer containing data to send.</param>
		/// <param name="offset">Position where data begin.</param>
		/// <param name="count">Number of bytes to be send.</param>
		/// <param name="socketFlags">Flags affecting socket behaviour.</param>
		/// <param name="callback">Method that is called when the operation is completed.</param>
		/// <param name="state">Object serving as context of this asynchronous operation.</param>
		/// <returns>Object representing this asynchronous operation.</returns>
		public IAsyncResult BeginReceive(byte[] buffer, int offset, int count, SocketFlags socketFlags, AsyncCallback callback, object state)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Finishes asynchronous receive operation.
		/// </summary>
		/// <param name="asyncResult">Result object returned by <c>BeginReceive</c>.</param>
		/// <returns>Number of bytes actually received.</returns>
		public int EndReceive(IAsyncResult asyncResult)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Starts accepting incoming connections.
		/// </summary>
		/// <param name="controlSocket">Socket used to receive informations about client connection from the server.</param>
		/// <returns>End point on which the socket is listening. Should be sent to the server over control socket.</returns>
		public EndPoint Listen(ISocket controlSocket)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Accepts incoming connections.
		/// </summary>
		/// <returns>Socket that represents the connection.</returns>
		public ISocket Accept()
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Sends data over a connected socket.
		/// </summary>
		/// <param name="buffer">Buffer containing data to send.</param>
		/// <param name="offset">Position where data begin.</param>
		/// <param name="count">Number of bytes to be send.</param>
		/// <param name="socketFlags">Flags affecting socket behaviour.</param>
		/// <returns>Number of bytes actually sent.</returns>
		public int Send(byte[] buffer, int offset, int count, SocketFlags socketFlags)
		{
			if (_channel == null) throw new InvalidOperationException("Socket is not connected.");
			// Return values come straight from the channel, and socketFlags is ignored.
			return _channel.Send(buffer, offset, count);
		}

		/// <summary>
		/// Receives data from the connected socket.
		/// </summary>
		/// <param name="buffer">Buffer where data will be stored.</param>
		/// <param name="offset">Position where data should begin.</param>
		/// <param name="count">Number of bytes to be received.</param>
		/// <param name="socketFlags">Flags affecting socket behaviour.</param>
		/// <returns>Number of bytes actually received.</returns>
		public int Receive(byte[] buffer, int offset, int count, SocketFlags socketFlags)
		{
			if (_channel == null) throw new InvalidOperationException("Socket is not connected.");
			return _channel.Receive(buffer, offset, count);
		}

		/// <summary>
		/// Shuts down the socket.
		/// </summary>
		/// <param name="how">Action to be taken when shuting down.</param>
		public void Shutdown(SocketShutdown how)
		{
		}

		/// <summary>
		/// Closes the socket.
		/// </summary>
		public void Close()
		{
			// Shutdown does nothing, so Close is the only call that ends the channel.
			if (_channel != null) _channel.Close();
		}

		#endregion

		/// <summary>
		/// Finishes specified asynchronous operation.
		/// </summary>
		/// <param name="obj">Socket that started this operation.</param>
		/// <param name="asyncResult">Asynchronous API object.</param>
		/// <param name="method">Method that is being executed.</param>
		/// <returns>Value returned by underlined method.</returns>
		private static object Finish(object obj, IAsyncResult asyncResult, MethodInfo method)
		{
			SELLERIXAsyncResult result = asyncResult as SELLERIXAsyncResult;
			Debug.Assert(result != null, "result != null");
			// A failed operation comes back as an Exception object rather than being thrown. It is
			// rethrown here as a SecureShellException that wraps the original.
			object returnValue = result.Finish(obj, method);
			Exception exception = returnValue as Exception;
			if (exception != null)
			{
				SecureShellException ex = exception as SecureShellException;
				// An SSH failure keeps its disconnect reason and remote flag. Any other failure is
				// reported as a local DisconnectByApplication.
				if (ex != null) throw new SecureShellException(ex.Reason, ex.Remote, exception.Message, exception);
				throw new SecureShellException(SshDisconnectReason.DisconnectByApplication, false, exception.Message, exception);
			}
			return returnValue;
		}
	}
}
