/*
 * Derives key material from a shared secret K, an exchange hash H and a session id. Each round
 * hashes a fixed prefix built from K and H, then either the letter X and the session id or all
 * output produced so far. Rounds repeat until enough bytes exist, and the result is cut to the
 * requested length.
 */
namespace SELLERIX.NetPF3
{
	using System;
	using SELLERIX.Security.Cryptography;
	
	internal class SecurityParameters
	{
		readonly IHashTransform _hash;
		readonly byte[] _kh, _sessionId;
		
		public SecurityParameters(IHashTransform hash, byte[] K, byte[] H, byte[] session_id)
		{
			_hash = hash;
			// _kh holds K's length as 4 big-endian bytes, then K, then H, and is the fixed prefix
			// of every hash round.
			_kh = new byte[4 + K.Length + H.Length];
			byte[] Kl = BitConverter.GetBytes(K.Length);
			if (BitConverter.IsLittleEndian) Array.Reverse(Kl, 0, Kl.Length);
			Kl.CopyTo(_kh, 0);
			K.CopyTo(_kh, 4);
			H.CopyTo(_kh, 4 + K.Length);
			_sessionId = session_id;
		}
		
		public byte[] DeriveKey(char X, int length)
		{
			byte[] seed = new byte[1 + _sessionId.Length];
			seed[0] = (byte)X;
			_sessionId.CopyTo(seed, 1);
			
			int hashSize = _hash.HashSize / 8;
			// Rounds the length up to whole hashes: with a 20-byte hash, length 40 gives 40 and
			// length 41 gives 60, so three rounds run.
			int count = ((length - 1) / hashSize + 1) * hashSize;
			byte[] temp = new byte[count];
			for (int n = 0; n < count; n += hashSize)
			{
				_hash.Reset();
				_hash.Process(_kh, 0, _kh.Length);
				if (n == 0) _hash.Process(seed, 0, seed.Length);
				else _hash.Process(temp, 0, n);
				// Every round hashes _kh with all previous output; the first round uses X followed
				// by the session id.
				seed = (byte[])_hash.GetHash().Clone();
				seed.CopyTo(temp, n);
			}
			
			// A length that is a whole multiple of the hash size returns the buffer itself; any
			// other length copies out its first bytes.
			if (length == temp.Length) return temp;
			
			byte[] val = new byte[length];
			Array.Copy(temp, 0, val, 0, length);
			return val;
		}
	}
}
