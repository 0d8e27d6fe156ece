/*
 * Decrypts an incoming record in place. For CBC it also strips the padding and any explicit IV. It
 * then rewrites the 2-byte length in the header and verifies the MAC through the base class's
 * ComputeHash before advancing the sequence number. Padding faults are only flagged so the MAC is
 * still computed, and a padding fault or a MAC mismatch ends in the same BadRecordMac alert.
 */
namespace SELLERIX.NetPF3
{
	using System;
	using System.Security.Cryptography;
	using SELLERIX.Security.Cryptography;
	using SELLERIX.Helpers;
	
	internal class TlsConnectionStateRead : TlsConnectionStateTransform
	{
		ICryptoTransform _cipher;
		int _hashSize;
		bool _cbc;
		int _blockSize;
		
		public TlsConnectionStateRead(IHashTransform mac, ICryptoTransform cipher, bool cbc, TlsSslProtocol version) : base(mac, version)
		{
			_cipher = cipher;
			_hashSize = mac.HashSize / 8;
			_blockSize = _cipher.InputBlockSize;
			_cbc = cbc;
		}

		public override bool IsStreamCipher
		{
			get { return !_cbc; }
		}

		public override ICryptoTransform Cipher
		{
			get { return _cipher; }
		}
		
		public override int Transform(byte[] data, int count)
		{
			try
			{
				// The 5-byte header stays as it is; everything after it is decrypted back into the
				// same buffer.
				_cipher.TransformBlock(data, 5, count - 5, data, 5);
			}
			catch (Exception ex)
			{
				throw new TlsException(
					AlertDescription.DecryptionFailed, ex
				);
			}
			
			// length starts as the offset where the MAC would begin, counting the header.
			int length = count - _hashSize;
			bool wrong = false;

			if (_cbc)
			{
				int pad = data[count - 1];
				// From TLS 1.1 on, the record must also hold an explicit IV block after the
				// header.
				int minLength = Version >= TlsSslProtocol.TLS11 ? 5 + _blockSize : 5;
				
				// A padding length that does not fit the record is handled as if
				// there were no padding, so the MAC is still computed and checked.
				if (length - (pad + 1) < minLength)
				{
					wrong = true;
					pad = 0;
				}
				length -= pad + 1;
				
				if (length < minLength)
					throw new TlsException(AlertDescription.BadRecordMac);

				if (Version >= TlsSslProtocol.TLS10)
				{
					int diff = 0;
					// Every padding byte and the length byte must equal pad; differences are
					// OR-ed, so the loop does the same work whichever byte differs.
					int pos = length + _hashSize;
					for (; pos < count; pos ++)
						diff |= data[pos] ^ pad;
					if (diff != 0)
						wrong = true;
				}
				
				if (Version >= TlsSslProtocol.TLS11)
				{
					length -= _blockSize;
					
					// Drops the IV block by shifting the plaintext and MAC left, so they start
					// right after the header.
					Array.Copy(data, 5 + _blockSize, data, 5, length - 5 + _hashSize);
				}
			}
			
			// The MAC covers a header carrying the plaintext length; for example, 10 data bytes
			// give 0x00 0x0A.
			data[3] = (byte)((length - 5) >> 8);
			data[4] = (byte)((length - 5) & 0xFF);
			
			byte[] hash = ComputeHash(data, 0, length);
			
			int n = 0;
			for (; n < _hashSize; n++)
				if (data[length + n] != hash[n])
					wrong = true;

			if (wrong)
				throw new TlsException(AlertDescription.BadRecordMac);

			IncrementSequence();
			
			// The returned length includes the 5-byte header and excludes the MAC, padding and IV.
			return length;
		}
		
		public override void Clear()
		{
		    _cipher.Dispose();
			base.Clear();
		}
	}
}
