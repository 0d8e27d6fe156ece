/*
 * Shared base for record protection in one direction. It holds the MAC, the protocol version and a
 * 64-bit big-endian sequence number. That number enters every MAC input and is advanced once per
 * record.
 */
namespace SELLERIX.NetPF3
{
	using System;
	using SELLERIX.Security.Cryptography;
	using SELLERIX.Helpers;
	
	internal abstract class TlsConnectionStateTransform : SshConnectionState
	{
		byte[] _sequence = new byte[8];
		IHashTransform _mac;
		TlsSslProtocol _version;
		
		public TlsConnectionStateTransform(IHashTransform mac, TlsSslProtocol version)
		{
			_mac = mac;
			_version = version;
		}

		public TlsSslProtocol Version
		{
			get { return _version; }
		}
		
		public byte[] Sequence
		{
			get { return _sequence; }
		}
		
		public void IncrementSequence()
		{
			// Big-endian increment: a counter ending 00 FF becomes 01 00, and a counter of all FF
			// bytes wraps to zero.
			for (int n = 7; n >= 0; n--)
			{
				if (_sequence[n] < byte.MaxValue)
				{
					_sequence[n] ++;
					return;
				}
				_sequence[n] = 0;
			}
			Array.Clear(_sequence, 0, 8);
		}

		public byte[] ComputeHash(byte[] data, int offset, int count)
		{
			_mac.Reset();
			_mac.Process(_sequence, 0, 8);
			if (_version >= TlsSslProtocol.TLS10)
				_mac.Process(data, offset, count);
			else
			{
				// Before TLS 1.0, the MAC covers the type byte, skips the two version bytes, then
				// takes the length and the data.
				_mac.Process(data, offset, 1);
				_mac.Process(data, offset + 3, count - 3);
			}
			return _mac.GetHash();
		}
		
		public override void Clear()
		{
			_mac.Dispose();
			base.Clear();
		}
	}
}
