using System;
using System.Text;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Reads the fields of a received SSH message in order. Reading past the end of the message is
	/// a protocol error.
	/// </summary>
	internal class PacketParser
	{
		private readonly byte[] _buffer;
		private readonly int _end;
		private readonly Encoding _encoding;
		private int _position;

		public PacketParser(byte[] buffer, int offset, int count, Encoding encoding)
		{
			_buffer = buffer;
			_position = offset;
			_end = offset + count;
			_encoding = encoding;
		}

		private int Take(int count)
		{
			if (count < 0 || count > _end - _position)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, "Received invalid packet.");
			int position = _position;
			_position += count;
			return position;
		}

		public byte ReadByte()
		{
			return _buffer[Take(1)];
		}

		public bool ReadBoolean()
		{
			return _buffer[Take(1)] != 0;
		}

		public uint ReadUInt32()
		{
			int i = Take(4);
			return (uint)_buffer[i] << 24 | (uint)_buffer[i + 1] << 16 | (uint)_buffer[i + 2] << 8 | _buffer[i + 3];
		}

		public byte[] ReadBytes(int count)
		{
			byte[] data = new byte[count];
			Array.Copy(_buffer, Take(count), data, 0, count);
			return data;
		}

		/// <summary>
		/// A byte block preceded by its uint32 length.
		/// </summary>
		public byte[] ReadBytes()
		{
			uint length = ReadUInt32();
			if (length > int.MaxValue)
				throw new SecureShellException(SshDisconnectReason.ProtocolError, "Received invalid packet.");
			return ReadBytes((int)length);
		}

		public string ReadString()
		{
			byte[] data = ReadBytes();
			return _encoding.GetString(data, 0, data.Length);
		}

		/// <summary>
		/// A comma-separated name-list; an empty string gives no names.
		/// </summary>
		public string[] ReadNameList()
		{
			string list = ReadString();
			if (list.Length == 0)
				return new string[0];
			return list.Split(',');
		}
	}
}
