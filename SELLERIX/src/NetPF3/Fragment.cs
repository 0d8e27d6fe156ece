using System;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A TLS record (RFC 2246, section 6.2.1): content type, protocol version, 16-bit length and the
	/// data.
	/// </summary>
	internal class Fragment
	{
		private readonly TlsContentType _contentType;
		private readonly TlsSslProtocol _version;
		private readonly byte[] _data;

		public Fragment(TlsContentType contentType, TlsSslProtocol version, byte[] buffer, int offset, int count)
		{
			_contentType = contentType;
			_version = version;
			_data = new byte[count];
			Array.Copy(buffer, offset, _data, 0, count);
		}

		/// <summary>
		/// The record as sent: the 5-byte header followed by the data.
		/// </summary>
		public byte[] ToArray()
		{
			byte[] record = new byte[5 + _data.Length];
			record[0] = (byte)_contentType;
			record[1] = (byte)((int)_version >> 8);
			record[2] = (byte)_version;
			record[3] = (byte)(_data.Length >> 8);
			record[4] = (byte)_data.Length;
			_data.CopyTo(record, 5);
			return record;
		}
	}
}
