using System;
using System.Net.Sockets;
using System.Text;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// One channel of a SecureShellConnection (RFC 4254, section 5): a session (pty, shell, exec)
	/// or a direct-tcpip tunnel. Received data are buffered until Receive takes them; the window
	/// granted to the server grows back as they are taken.
	/// </summary>
	public class SecureShellChannel
	{
		private readonly SecureShellConnection _session;
		private readonly uint _localId;
		private uint _remoteId;
		private uint _remoteWindow;
		private uint _remoteMaxPacket;
		private uint _consumed;
		private uint _localWindow = SecureShellConnection.LocalWindowSize;
		private SecureShellChannelState _state;
		private ChannelOpenFailure _openFailure;
		private SshChannelRequestResult _requestResult;
		private bool _eof, _closeSent, _closeReceived;
		private byte[] _buffer = new byte[4096];
		private int _bufferStart, _bufferCount;
		private int _timeoutStart = Environment.TickCount;

		internal SecureShellChannel(SecureShellConnection session, uint localId)
		{
			_session = session;
			_localId = localId;
		}

		internal SecureShellConnection Session
		{
			get { return _session; }
		}

		internal uint LocalId
		{
			get { return _localId; }
		}

		internal SecureShellChannelState State
		{
			get { return _state; }
		}

		internal ChannelOpenFailure OpenFailure
		{
			get { return _openFailure; }
		}

		/// <summary>
		/// Bytes received and not yet taken.
		/// </summary>
		internal int Available
		{
			get { lock (_session.SyncRoot) return _bufferCount; }
		}

		/// <summary>
		/// Restarts the time the channel waits for the server (Send waiting for window space).
		/// </summary>
		internal void ResetTimeout()
		{
			_timeoutStart = Environment.TickCount;
		}

		private int Remaining()
		{
			if (_session.Timeout <= 0)
				return -1;
			return Math.Max(0, _session.Timeout - unchecked(Environment.TickCount - _timeoutStart));
		}

		/// <summary>
		/// Processes the packets already received; with wait, first waits (within the timeout)
		/// for data or the end of the channel.
		/// </summary>
		internal void ProcessIfAvailable(bool wait)
		{
			if (wait)
				_session.WaitFor(delegate { return _bufferCount > 0 || _state != SecureShellChannelState.Connected; }, Remaining());
			_session.ProcessAvailable();
		}

		/// <summary>
		/// Like Socket.Poll: readable when data wait or the channel ended, writable while the
		/// server's window has room.
		/// </summary>
		internal bool Poll(int microSeconds, SelectMode mode)
		{
			int timeout = microSeconds < 0 ? -1 : microSeconds / 1000;
			switch (mode)
			{
				case SelectMode.SelectRead:
					return _session.WaitFor(delegate { return _bufferCount > 0 || _eof || _state != SecureShellChannelState.Connected; }, timeout);
				case SelectMode.SelectWrite:
					return _session.WaitFor(delegate { return _state == SecureShellChannelState.Connected && _remoteWindow > 0; }, timeout);
				default:
					return false;
			}
		}

		/// <summary>
		/// Sends a channel request; with wantReply, waits for the server's success or failure.
		/// </summary>
		internal void Request(string requestType, bool wantReply, params object[] fields)
		{
			lock (_session.SyncRoot)
				_requestResult = SshChannelRequestResult.None;
			_session.SendPacket(new ChannelRequest(_remoteId, requestType, wantReply, fields));
			if (!wantReply)
				return;
			if (!_session.WaitFor(delegate { return _requestResult != SshChannelRequestResult.None || _state != SecureShellChannelState.Connected; }, _session.ReplyTimeout))
				throw new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.Timeout);
			if (_requestResult != SshChannelRequestResult.OK)
				throw new SecureShellException(SshDisconnectReason.Unspecified, SshStrings.ChannelRequestFailed);
		}

		/// <summary>
		/// Sends count bytes, in packets that fit the server's window and packet size.
		/// </summary>
		public int Send(byte[] buffer, int offset, int count)
		{
			int sent = 0;
			ResetTimeout();
			while (sent < count)
			{
				if (!_session.WaitFor(delegate { return _remoteWindow > 0 || _state != SecureShellChannelState.Connected || _closeSent; }, Remaining()))
					throw new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.Timeout);
				int chunk;
				lock (_session.SyncRoot)
				{
					if (_state != SecureShellChannelState.Connected || _closeSent)
						throw new SecureShellException(SshDisconnectReason.DisconnectByApplication, SshStrings.ChannelClosed);
					chunk = (int)Math.Min((uint)(count - sent), Math.Min(_remoteWindow, Math.Min(_remoteMaxPacket, SecureShellConnection.LocalMaxPacket)));
					_remoteWindow -= (uint)chunk;
				}
				_session.SendPacket(new ChannelData(_remoteId, buffer, offset + sent, chunk));
				sent += chunk;
			}
			return sent;
		}

		/// <summary>
		/// Waits for data and returns up to count bytes; 0 once the server has ended the channel
		/// and every byte is taken.
		/// </summary>
		public int Receive(byte[] buffer, int offset, int count)
		{
			return Receive(buffer, offset, count, -1);
		}

		/// <summary>
		/// As Receive, waiting at most timeout milliseconds (negative: no limit); -1 when nothing
		/// came in time.
		/// </summary>
		internal int Receive(byte[] buffer, int offset, int count, int timeout)
		{
			if (!_session.WaitFor(delegate { return _bufferCount > 0 || _eof || _state == SecureShellChannelState.Closed; }, timeout))
				return -1;
			int n;
			Packet adjust = null;
			lock (_session.SyncRoot)
			{
				n = Math.Min(count, _bufferCount);
				Array.Copy(_buffer, _bufferStart, buffer, offset, n);
				_bufferStart += n;
				_bufferCount -= n;
				_consumed += (uint)n;
				if (_consumed >= SecureShellConnection.LocalWindowSize / 2 && _state == SecureShellChannelState.Connected && !_closeSent)
				{
					adjust = new ChannelWindowAdjust(_remoteId, _consumed);
					_localWindow += _consumed;
					_consumed = 0;
				}
			}
			if (adjust != null)
				_session.SendPacket(adjust);
			return n;
		}

		/// <summary>
		/// Closes the channel (the server's data still buffered can be received).
		/// </summary>
		public void Close()
		{
			Packet close = null;
			lock (_session.SyncRoot)
			{
				if (_state == SecureShellChannelState.Connected && !_closeSent)
				{
					_closeSent = true;
					close = new ChannelSimple(PacketType.SSH_MSG_CHANNEL_CLOSE, _remoteId);
				}
				_state = SecureShellChannelState.Closed;
			}
			if (close != null && _session.IsConnected)
				_session.SendPacket(close);
		}

		private void Append(byte[] data)
		{
			if (_bufferStart + _bufferCount + data.Length > _buffer.Length)
			{
				byte[] buffer = _buffer;
				if (_bufferCount + data.Length > _buffer.Length)
					buffer = new byte[Math.Max(_buffer.Length * 2, _bufferCount + data.Length)];
				Array.Copy(_buffer, _bufferStart, buffer, 0, _bufferCount);
				_buffer = buffer;
				_bufferStart = 0;
			}
			Array.Copy(data, 0, _buffer, _bufferStart + _bufferCount, data.Length);
			_bufferCount += data.Length;
		}

		/// <summary>
		/// Handles a channel message for this channel (called under SyncRoot); returns the reply
		/// to send, if any.
		/// </summary>
		internal Packet Dispatch(byte[] payload, Encoding encoding)
		{
			var parser = new PacketParser(payload, 0, payload.Length, encoding);
			PacketType type = (PacketType)parser.ReadByte();
			parser.ReadUInt32();
			switch (type)
			{
				case PacketType.SSH_MSG_CHANNEL_OPEN_CONFIRMATION:
					var confirmation = new ChannelOpenConfirmation(payload, 0, payload.Length, encoding);
					_remoteId = confirmation.SenderChannel;
					_remoteWindow = confirmation.InitialWindowSize;
					_remoteMaxPacket = confirmation.MaximumPacketSize;
					_state = SecureShellChannelState.Connected;
					return null;

				case PacketType.SSH_MSG_CHANNEL_OPEN_FAILURE:
					_openFailure = new ChannelOpenFailure(payload, 0, payload.Length, encoding);
					_state = SecureShellChannelState.Closed;
					_session.RemoveChannel(this);
					return null;

				case PacketType.SSH_MSG_CHANNEL_WINDOW_ADJUST:
					uint bytesToAdd = new ChannelWindowAdjust(payload, 0, payload.Length, encoding).BytesToAdd;
					_remoteWindow = (uint)Math.Min((ulong)_remoteWindow + bytesToAdd, uint.MaxValue);
					ResetTimeout();
					return null;

				case PacketType.SSH_MSG_CHANNEL_DATA:
				case PacketType.SSH_MSG_CHANNEL_EXTENDED_DATA:
					// stderr (extended data) is received with the rest.
					byte[] data = type == PacketType.SSH_MSG_CHANNEL_DATA
						? parser.ReadBytes()
						: new ChannelExtendedData(payload, 0, payload.Length, encoding).Data;
					if ((uint)data.Length > _localWindow)
						throw new SecureShellException(SshDisconnectReason.ProtocolError, SshStrings.WindowOverflow);
					_localWindow -= (uint)data.Length;
					Append(data);
					return null;

				case PacketType.SSH_MSG_CHANNEL_EOF:
					_eof = true;
					return null;

				case PacketType.SSH_MSG_CHANNEL_CLOSE:
					_eof = _closeReceived = true;
					_state = SecureShellChannelState.Closed;
					_session.RemoveChannel(this);
					if (_closeSent)
						return null;
					_closeSent = true;
					return new ChannelSimple(PacketType.SSH_MSG_CHANNEL_CLOSE, _remoteId);

				case PacketType.SSH_MSG_CHANNEL_REQUEST:
					// exit-status, exit-signal, keepalive@openssh.com: none needs an answer but failure.
					if (new ChannelRequest(payload, 0, payload.Length, encoding).WantReply)
						return new ChannelSimple(PacketType.SSH_MSG_CHANNEL_FAILURE, _remoteId);
					return null;

				case PacketType.SSH_MSG_CHANNEL_SUCCESS:
					_requestResult = SshChannelRequestResult.OK;
					return null;

				default:
					_requestResult = SshChannelRequestResult.Failure;
					return null;
			}
		}
	}
}
