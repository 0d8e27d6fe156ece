using System;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// A hash algorithm by id, plain or (KeyMode HMAC, with SetKey) keyed; the transforms run on the
	/// framework's HashAlgorithm and HMAC classes.
	/// </summary>
	internal class HashingAlgorithm
	{
		private readonly HashingAlgorithmId _id;
		private HashingAlgorithmKeyMode _keyMode;
		private byte[] _key;

		public HashingAlgorithm(HashingAlgorithmId id)
		{
			switch (id)
			{
				case HashingAlgorithmId.SHA1:
				case HashingAlgorithmId.SHA256:
				case HashingAlgorithmId.SHA384:
				case HashingAlgorithmId.SHA512:
				case HashingAlgorithmId.MD5:
					break;
				default:
					throw new CryptographicException("Unsupported hash algorithm.");
			}
			_id = id;
		}

		public HashingAlgorithmKeyMode KeyMode
		{
			get { return _keyMode; }
			set { _keyMode = value; }
		}

		public void SetKey(byte[] key)
		{
			_key = (byte[])key.Clone();
		}

		private HashAlgorithm CreateAlgorithm()
		{
			if (_keyMode == HashingAlgorithmKeyMode.HMAC)
			{
				if (_key == null)
					throw new CryptographicException("The HMAC key is not set.");
				switch (_id)
				{
					case HashingAlgorithmId.SHA1: return new HMACSHA1(_key);
					case HashingAlgorithmId.SHA256: return new HMACSHA256(_key);
					case HashingAlgorithmId.SHA384: return new HMACSHA384(_key);
					case HashingAlgorithmId.SHA512: return new HMACSHA512(_key);
					default: return new HMACMD5(_key);
				}
			}
			switch (_id)
			{
				case HashingAlgorithmId.SHA1: return SHA1.Create();
				case HashingAlgorithmId.SHA256: return SHA256.Create();
				case HashingAlgorithmId.SHA384: return SHA384.Create();
				case HashingAlgorithmId.SHA512: return SHA512.Create();
				default: return MD5.Create();
			}
		}

		public IHashTransform CreateTransform()
		{
			return new Transform(CreateAlgorithm());
		}

		public byte[] ComputeHash(byte[] data)
		{
			using (HashAlgorithm algorithm = CreateAlgorithm())
				return algorithm.ComputeHash(data);
		}

		private sealed class Transform : IHashTransform
		{
			private readonly HashAlgorithm _algorithm;

			public Transform(HashAlgorithm algorithm)
			{
				_algorithm = algorithm;
			}

			public int HashSize
			{
				get { return _algorithm.HashSize; }
			}

			public void Reset()
			{
				_algorithm.Initialize();
			}

			public void Process(byte[] array, int ibStart, int cbSize)
			{
				_algorithm.TransformBlock(array, ibStart, cbSize, null, 0);
			}

			public byte[] GetHash()
			{
				_algorithm.TransformFinalBlock(new byte[0], 0, 0);
				return _algorithm.Hash;
			}

			public void Dispose()
			{
				_algorithm.Dispose();
			}
		}
	}
}
