/*
 * Handles the ClientKeyExchange and Finished TLS handshake messages. ClientKeyExchange keeps a
 * 48-byte premaster secret in _random and the wire body in _block. A sender builds _random and
 * then calls Encrypt to fill _block. A receiver parses _block and then calls Decrypt to fill
 * _random. For protocol 0x0300 the block is raw. For any other version it carries a 2-byte
 * big-endian length prefix. Finished only carries its verify data after the 4-byte header.
 */
namespace SELLERIX.NetPF3
{
#region Using Directives
	using System;
		using SELLERIX.NetPF3;
	using SELLERIX.Helpers;
	using SELLERIX.Security.Certificates;
	using SELLERIX.Security.Cryptography;
#endregion

	internal class ClientKeyExchange : Handshake
	{
#region Private Members
		private byte[] _random;
		private byte[] _block;
		private int _protocolVersion;

#region IHandshakeMessage Members
		public override int Length
		{
			get
			{
				return _block.Length + 4;
			}
		}

		public override void CopyTo(byte[] array, int index)
		{
			base.CopyTo(array, index);

			_block.CopyTo(array, index + 4);
		}
#endregion

		public int ProtocolVersion
		{
			get
			{
				// Read from the first two bytes of _random, not from _protocolVersion, so this
				// needs _random to be set by a constructor or by Decrypt.
				return (_random[0] << 8) + _random[1];
			}
		}

		public byte[] GetYc()
		{
			// Always strips the length prefix, as for version 0x0301.
			return GetBlock(0x0301);
		}

		public byte[] Random
		{
			get
			{
				return _random;
			}
		}
#endregion

#region Constructors
		public ClientKeyExchange(byte[] buffer, int offset, int length)
			: base(HandshakeType.ClientKeyExchange)
		{
			// length includes the 4-byte header, which is skipped.
			_block = new byte[length - 4];
			Array.Copy(buffer, offset + 4, _block, 0, length - 4);
		}

		private void SetBlock(int protocolVersion, byte[] block)
		{
			if (protocolVersion == 0x0300)
			{
				_block = block;
			}
			else
			{
				// Example: a 256-byte block becomes 258 bytes starting 0x01, 0x00.
				_block = new byte[block.Length + 2];
				_block[0] = (byte) (block.Length >> 8);
				_block[1] = (byte) (block.Length & 0xff);
				block.CopyTo(_block, 2);
			}
		}

		public void Encrypt(int protocolVersion, AsymmetricKeyAlgorithm rsa)
		{
			byte[] ret = rsa.Encrypt(_random);
			SetBlock(protocolVersion, ret);
		}

		public byte[] GetBlock(int protocolVersion)
		{
			if (protocolVersion == 0x0300)
				return _block;

			// Validate the length prefix
			if (_block.Length < 3 || (((int) _block[0] << 8) | _block[1]) + 2 != _block.Length)
				throw new TlsException(AlertDescription.DecodeError, String.Format("Invalid {0} message.", "ClientKeyExchange"));

			byte[] buf = new byte[_block.Length - 2];
			Array.Copy(_block, 2, buf, 0, buf.Length);
			return buf;
		}

		public void Decrypt(int protocolVersion, AsymmetricKeyAlgorithm rsa)
		{
			byte[] buf = GetBlock(protocolVersion);
			_random = rsa.Decrypt(buf);
		}

		public void Decrypt(int protocolVersion, Certificate cert)
		{
			byte[] buf = GetBlock(protocolVersion);
			_random = cert.Decrypt(buf, true);
		}
#endregion

		public ClientKeyExchange(int protocolVersion)
			: base(HandshakeType.ClientKeyExchange)
		{
			_protocolVersion = protocolVersion;

			// Bytes 0–1 hold the version and bytes 2–47 are random.
			_random = new byte[48];
			Utils.RandomFill(_random, 2, 46);
				_random[0] = (byte) ((protocolVersion >> 8) & 0xff);
			_random[1] = (byte) (protocolVersion & 0xff);
		}

		public ClientKeyExchange(int protocolVersion, byte[] Yc, byte[] preMasterSecret)
			: base(HandshakeType.ClientKeyExchange)
		{
			SetBlock(protocolVersion, Yc);
			_random = preMasterSecret;
		}
	}

	internal class Finished : Handshake
	{
#region Private Members
		private byte[] _verifyData;
#endregion

#region IHandshakeMessage Members
		public override int Length
		{
			get
			{
				return 4 + _verifyData.Length;
			}
		}

		public override void CopyTo(byte[] array, int index)
		{
			base.CopyTo(array, index);

			_verifyData.CopyTo(array, index + 4);
		}
#endregion

		public byte[] VerifyData
		{
			get
			{
				return _verifyData;
			}
		}

#region Constructors
		public Finished(byte[] buffer, int offset, int length)
			: base(HandshakeType.Finished)
		{
			// At least one byte of verify data must follow the 4-byte header.
			if (length < 5)
				throw new TlsException(AlertDescription.DecodeError, "Invalid Finished verify data.");
			_verifyData = new byte[length - 4];
			Array.Copy(buffer, offset + 4, _verifyData, 0, length - 4);
		}

		public Finished(byte[] verifyData)
			: base(HandshakeType.Finished)
		{
			_verifyData = verifyData;
		}
#endregion
	}
}
