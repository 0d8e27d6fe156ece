using System;
using System.Text;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Line-oriented terminal over a TelnetClient: commands are sent as a line, WaitForData
	/// collects the server's text, and Prompt is the last (unfinished) line received.
	/// </summary>
	public class TelnetTerminalControl
	{
		private TelnetClient _client;
		private readonly Decoder _decoder = Encoding.UTF8.GetDecoder();
		private readonly byte[] _buffer = new byte[4096];
		private string _receivedData = "";
		private string _prompt = "";

		public void Attach(TelnetClient client)
		{
			_client = client;
		}

		/// <summary>
		/// Received data are processed only by WaitForData; automatic processing (which needs a
		/// displayed control) is not available, so this stays false.
		/// </summary>
		public bool AutoProcessing
		{
			get { return false; }
			set
			{
				if (value)
					throw new NotSupportedException("Received data are processed by WaitForData.");
			}
		}

		public bool IsConnected
		{
			get { return _client != null && _client.IsConnected; }
		}

		public void SendCommand(string command)
		{
			_client.Send(command + "\r\n");
		}

		public string Prompt
		{
			get { return _prompt; }
		}

		/// <summary>
		/// Waits up to timeout milliseconds for text; DataReceived puts it in ReceivedData.
		/// </summary>
		public ShellProcessingResult WaitForData(int timeout)
		{
			int count = _client.Receive(_buffer, timeout);
			if (count < 0)
				return ShellProcessingResult.Timeout;
			if (count == 0)
				return ShellProcessingResult.Closed;
			char[] chars = new char[_decoder.GetCharCount(_buffer, 0, count)];
			_decoder.GetChars(_buffer, 0, count, chars, 0);
			_receivedData = new string(chars);
			string text = _prompt + _receivedData;
			_prompt = text.Substring(text.LastIndexOf('\n') + 1);
			return ShellProcessingResult.DataReceived;
		}

		public string ReceivedData
		{
			get { return _receivedData; }
		}

		public void Disconnect()
		{
			_client.Close();
		}
	}
}
