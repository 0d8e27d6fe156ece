using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// An interactive shell on an authenticated SshClient: a session channel with a pseudo
	/// terminal of type "dumb" (so shells send no colour or bracketed-paste sequences) and a shell.
	/// Commands are typed as a line; WaitForData collects what the shell writes back.
	/// </summary>
	public class VirtualTerminal
	{
		private const string TerminalType = "dumb";
		// Escape sequences that a terminal interprets rather than shows (CSI, OSC, two-byte ones).
		private static readonly Regex EscapeSequence = new Regex(@"\x1B(\[[0-?]*[ -/]*[@-~]|\][^\x07\x1B]*(\x07|\x1B\\)|[@-Z\\-_])");

		private readonly SecureShellChannel _channel;
		private readonly Decoder _decoder = Encoding.UTF8.GetDecoder();
		private readonly byte[] _buffer = new byte[16384];
		private string _receivedData = "";

		public VirtualTerminal(SshClient ssh)
			: this(ssh, 80, 24)
		{
		}

		public VirtualTerminal(SshClient ssh, int columns, int rows)
		{
			_channel = ssh.Connection.OpenSession();
			_channel.Request(ChannelRequest.PtyRequest, true, TerminalType, columns, rows, 0, 0, new byte[] { 0 });
			_channel.Request(ChannelRequest.Shell, true);
		}

		public void SetScreenSize(int columns, int rows)
		{
			_channel.Request(ChannelRequest.WindowChange, false, columns, rows, 0, 0);
		}

		/// <summary>
		/// Types command and Enter.
		/// </summary>
		public void SendCommand(string command)
		{
			byte[] data = Encoding.UTF8.GetBytes(command + "\r");
			_channel.Send(data, 0, data.Length);
		}

		/// <summary>
		/// Waits up to timeout milliseconds for output; DataReceived puts it in ReceivedData.
		/// </summary>
		public ShellProcessingResult WaitForData(int timeout)
		{
			int count = _channel.Receive(_buffer, 0, _buffer.Length, timeout);
			if (count < 0)
				return ShellProcessingResult.Timeout;
			if (count == 0)
				return ShellProcessingResult.Closed;
			char[] chars = new char[_decoder.GetCharCount(_buffer, 0, count)];
			_decoder.GetChars(_buffer, 0, count, chars, 0);
			_receivedData = EscapeSequence.Replace(new string(chars), "");
			return ShellProcessingResult.DataReceived;
		}

		/// <summary>
		/// The output collected by the last WaitForData.
		/// </summary>
		public string ReceivedData
		{
			get { return _receivedData; }
		}
	}
}
