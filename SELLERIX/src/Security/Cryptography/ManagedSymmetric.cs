using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// ECB or CBC over a BouncyCastle block cipher, with PKCS7, zero or no padding. When
	/// decrypting with PKCS7 padding the last block is held back until TransformFinalBlock.
	/// </summary>
	internal sealed class BlockCipherTransform : ICryptoTransform
	{
		private readonly IBlockCipher _cipher;
		private readonly bool _encrypt;
		private readonly PaddingMode _padding;
		private readonly int _blockSize;
		private byte[] _last;

		private BlockCipherTransform(IBlockCipher cipher, bool encrypt, PaddingMode padding)
		{
			_cipher = cipher;
			_encrypt = encrypt;
			_padding = padding;
			_blockSize = cipher.GetBlockSize();
		}

		public static ICryptoTransform Create(IBlockCipher engine, ICipherParameters key, byte[] iv, CipherMode mode, PaddingMode padding, bool encrypt)
		{
			if (padding != PaddingMode.None && padding != PaddingMode.PKCS7 && padding != PaddingMode.Zeros)
				throw new CryptographicException("Unsupported padding mode.");
			switch (mode)
			{
				case CipherMode.ECB:
					engine.Init(encrypt, key);
					break;
				case CipherMode.CBC:
					engine = new CbcBlockCipher(engine);
					engine.Init(encrypt, new ParametersWithIV(key, iv));
					break;
				default:
					throw new CryptographicException("Unsupported cipher mode.");
			}
			return new BlockCipherTransform(engine, encrypt, padding);
		}

		public int InputBlockSize
		{
			get { return _blockSize; }
		}

		public int OutputBlockSize
		{
			get { return _blockSize; }
		}

		public bool CanTransformMultipleBlocks
		{
			get { return true; }
		}

		public bool CanReuseTransform
		{
			get { return false; }
		}

		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			int written = 0;
			if (!_encrypt && _padding == PaddingMode.PKCS7 && inputCount > 0)
			{
				if (_last != null)
					written = Process(_last, 0, _blockSize, outputBuffer, outputOffset);
				_last = new byte[_blockSize];
				Array.Copy(inputBuffer, inputOffset + inputCount - _blockSize, _last, 0, _blockSize);
				inputCount -= _blockSize;
			}
			return written + Process(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset + written);
		}

		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			byte[] data;
			if (_encrypt)
			{
				int pad = inputCount % _blockSize == 0 && _padding != PaddingMode.PKCS7 ? 0 : _blockSize - inputCount % _blockSize;
				if (_padding == PaddingMode.None)
					pad = 0;
				data = new byte[inputCount + pad];
				Array.Copy(inputBuffer, inputOffset, data, 0, inputCount);
				if (_padding == PaddingMode.PKCS7)
				{
					for (int i = inputCount; i < data.Length; i++)
						data[i] = (byte)pad;
				}
				Process(data, 0, data.Length, data, 0);
			}
			else
			{
				int held = _last == null ? 0 : _blockSize;
				data = new byte[held + inputCount];
				if (_last != null)
					_last.CopyTo(data, 0);
				Array.Copy(inputBuffer, inputOffset, data, held, inputCount);
				_last = null;
				Process(data, 0, data.Length, data, 0);
				if (_padding == PaddingMode.PKCS7 && data.Length > 0)
				{
					int pad = data[data.Length - 1];
					if (pad == 0 || pad > _blockSize)
						throw new CryptographicException("Padding is invalid and cannot be removed.");
					for (int i = data.Length - pad; i < data.Length; i++)
					{
						if (data[i] != pad)
							throw new CryptographicException("Padding is invalid and cannot be removed.");
					}
					Array.Resize(ref data, data.Length - pad);
				}
			}
			_cipher.Reset();
			return data;
		}

		private int Process(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			if (count % _blockSize != 0)
				throw new CryptographicException("The data length is not a multiple of the block size.");
			for (int i = 0; i < count; i += _blockSize)
				_cipher.ProcessBlock(input, inputOffset + i, output, outputOffset + i);
			return count;
		}

		public void Dispose()
		{
			_last = null;
		}
	}

	/// <summary>
	/// A symmetric algorithm over a BouncyCastle block cipher engine.
	/// </summary>
	internal abstract class ManagedBlockAlgorithm : SymmetricAlgorithm
	{
		protected ManagedBlockAlgorithm(bool allowNonFips, int blockSize, int keySize, KeySizes legalKeySizes)
		{
			ManagedAlgorithm.CheckFips(allowNonFips);
			LegalBlockSizesValue = new[] { new KeySizes(blockSize, blockSize, 0) };
			LegalKeySizesValue = new[] { legalKeySizes };
			BlockSizeValue = blockSize;
			FeedbackSizeValue = blockSize;
			KeySizeValue = keySize;
			ModeValue = CipherMode.CBC;
			PaddingValue = PaddingMode.PKCS7;
		}

		protected abstract IBlockCipher CreateEngine();

		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			CryptoHelper.CheckKeyAndIV(ref rgbKey, ref rgbIV, KeySizeValue, BlockSizeValue, ModeValue, LegalKeySizesValue);
			return BlockCipherTransform.Create(CreateEngine(), new KeyParameter(rgbKey), rgbIV, ModeValue, PaddingValue, true);
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			CryptoHelper.CheckKeyAndIV(ref rgbKey, ref rgbIV, KeySizeValue, BlockSizeValue, ModeValue, LegalKeySizesValue);
			return BlockCipherTransform.Create(CreateEngine(), new KeyParameter(rgbKey), rgbIV, ModeValue, PaddingValue, false);
		}

		public override void GenerateKey()
		{
			KeyValue = CryptoHelper.Generate(KeySizeValue / 8);
		}

		public override void GenerateIV()
		{
			IVValue = CryptoHelper.Generate(BlockSizeValue / 8);
		}
	}

	/// <summary>
	/// Blowfish: 64-bit blocks, keys of 32 to 448 bits.
	/// </summary>
	internal sealed class BlowfishManaged : ManagedBlockAlgorithm
	{
		public BlowfishManaged(bool allowNonFips)
			: base(allowNonFips, 64, 128, new KeySizes(32, 448, 8))
		{
		}

		protected override IBlockCipher CreateEngine()
		{
			return new BlowfishEngine();
		}
	}

	/// <summary>
	/// Twofish: 128-bit blocks, keys of 128, 192 or 256 bits.
	/// </summary>
	internal sealed class TwofishManaged : ManagedBlockAlgorithm
	{
		public TwofishManaged(bool allowNonFips)
			: base(allowNonFips, 128, 256, new KeySizes(128, 256, 64))
		{
		}

		protected override IBlockCipher CreateEngine()
		{
			return new TwofishEngine();
		}
	}

	/// <summary>
	/// RC2 (RFC 2268) with the effective key size of EffectiveKeySize (the key size when 0).
	/// </summary>
	internal sealed class ArcTwoManaged : RC2
	{
		public ArcTwoManaged(bool allowNonFips)
		{
			ManagedAlgorithm.CheckFips(allowNonFips);
		}

		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return CreateTransform(rgbKey, rgbIV, true);
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return CreateTransform(rgbKey, rgbIV, false);
		}

		private ICryptoTransform CreateTransform(byte[] key, byte[] iv, bool encrypt)
		{
			CryptoHelper.CheckKeyAndIV(ref key, ref iv, KeySizeValue, BlockSizeValue, ModeValue, LegalKeySizesValue);
			int bits = EffectiveKeySizeValue == 0 ? key.Length * 8 : EffectiveKeySizeValue;
			return BlockCipherTransform.Create(new RC2Engine(), new RC2Parameters(key, bits), iv, ModeValue, PaddingValue, encrypt);
		}

		public override void GenerateKey()
		{
			KeyValue = CryptoHelper.Generate(KeySizeValue / 8);
		}

		public override void GenerateIV()
		{
			IVValue = CryptoHelper.Generate(BlockSizeValue / 8);
		}
	}

	/// <summary>
	/// RC4 ("arcfour"), a stream cipher: keys of 40 to 2048 bits, no IV, any data length.
	/// </summary>
	internal sealed class ArcFourManaged : SymmetricAlgorithm
	{
		public ArcFourManaged(bool allowNonFips)
		{
			ManagedAlgorithm.CheckFips(allowNonFips);
			LegalBlockSizesValue = new[] { new KeySizes(64, 64, 0) };
			LegalKeySizesValue = new[] { new KeySizes(40, 2048, 8) };
			BlockSizeValue = 64;
			FeedbackSizeValue = 64;
			KeySizeValue = 128;
			ModeValue = CipherMode.ECB;
			PaddingValue = PaddingMode.None;
		}

		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return new Transform(rgbKey ?? Key);
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return new Transform(rgbKey ?? Key);
		}

		public override void GenerateKey()
		{
			KeyValue = CryptoHelper.Generate(KeySizeValue / 8);
		}

		public override void GenerateIV()
		{
			IVValue = new byte[0];
		}

		private sealed class Transform : ICryptoTransform
		{
			private readonly RC4Engine _engine = new RC4Engine();

			public Transform(byte[] key)
			{
				_engine.Init(true, new KeyParameter(key));
			}

			public int InputBlockSize
			{
				get { return 1; }
			}

			public int OutputBlockSize
			{
				get { return 1; }
			}

			public bool CanTransformMultipleBlocks
			{
				get { return true; }
			}

			public bool CanReuseTransform
			{
				get { return false; }
			}

			public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
			{
				_engine.ProcessBytes(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
				return inputCount;
			}

			public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				byte[] output = new byte[inputCount];
				_engine.ProcessBytes(inputBuffer, inputOffset, inputCount, output, 0);
				return output;
			}

			public void Dispose()
			{
			}
		}
	}
}
