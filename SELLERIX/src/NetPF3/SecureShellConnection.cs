using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using SELLERIX.Diagnostics;
using SELLERIX.Security.Cryptography;
using SELLERIX.Utility;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// SSH-2 client connection: version exchange, key exchange and packet framing (RFC 4253),
	/// password and keyboard-interactive user authentication (RFC 4252, RFC 4256) and channels
	/// (RFC 4254). Incoming packets are read by whichever thread waits for something: one thread
	/// at a time reads and dispatches a packet, the others wait for its result.
	/// </summary>
	public class SecureShellConnection
	{
		private const string ClientVersion = "SSH-2.0-SELLERIX_NetPF3";
		internal const uint LocalWindowSize = 0x200000;
		internal const uint LocalMaxPacket = 0x8000;
		private const int MaxPacketLength = 0x40000;

		private readonly object _readLock = new object();
		private readonly object _writeLock = new object();
		private readonly object _sync = new object();
		private readonly Encoding _encoding = Encoding.UTF8;
		private readonly Dictionary<uint, SecureShellChannel> _channels = new Dictionary<uint, SecureShellChannel>();
		private uint _nextChannel;

		private SecureShellConfig _config = new SecureShellConfig();
		private int _timeout = 60000;
		private Socket _socket;
		private readonly byte[] _input = new byte[16384];
		private int _inputStart, _inputEnd;
		private byte[] _packet = new byte[0x9000];
		private byte[] _output = new byte[0];
		private ConnectionStateBase _readState, _writeState;
		private string _serverId;
		private byte[] _sessionId;
		private bool _inKeyExchange;
		private bool _serviceAccepted;
		private bool _authenticated;
		private SecureShellSessionState _state;
		private SecureShellException _error;

		/// <summary>
		/// Raised after the first key exchange with the server's host key; a handler that leaves
		/// Accept false makes the connection fail. Without a handler every key is accepted.
		/// </summary>
		public event EventHandler<HostKeyVerifyingEventArgs> HostKeyVerifying;

		/// <summary>
		/// Raised when the server sends a banner during authentication.
		/// </summary>
		public event EventHandler<BannerEventArgs> Banner;

		public SecureShellConnection()
		{
		}

		/// <summary>
		/// Milliseconds to wait for the server's replies; 0 or less waits without limit.
		/// </summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		internal SecureShellConfig Config
		{
			get { return _config; }
			set { _config = value; }
		}

		internal object SyncRoot
		{
			get { return _sync; }
		}

		internal int ReplyTimeout
		{
			get { return _timeout > 0 ? _timeout : -1; }
		}

		internal bool IsConnected
		{
			get { return _state == SecureShellSessionState.Ready && _socket.Connected; }
		}

		internal bool IsAuthenticated
		{
			get { return _authenticated; }
		}

		/// <summary>
		/// True when received bytes wait to be processed.
		/// </summary>
		internal bool HasDataToProcess
		{
			get
			{
				if (_inputStart < _inputEnd) return true;
				Socket socket = _socket;
				return socket != null && _state == SecureShellSessionState.Ready && socket.Available > 0;
			}
		}

		internal void Log(TraceEventType eventType, LogCategory category, string message)
		{
			if (XTraceInternal.HasListeners())
				XTraceInternal.WriteLine(XTraceInternal.EventCache, this, eventType, 0, message, category.ToString());
		}

		#region Connecting and key exchange

		/// <summary>
		/// Connects to host:port, exchanges versions and keys.
		/// </summary>
		public void Connect(string host, int port)
		{
			lock (_sync)
			{
				if (_state != SecureShellSessionState.None)
					throw new InvalidOperationException(SshStrings.CannotConnect);
				_state = SecureShellSessionState.Connecting;
			}
			try
			{
				Log(TraceEventType.Information, LogCategory.Info, string.Format(CultureInfo.InvariantCulture, "Connecting to {0}:{1}.", host, port));
				IPAddress[] addresses = Dns.GetHostAddresses(host);
				_socket = new Socket(addresses[0].AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				IAsyncResult connect = _socket.BeginConnect(addresses, port, null, null);
				if (!connect.AsyncWaitHandle.WaitOne(ReplyTimeout))
					throw new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.Timeout);
				_socket.EndConnect(connect);
				_socket.NoDelay = true;
				_socket.ReceiveTimeout = _timeout > 0 ? _timeout : 0;

				Send(Encoding.ASCII.GetBytes(ClientVersion + "\r\n"));
				ReadServerVersion();
				_readState = new ConnectionStateRead(null, new NullMac(), new NullCipher(), false);
				_writeState = new ConnectionStateWrite(null, new NullMac(), new NullCipher(), false);
				_state = SecureShellSessionState.KeyExchange;
				KeyExchange(null);
				_state = SecureShellSessionState.Ready;
			}
			catch (Exception e)
			{
				throw Fail(e as SecureShellException ?? new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.ConnectionFailed, e));
			}
		}

		private void ReadServerVersion()
		{
			// Lines before the identification string are allowed (RFC 4253, section 4.2).
			for (int lines = 0; ; lines++)
			{
				if (lines > 50)
					throw new SecureShellException(SshDisconnectReason.ProtocolError, SshStrings.WelcomeMessageTooLong);
				var line = new List<byte>();
				byte[] one = new byte[1];
				while (true)
				{
					Take(one, 0, 1);
					if (one[0] == '\n') break;
					if (line.Count > 1024)
						throw new SecureShellException(SshDisconnectReason.ProtocolError, SshStrings.WelcomeMessageTooLong);
					line.Add(one[0]);
				}
				string text = Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
				if (!text.StartsWith("SSH-", StringComparison.Ordinal))
					continue;
				if (!text.StartsWith("SSH-2.0-", StringComparison.Ordinal) && !text.StartsWith("SSH-1.99-", StringComparison.Ordinal))
					throw new SecureShellException(SshDisconnectReason.ProtocolVersionNotSupported, SshStrings.UnsupportedProtocol);
				_serverId = text;
				Log(TraceEventType.Information, LogCategory.Response, text);
				return;
			}
		}

		/// <summary>
		/// One key exchange (RFC 4253, section 7): started by the client after the version
		/// exchange, or by the server's KEXINIT (serverKexInit) later on. Other packets wait
		/// until it ends.
		/// </summary>
		private void KeyExchange(byte[] serverKexInit)
		{
			var clientKex = new TransportKexInit(_config, _serverId);
			byte[] I_C = Serialize(clientKex);
			lock (_writeLock)
			{
				_inKeyExchange = true;
				WritePayload(I_C);
			}

			byte[] I_S = serverKexInit ?? ReceivePacket(SshLayer.Transport);
			var serverKex = new TransportKexInit(I_S, 0, I_S.Length, EncodingTools.ASCII);
			SecureShellKeyExchangeAlgorithm kex;
			SecureShellHostKeyAlgorithm hostKeyAlgorithm;
			IHashTransform hash;
			SshNegotiation negotiation = serverKex.GetNegotiation(clientKex, out kex, out hostKeyAlgorithm, out hash);
			SshSymmetricAlgorithm cipherC2S = serverKex.GetClientToServerEncryption(clientKex);
			SshSymmetricAlgorithm cipherS2C = serverKex.GetServerToClientEncryption(clientKex);
			SshHashAlgorithm macC2S = serverKex.GetClientToServerMac(clientKex);
			SshHashAlgorithm macS2C = serverKex.GetServerToClientMac(clientKex);
			if (negotiation == null || cipherC2S == null || cipherS2C == null || macC2S == null || macS2C == null)
				throw new SecureShellException(SshDisconnectReason.KeyExchangeFailed, SshStrings.NoCommonAlgorithms);
			Log(TraceEventType.Verbose, LogCategory.Info, string.Format(CultureInfo.InvariantCulture, "Key exchange {0}, host key {1}, ciphers {2}/{3}, MACs {4}/{5}, compression {6}.",
				kex, hostKeyAlgorithm, cipherC2S.Name, cipherS2C.Name, macC2S.Name, macS2C.Name, serverKex.GetClientToServerCompression(clientKex) ?? "none"));

			// A wrong guess of the server's first key exchange packet is discarded.
			if (serverKex.FirstKexPacketFollows && !serverKex.WasCorrectGuess(clientKex))
				ReceivePacket(SshLayer.Transport);

			byte[] K, H;
			SecureShellPublicKey serverKey;
			negotiation.Negotiate(this, Encoding.ASCII.GetBytes(ClientVersion), Encoding.ASCII.GetBytes(_serverId), I_C, I_S, out K, out H, out serverKey);
			if (_sessionId == null)
			{
				_sessionId = H;
				VerifyHostKey(serverKey);
			}

			// The new states carry on the sequence numbers, so each is made after NEWKEYS passed.
			var parameters = new SecurityParameters(hash, K, H, _sessionId);
			lock (_writeLock)
			{
				WritePayload(Serialize(new TransportNewKeys()));
				ConnectionStateBase write = CreateState(true, parameters, cipherC2S, macC2S, serverKex.GetClientToServerCompression(clientKex));
				_writeState.Clear();
				_writeState = write;
			}
			byte[] newKeys = ReceivePacket(SshLayer.Transport);
			new TransportNewKeys(newKeys, 0, newKeys.Length, EncodingTools.ASCII);
			ConnectionStateBase read = CreateState(false, parameters, cipherS2C, macS2C, serverKex.GetServerToClientCompression(clientKex));
			_readState.Clear();
			_readState = read;

			lock (_writeLock)
				_inKeyExchange = false;
			lock (_sync)
				Monitor.PulseAll(_sync);
			Log(TraceEventType.Verbose, LogCategory.Info, "Keys exchanged.");
		}

		private void VerifyHostKey(SecureShellPublicKey serverKey)
		{
			EventHandler<HostKeyVerifyingEventArgs> handler = HostKeyVerifying;
			if (handler == null)
				return;
			byte[] blob = serverKey.GetKeyBlob();
			var e = new HostKeyVerifyingEventArgs(null, serverKey, blob, Convert.ToBase64String(blob), serverKey.KeyAlgorithmId);
			handler(this, e);
			if (!e.Accept)
				throw new SecureShellException(SshDisconnectReason.HostKeyNotVerifiable, SshStrings.ServerKeyRejected);
		}

		/// <summary>
		/// Keys of one direction (RFC 4253, section 7.2): IV 'A'/'B', key 'C'/'D', MAC key
		/// 'E'/'F' for client to server and server to client.
		/// </summary>
		private ConnectionStateBase CreateState(bool write, SecurityParameters parameters, SshSymmetricAlgorithm cipher, SshHashAlgorithm mac, string compression)
		{
			string name = cipher.Name.Split('-')[0];
			int keySize, blockSize;
			switch (name)
			{
				case "aes128": keySize = 16; blockSize = 16; break;
				case "aes192": keySize = 24; blockSize = 16; break;
				case "aes256": keySize = 32; blockSize = 16; break;
				case "3des": keySize = 24; blockSize = 8; break;
				case "blowfish": keySize = 16; blockSize = 8; break;
				case "twofish": keySize = 32; blockSize = 16; break;
				case "twofish128": keySize = 16; blockSize = 16; break;
				case "twofish192": keySize = 24; blockSize = 16; break;
				case "twofish256": keySize = 32; blockSize = 16; break;
				case "arcfour256": keySize = 32; blockSize = 0; break;
				default: keySize = 16; blockSize = 0; break;
			}
			byte[] iv = parameters.DeriveKey(write ? 'A' : 'B', Math.Max(blockSize, 1));
			byte[] key = parameters.DeriveKey(write ? 'C' : 'D', keySize);

			ICryptoTransform transform;
			if (blockSize == 0)
			{
				// arcfour128/arcfour256 drop the first 1536 bytes of key stream (RFC 4345).
				SymmetricAlgorithm rc4 = CryptoHelper.CreateSymmetricAlgorithm(cipher.CipherId, default(CipherMode), PaddingMode.None);
				transform = write ? rc4.CreateEncryptor(key, null) : rc4.CreateDecryptor(key, null);
				if (name != "arcfour")
					transform.TransformBlock(new byte[1536], 0, 1536, new byte[1536], 0);
			}
			else if (cipher.Name.EndsWith("-ctr", StringComparison.Ordinal))
			{
				SymmetricAlgorithm algorithm = CryptoHelper.CreateSymmetricAlgorithm(cipher.CipherId, CipherMode.ECB, PaddingMode.None);
				transform = new CtrTransform(algorithm.CreateEncryptor(key, new byte[blockSize]), iv);
			}
			else
			{
				SymmetricAlgorithm algorithm = CryptoHelper.CreateSymmetricAlgorithm(cipher.CipherId, CipherMode.CBC, PaddingMode.None);
				transform = write ? algorithm.CreateEncryptor(key, iv) : algorithm.CreateDecryptor(key, iv);
			}

			var hashing = new HashingAlgorithm(mac.Algorithm);
			hashing.KeyMode = HashingAlgorithmKeyMode.HMAC;
			hashing.SetKey(parameters.DeriveKey(write ? 'E' : 'F', mac.KeyLength));
			IHashTransform macTransform = hashing.CreateTransform();
			if (mac.MacLength * 8 < macTransform.HashSize)
				macTransform = new TruncatedMac(macTransform, mac.MacLength);

			bool zlib = compression != null;
			ConnectionStateBase state = write
				? (ConnectionStateBase)new ConnectionStateWrite(_writeState, macTransform, transform, zlib)
				: new ConnectionStateRead(_readState, macTransform, transform, zlib);
			// zlib@openssh.com starts after authentication (OnAuthenticated), zlib at once.
			if (compression == "zlib" || (zlib && _authenticated))
				state.StartCompression();
			return state;
		}

		#endregion

		#region Packets

		private byte[] Serialize(Packet packet)
		{
			var output = new EnhancedMemoryStream(_encoding);
			packet.Write(output);
			return output.ToArray();
		}

		internal void SendPacket(Packet packet)
		{
			SendPacket(packet, false);
		}

		/// <summary>
		/// Sends a packet. Transport packets (key exchange, disconnect) go out at once; the others
		/// wait while a key exchange runs.
		/// </summary>
		internal void SendPacket(Packet packet, bool transport)
		{
			byte[] payload = Serialize(packet);
			while (true)
			{
				lock (_writeLock)
				{
					if (transport || !_inKeyExchange)
					{
						WritePayload(payload);
						return;
					}
				}
				lock (_sync)
				{
					CheckOpen();
					Monitor.Wait(_sync, 500);
				}
			}
		}

		private void WritePayload(byte[] payload)
		{
			CheckOpen();
			int size = payload.Length + payload.Length / 8 + 256;
			if (_output.Length < size)
				_output = new byte[size];
			int count = _writeState.EncodePacket(payload, payload.Length, _output);
			try
			{
				Send(_output, count);
			}
			catch (Exception e)
			{
				throw Fail(new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.ErrorWhileSending, e));
			}
		}

		private void Send(byte[] data)
		{
			Send(data, data.Length);
		}

		private void Send(byte[] data, int count)
		{
			for (int sent = 0; sent < count; )
				sent += _socket.Send(data, sent, count - sent, SocketFlags.None);
		}

		/// <summary>
		/// Copies count received bytes into buffer, reading the socket as needed.
		/// </summary>
		private void Take(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				if (_inputStart == _inputEnd)
				{
					_inputStart = 0;
					_inputEnd = _socket.Receive(_input, 0, _input.Length, SocketFlags.None);
					if (_inputEnd == 0)
						throw new SecureShellException(SshDisconnectReason.ConnectionLost, true, _serverId == null ? SshStrings.ConnectionClosedNotSsh : SshStrings.ConnectionClosed, null);
				}
				int n = Math.Min(count, _inputEnd - _inputStart);
				Array.Copy(_input, _inputStart, buffer, offset, n);
				_inputStart += n;
				offset += n;
				count -= n;
			}
		}

		/// <summary>
		/// Reads and decodes one packet; null when none arrives within wait milliseconds
		/// (negative: no limit).
		/// </summary>
		private byte[] ReadPacket(int wait)
		{
			if (_inputStart == _inputEnd && !_socket.Poll(wait < 0 ? -1 : Math.Min(wait, 2000000) * 1000, SelectMode.SelectRead))
				return null;
			ConnectionStateBase state = _readState;
			int block = state.MinBlockSize;
			Take(_packet, 0, block);
			int total = state.DecodeHeader(_packet);
			if (total > MaxPacketLength)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format(CultureInfo.InvariantCulture, SshStrings.ReceivedPacketTooLong, total));
			if (total > _packet.Length)
			{
				byte[] packet = new byte[total];
				Array.Copy(_packet, packet, block);
				_packet = packet;
			}
			Take(_packet, block, total - block);
			byte[] data;
			int count = state.DecodePacket(_packet, out data);
			byte[] payload = new byte[count];
			Array.Copy(data, payload, count);
			return payload;
		}

		/// <summary>
		/// Next packet of the key exchange or authentication; ignore and debug messages are
		/// skipped, banners raised, a disconnect thrown.
		/// </summary>
		internal byte[] ReceivePacket(SshLayer layer)
		{
			while (true)
			{
				byte[] payload = ReadPacket(ReplyTimeout);
				if (payload == null)
					throw new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.Timeout);
				switch ((PacketType)payload[0])
				{
					case PacketType.Disconnect:
						throw Disconnected(payload);
					case PacketType.Ignore:
					case PacketType.Debug:
					case PacketType.Unknown:
						continue;
					case PacketType.SSH_MSG_USERAUTH_BANNER:
						if (layer != SshLayer.Authentication)
							return payload;
						EventHandler<BannerEventArgs> banner = Banner;
						if (banner != null)
							banner(this, new BannerEventArgs(null, new UserAuthBanner(payload, 0, payload.Length, _encoding).Message));
						continue;
					default:
						return payload;
				}
			}
		}

		private SecureShellException Disconnected(byte[] payload)
		{
			var disconnect = new TransportDisconnect(payload, 0, payload.Length, _encoding);
			return new SecureShellException(disconnect.Reason, true, disconnect.Description, null);
		}

		/// <summary>
		/// Marks the connection failed with e (the first error stays) and closes the socket.
		/// </summary>
		private SecureShellException Fail(Exception e)
		{
			var error = e as SecureShellException ?? new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.ConnectionLost, e);
			lock (_sync)
			{
				if (_error == null)
					_error = error;
				_state = SecureShellSessionState.Closed;
				Monitor.PulseAll(_sync);
			}
			if (_socket != null)
				_socket.Close();
			return error;
		}

		private void CheckOpen()
		{
			if (_state == SecureShellSessionState.Closed)
				throw new SecureShellException(_error.Reason, _error.Remote, _error.Message, _error);
		}

		/// <summary>
		/// Waits until condition (evaluated under SyncRoot) holds, reading and dispatching packets
		/// while no other thread does. False when timeout milliseconds pass first (negative: no
		/// limit).
		/// </summary>
		internal bool WaitFor(Func<bool> condition, int timeout)
		{
			int start = Environment.TickCount;
			while (true)
			{
				lock (_sync)
				{
					if (condition())
						return true;
					CheckOpen();
				}
				int wait = 500;
				if (timeout >= 0)
				{
					wait = Math.Min(wait, timeout - unchecked(Environment.TickCount - start));
					if (wait <= 0)
						return false;
				}
				if (Monitor.TryEnter(_readLock))
				{
					try
					{
						ProcessPacket(wait);
					}
					finally
					{
						Monitor.Exit(_readLock);
					}
				}
				else
				{
					lock (_sync)
					{
						if (!condition())
							Monitor.Wait(_sync, wait);
					}
				}
			}
		}

		/// <summary>
		/// Processes the packets already received, without waiting.
		/// </summary>
		internal void ProcessAvailable()
		{
			while (HasDataToProcess && Monitor.TryEnter(_readLock))
			{
				try
				{
					ProcessPacket(0);
				}
				finally
				{
					Monitor.Exit(_readLock);
				}
			}
		}

		/// <summary>
		/// Reads one packet (waiting up to wait milliseconds) and dispatches it. The caller holds
		/// the read lock.
		/// </summary>
		private void ProcessPacket(int wait)
		{
			try
			{
				CheckOpen();
				byte[] payload = ReadPacket(wait);
				if (payload != null)
					Dispatch(payload);
			}
			catch (Exception e)
			{
				throw Fail(e);
			}
			finally
			{
				lock (_sync)
					Monitor.PulseAll(_sync);
			}
		}

		private void Dispatch(byte[] payload)
		{
			PacketType type = (PacketType)payload[0];
			switch (type)
			{
				case PacketType.SSH_MSG_KEXINIT:
					KeyExchange(payload);
					return;
				case PacketType.Disconnect:
					throw Disconnected(payload);
				case PacketType.Ignore:
				case PacketType.Debug:
				case PacketType.Unknown:
				case PacketType.SSH_MSG_REQUEST_SUCCESS:
				case PacketType.SSH_MSG_REQUEST_FAILURE:
					return;
				case PacketType.SSH_MSG_GLOBAL_REQUEST:
					if (new ConnectGlobalRequest(payload, 0, payload.Length, _encoding).WantReply)
						SendPacket(new ConnectRequestFailure());
					return;
				case PacketType.SSH_MSG_CHANNEL_OPEN:
					// Channels opened by the server (forwarded ports, X11, agent) are refused.
					var parser = new PacketParser(payload, 1, payload.Length - 1, _encoding);
					parser.ReadString();
					SendPacket(new ChannelOpenFailure(parser.ReadUInt32(), 1, "Administratively prohibited."));
					return;
			}
			if (type < PacketType.SSH_MSG_CHANNEL_OPEN_CONFIRMATION || type > PacketType.SSH_MSG_CHANNEL_FAILURE)
			{
				SendPacket(new TransportUnimplemented(unchecked(_readState.Sequence - 1)));
				return;
			}
			uint recipient = new PacketParser(payload, 1, payload.Length - 1, _encoding).ReadUInt32();
			Packet reply;
			lock (_sync)
			{
				SecureShellChannel channel;
				if (!_channels.TryGetValue(recipient, out channel))
					throw new SecureShellException(SshDisconnectReason.ProtocolError, SshStrings.InvalidChannel);
				reply = channel.Dispatch(payload, _encoding);
			}
			if (reply != null)
				SendPacket(reply);
		}

		#endregion

		#region Authentication

		/// <summary>
		/// Authenticates with the password method, then keyboard-interactive where the server
		/// offers it, answering its hidden prompts with the password.
		/// </summary>
		public void Authenticate(string userName, string password)
		{
			Authenticate(userName, password, delegate(object sender, KeyboardInteractiveAuthenticationEventArgs e)
			{
				foreach (KeyboardInteractiveRequest request in e.Requests)
					if (!request.Echo)
						request.Response = password;
			});
		}

		internal void Authenticate(string userName, string password, EventHandler<KeyboardInteractiveAuthenticationEventArgs> keyboardInteractiveHandler)
		{
			string refusal = null;
			lock (_readLock)
			{
				CheckOpen();
				if (_authenticated)
					throw new InvalidOperationException(SshStrings.AlreadyAuthenticated);
				try
				{
					if (!_serviceAccepted)
					{
						SendPacket(new TransportServiceRequest("ssh-userauth"));
						byte[] accept = ReceivePacket(SshLayer.Authentication);
						new TransportServiceAccept(accept, 0, accept.Length, _encoding);
						_serviceAccepted = true;
					}

					Log(TraceEventType.Information, LogCategory.Command, "Password authentication of " + userName + ".");
					SendPacket(new UserAuthRequest(userName, "ssh-connection", "password", false, password));
					byte[] reply = ReceivePacket(SshLayer.Authentication);
					bool success = reply[0] == (byte)PacketType.SSH_MSG_USERAUTH_SUCCESS;
					string[] methods = null;
					if (reply[0] == (byte)PacketType.SSH_MSG_USERAUTH_PASSWD_CHANGEREQ)
						refusal = SshStrings.MustChangePassword;
					else if (!success)
					{
						methods = new UserAuthFailure(reply, 0, reply.Length, _encoding).Authentications;
						if (Array.IndexOf(methods, "keyboard-interactive") >= 0)
						{
							Log(TraceEventType.Information, LogCategory.Command, "Keyboard-interactive authentication of " + userName + ".");
							success = KeyboardInteractive(userName, keyboardInteractiveHandler, out methods);
						}
						if (!success)
							refusal = Array.IndexOf(methods, "password") >= 0 || Array.IndexOf(methods, "keyboard-interactive") >= 0
								? SshStrings.InvalidPassword
								: string.Format(CultureInfo.InvariantCulture, SshStrings.NoSuitableAuthenticationMethods, string.Join(",", methods));
					}
					if (success)
					{
						_authenticated = true;
						_readState.StartCompression();
						lock (_writeLock)
							_writeState.StartCompression();
					}
				}
				catch (Exception e)
				{
					throw Fail(e);
				}
			}
			// A refusal leaves the connection open for another attempt.
			if (refusal != null)
				throw new SecureShellException(SshDisconnectReason.NoMoreAuthMethodsAvailable, refusal);
			Log(TraceEventType.Information, LogCategory.Response, "Authenticated.");
		}

		private bool KeyboardInteractive(string userName, EventHandler<KeyboardInteractiveAuthenticationEventArgs> handler, out string[] methods)
		{
			SendPacket(new UserAuthRequest(userName, "ssh-connection", "keyboard-interactive", "", ""));
			while (true)
			{
				byte[] reply = ReceivePacket(SshLayer.Authentication);
				methods = null;
				if (reply[0] == (byte)PacketType.SSH_MSG_USERAUTH_SUCCESS)
					return true;
				if (reply[0] == DefaultPacket.SSH_MSG_USERAUTH_FAILURE)
				{
					methods = new UserAuthFailure(reply, 0, reply.Length, _encoding).Authentications;
					return false;
				}
				var request = new UserAuthInfoRequest(reply, 0, reply.Length, _encoding);
				var e = new KeyboardInteractiveAuthenticationEventArgs(null, new KeyboardInteractiveRequestCollection(request.Prompts, request.Echos));
				if (request.Prompts.Length > 0)
				{
					if (handler == null)
						throw new SecureShellException(SshDisconnectReason.AuthCancelledByUser, SshStrings.AuthenticationInteractiveNoHandler);
					handler(this, e);
				}
				SendPacket(new UserAuthInfoResponse(e.Requests.GetResponses()));
			}
		}

		#endregion

		#region Channels

		/// <summary>
		/// Opens a direct-tcpip channel (RFC 4254, section 7.2): the server connects to host:port
		/// and the channel carries that connection's bytes.
		/// </summary>
		public SecureShellChannel OpenTcpIpTunnel(string host, int port)
		{
			return OpenChannel(ChannelOpen.DirectTcpIp, host, port, "127.0.0.1", 0);
		}

		internal SecureShellChannel OpenSession()
		{
			return OpenChannel(ChannelOpen.Session);
		}

		private SecureShellChannel OpenChannel(string type, params object[] fields)
		{
			SecureShellChannel channel;
			lock (_sync)
			{
				CheckOpen();
				channel = new SecureShellChannel(this, _nextChannel++);
				_channels.Add(channel.LocalId, channel);
			}
			SendPacket(new ChannelOpen(type, channel.LocalId, LocalWindowSize, LocalMaxPacket, fields));
			if (!WaitFor(delegate { return channel.State != SecureShellChannelState.None; }, ReplyTimeout))
				throw new SecureShellException(SshDisconnectReason.ConnectionLost, SshStrings.Timeout);
			ChannelOpenFailure failure = channel.OpenFailure;
			if (failure != null)
				throw new SecureShellException(SshDisconnectReason.Unspecified, string.Format(CultureInfo.InvariantCulture, SshStrings.CannotOpenChannel,
					"reason " + failure.ReasonCode, failure.Description.TrimEnd('.')));
			return channel;
		}

		internal void RemoveChannel(SecureShellChannel channel)
		{
			_channels.Remove(channel.LocalId);
		}

		internal ISocketFactory ToSocketFactory()
		{
			return new ChannelSocketFactory(this);
		}

		private class ChannelSocketFactory : ISocketFactory
		{
			private readonly SecureShellConnection _session;

			public ChannelSocketFactory(SecureShellConnection session)
			{
				_session = session;
			}

			public ISocket CreateSocket()
			{
				return new SshChannelSocket(_session);
			}
		}

		#endregion

		/// <summary>
		/// Sends a disconnect message and closes the connection.
		/// </summary>
		public void Disconnect()
		{
			if (_state == SecureShellSessionState.Closed || _socket == null)
				return;
			try
			{
				SendPacket(new TransportDisconnect((uint)SshDisconnectReason.DisconnectByApplication, "Disconnected by application."), true);
			}
			catch (SecureShellException)
			{
			}
			Fail(new SecureShellException(SshDisconnectReason.DisconnectByApplication, SshStrings.ConnectionAborted));
		}

		#region Transforms before the first key exchange

		/// <summary>
		/// No encryption: 8-byte blocks copied as they are.
		/// </summary>
		private sealed class NullCipher : ICryptoTransform
		{
			public int InputBlockSize { get { return 8; } }
			public int OutputBlockSize { get { return 8; } }
			public bool CanTransformMultipleBlocks { get { return true; } }
			public bool CanReuseTransform { get { return true; } }

			public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
			{
				Array.Copy(inputBuffer, inputOffset, outputBuffer, outputOffset, inputCount);
				return inputCount;
			}

			public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				byte[] output = new byte[inputCount];
				Array.Copy(inputBuffer, inputOffset, output, 0, inputCount);
				return output;
			}

			public void Dispose()
			{
			}
		}

		/// <summary>
		/// No MAC: an empty value (the sequence number still counts packets).
		/// </summary>
		private sealed class NullMac : IHashTransform
		{
			public int HashSize { get { return 0; } }
			public void Reset() { }
			public void Process(byte[] array, int ibStart, int cbSize) { }
			public byte[] GetHash() { return new byte[0]; }
			public void Dispose() { }
		}

		/// <summary>
		/// The first length bytes of a MAC (hmac-sha1-96, hmac-md5-96).
		/// </summary>
		private sealed class TruncatedMac : IHashTransform
		{
			private readonly IHashTransform _mac;
			private readonly int _length;

			public TruncatedMac(IHashTransform mac, int length)
			{
				_mac = mac;
				_length = length;
			}

			public int HashSize { get { return _length * 8; } }
			public void Reset() { _mac.Reset(); }
			public void Process(byte[] array, int ibStart, int cbSize) { _mac.Process(array, ibStart, cbSize); }

			public byte[] GetHash()
			{
				byte[] hash = new byte[_length];
				Array.Copy(_mac.GetHash(), hash, _length);
				return hash;
			}

			public void Dispose() { _mac.Dispose(); }
		}

		#endregion
	}
}
