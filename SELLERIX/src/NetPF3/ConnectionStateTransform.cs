using System;
using System.Security.Cryptography;
using SELLERIX.Security.Cryptography;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Cipher and MAC of one direction after a key exchange. The packet sequence number carries on
	/// from the previous state, because SSH never resets it (RFC 4253, section 6.4).
	/// </summary>
	internal abstract class ConnectionStateTransform : ConnectionStateBase
	{
		private readonly IHashTransform _mac;
		private readonly ICryptoTransform _cipher;
		private uint _sequence;

		protected ConnectionStateTransform(ConnectionStateBase previousState, IHashTransform mac, ICryptoTransform cipher)
		{
			_mac = mac;
			_cipher = cipher;
			if (previousState != null)
				_sequence = previousState.Sequence;
		}

		public override uint Sequence
		{
			get { return _sequence; }
		}

		public override int MinBlockSize
		{
			get { return Math.Max(_cipher.InputBlockSize, 8); }
		}

		public override int MacSize
		{
			get { return _mac.HashSize / 8; }
		}

		/// <summary>
		/// mac = MAC(key, sequence_number || unencrypted_packet); each call is one packet, so the
		/// sequence number then moves on (wrapping at 2^32).
		/// </summary>
		protected byte[] ComputeHash(byte[] buffer, int offset, int count)
		{
			byte[] sequence = { (byte)(_sequence >> 24), (byte)(_sequence >> 16), (byte)(_sequence >> 8), (byte)_sequence };
			unchecked { _sequence++; }
			_mac.Reset();
			_mac.Process(sequence, 0, 4);
			_mac.Process(buffer, offset, count);
			return _mac.GetHash();
		}

		public override void Clear()
		{
			_mac.Dispose();
			base.Clear();
		}
	}
}
