using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Telnet connection (RFC 854) over TCP. Every option the server asks for or offers is
	/// refused (DO gets WONT, WILL gets DONT), subnegotiations are skipped, and the data bytes are
	/// handed on.
	/// </summary>
	public class TelnetClient
	{
		private const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;

		private readonly TcpClient _client;
		private readonly NetworkStream _stream;
		private readonly byte[] _input = new byte[4096];
		private int _state;
		private byte _command;

		public TelnetClient(string host, int port)
		{
			_client = new TcpClient();
			_client.Connect(host, port);
			_stream = _client.GetStream();
		}

		internal bool IsConnected
		{
			get { return _client.Connected; }
		}

		/// <summary>
		/// Sends text; a 255 byte is doubled as the protocol requires.
		/// </summary>
		internal void Send(string text)
		{
			var data = new List<byte>();
			foreach (byte b in Encoding.UTF8.GetBytes(text))
			{
				data.Add(b);
				if (b == IAC)
					data.Add(IAC);
			}
			_stream.Write(data.ToArray(), 0, data.Count);
		}

		/// <summary>
		/// Receives data bytes into buffer, waiting up to timeout milliseconds; -1 when none came
		/// in time, 0 when the server closed the connection.
		/// </summary>
		internal int Receive(byte[] buffer, int timeout)
		{
			while (true)
			{
				if (!_client.Client.Poll(timeout < 0 ? -1 : timeout * 1000, SelectMode.SelectRead))
					return -1;
				int read = _stream.Read(_input, 0, Math.Min(_input.Length, buffer.Length));
				if (read == 0)
					return 0;
				int count = 0;
				var replies = new List<byte>();
				for (int i = 0; i < read; i++)
				{
					byte b = _input[i];
					switch (_state)
					{
						case 0:
							if (b == IAC)
								_state = 1;
							else if (b != 0)
								buffer[count++] = b;
							break;
						case 1:
							if (b == IAC)
							{
								buffer[count++] = b;
								_state = 0;
							}
							else if (b >= WILL && b <= DONT)
							{
								_command = b;
								_state = 2;
							}
							else
								_state = b == SB ? 3 : 0;
							break;
						case 2:
							if (_command == DO || _command == WILL)
								replies.AddRange(new byte[] { IAC, _command == DO ? WONT : DONT, b });
							_state = 0;
							break;
						case 3:
							if (b == IAC)
								_state = 4;
							break;
						default:
							_state = b == SE ? 0 : 3;
							break;
					}
				}
				if (replies.Count > 0)
					_stream.Write(replies.ToArray(), 0, replies.Count);
				if (count > 0)
					return count;
			}
		}

		internal void Close()
		{
			_client.Close();
		}
	}
}
