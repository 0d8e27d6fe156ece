/*
 * Protects an outgoing record in place. The MAC of the header and plaintext is appended. CBC
 * records are also padded and, for TLS 1.1, get a random IV block after the header. Everything
 * after the 5-byte header is then encrypted and the header length updated, so the buffer needs
 * room for the MAC, padding and IV.
 */
namespace SELLERIX.NetPF3
{
	using System;
	using System.Security.Cryptography;
	using SELLERIX.Security.Cryptography;
	using SELLERIX.Helpers;
	
	internal class TlsConnectionStateWrite : TlsConnectionStateTransform
	{
		ICryptoTransform _cipher;
		bool _cbc;
		int _blockSize;
		
		public TlsConnectionStateWrite(IHashTransform mac, ICryptoTransform cipher, bool cbc, TlsSslProtocol version) : base(mac, version)
		{
			_cipher = cipher;
			_cbc = cbc;
			_blockSize = _cipher.InputBlockSize;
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
			byte[] hash = ComputeHash(data, 0, count);
			int total;
			
			if (_cbc)
			{
				// Padding makes plaintext, MAC and pad-length byte a whole number of blocks: with
				// 16-byte blocks, 23 data bytes and a 20-byte MAC give 44, so pad is 4 and 48
				// bytes are encrypted.
				int pad = (_blockSize - (count - 5 + hash.Length + 1) % _blockSize) % _blockSize;
				total = count + hash.Length + 1 + pad;

				Array.Copy(hash, 0, data, count, hash.Length);
				
				switch (Version)
				{
					case TlsSslProtocol.SSL30:
						Utils.RandomFill(data, count + hash.Length, pad);
						data[count + hash.Length + pad] = (byte)pad;
						break;
					
					case TlsSslProtocol.TLS10:
						for (int n = 0; n <= pad; n ++)
							data[count + hash.Length + n] = (byte)pad;
						break;
					
					case TlsSslProtocol.TLS11:
						// Moves plaintext and MAC one block to the right to make room for a random
						// explicit IV after the header.
						Array.Copy(data, 5, data, 5 + _blockSize, count - 5 + hash.Length);
						count += _blockSize;
						total += _blockSize;
						Utils.RandomFill(data, 5, _blockSize);
						for (int n = 0; n <= pad; n ++)
							data[count + hash.Length + n] = (byte)pad;
						break;
				}
				
				_cipher.TransformBlock(data, 5, total - 5, data, 5);
			}
			else
			{
				total = count + hash.Length;
				// Stream ciphers encrypt the plaintext and then the MAC, so the keystream runs on
				// across both.
				_cipher.TransformBlock(data, 5, count - 5, data, 5);
				_cipher.TransformBlock(hash, 0, hash.Length, data, count);
			}

			data[3] = (byte)((total - 5) >> 8);
			data[4] = (byte)((total - 5) & 0xFF);
			
			IncrementSequence();
			
			return total;
		}
		
		public override void Clear()
		{
		    _cipher.Dispose();
			base.Clear();
		}
	}
}
