using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using SELLERIX.Security.Cryptography.Pkcs;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// RSA with the BouncyCastle engine, for where the CSP is not usable; a key pair of KeySize
	/// bits is generated on first use unless one is imported. The static SignHash/VerifyHash do
	/// PKCS #1 v1.5 signatures with any RSA key, including the SSL "MD5SHA1" form (the 36-byte
	/// hash without DigestInfo).
	/// </summary>
	internal class RSAManaged : RSA
	{
		private RsaKeyParameters _public;
		private RsaPrivateCrtKeyParameters _private;

		public RSAManaged()
			: this(1024)
		{
		}

		public RSAManaged(int keySize)
		{
			LegalKeySizesValue = new[] { new KeySizes(384, 16384, 8) };
			KeySizeValue = keySize;
		}

		private void EnsureKey()
		{
			if (_public != null)
				return;
			RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
			generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), new SecureRandom(), KeySizeValue, 80));
			AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
			_public = (RsaKeyParameters)pair.Public;
			_private = (RsaPrivateCrtKeyParameters)pair.Private;
		}

		public override RSAParameters ExportParameters(bool includePrivateParameters)
		{
			EnsureKey();
			RSAParameters parameters = new RSAParameters();
			parameters.Modulus = _public.Modulus.ToByteArrayUnsigned();
			parameters.Exponent = _public.Exponent.ToByteArrayUnsigned();
			if (includePrivateParameters)
			{
				if (_private == null)
					throw new CryptographicException("The key holds no private part.");
				int half = (parameters.Modulus.Length + 1) / 2;
				parameters.D = Pad(_private.Exponent, parameters.Modulus.Length);
				parameters.P = Pad(_private.P, half);
				parameters.Q = Pad(_private.Q, half);
				parameters.DP = Pad(_private.DP, half);
				parameters.DQ = Pad(_private.DQ, half);
				parameters.InverseQ = Pad(_private.QInv, half);
			}
			return parameters;
		}

		public override void ImportParameters(RSAParameters parameters)
		{
			BigInteger modulus = new BigInteger(1, parameters.Modulus);
			BigInteger exponent = new BigInteger(1, parameters.Exponent);
			_public = new RsaKeyParameters(false, modulus, exponent);
			_private = parameters.D == null ? null : new RsaPrivateCrtKeyParameters(modulus, exponent, new BigInteger(1, parameters.D),
				new BigInteger(1, parameters.P), new BigInteger(1, parameters.Q), new BigInteger(1, parameters.DP),
				new BigInteger(1, parameters.DQ), new BigInteger(1, parameters.InverseQ));
			KeySizeValue = modulus.BitLength;
		}

		public override byte[] Encrypt(byte[] data, RSAEncryptionPadding padding)
		{
			EnsureKey();
			return Process(CreateEncoding(padding), true, _public, data);
		}

		public override byte[] Decrypt(byte[] data, RSAEncryptionPadding padding)
		{
			EnsureKey();
			return Process(CreateEncoding(padding), false, PrivateKey, data);
		}

		private ICipherParameters PrivateKey
		{
			get
			{
				if (_private == null)
					throw new CryptographicException("The key holds no private part.");
				return _private;
			}
		}

		private static IAsymmetricBlockCipher CreateEncoding(RSAEncryptionPadding padding)
		{
			if (padding == RSAEncryptionPadding.Pkcs1)
				return new Pkcs1Encoding(new RsaEngine());
			if (padding == RSAEncryptionPadding.OaepSHA1)
				return new OaepEncoding(new RsaEngine());
			throw new CryptographicException("Unsupported padding mode.");
		}

		private static byte[] Process(IAsymmetricBlockCipher cipher, bool forEncryption, ICipherParameters key, byte[] data)
		{
			cipher.Init(forEncryption, key);
			try
			{
				return cipher.ProcessBlock(data, 0, data.Length);
			}
			catch (InvalidCipherTextException e)
			{
				throw new CryptographicException(e.Message, e);
			}
			catch (DataLengthException e)
			{
				throw new CryptographicException(e.Message, e);
			}
		}

		private static byte[] Pad(BigInteger value, int length)
		{
			byte[] bytes = value.ToByteArrayUnsigned();
			if (bytes.Length >= length)
				return bytes;
			byte[] padded = new byte[length];
			bytes.CopyTo(padded, length - bytes.Length);
			return padded;
		}

		/// <summary>
		/// The OID of a hash algorithm name ("SHA1", "SHA256"...); null for any other name, such
		/// as "MD5SHA1" or a name that already is an OID.
		/// </summary>
		public static ObjectIdentifier AlgorithmToOid(string alg)
		{
			if (alg == null || alg == "MD5SHA1")
				return null;
			string oid = CryptoConfig.MapNameToOID(alg);
			return oid == null ? null : new ObjectIdentifier(oid);
		}

		/// <summary>
		/// The PKCS #1 v1.5 signature of hash; alg is the hash algorithm's OID or "MD5SHA1".
		/// </summary>
		public static byte[] SignHash(RSA rsa, byte[] hash, string alg)
		{
			RSAManaged key = new RSAManaged();
			key.ImportParameters(rsa.ExportParameters(true));
			return Process(new Pkcs1Encoding(new RsaEngine()), true, key.PrivateKey, EncodeDigest(hash, alg));
		}

		public static bool VerifyHash(RSA rsa, byte[] hash, string alg, byte[] signature)
		{
			RSAParameters parameters = rsa.ExportParameters(false);
			RsaKeyParameters key = new RsaKeyParameters(false, new BigInteger(1, parameters.Modulus), new BigInteger(1, parameters.Exponent));
			byte[] decoded;
			try
			{
				decoded = Process(new Pkcs1Encoding(new RsaEngine()), false, key, signature);
			}
			catch (CryptographicException)
			{
				return false;
			}
			return IntegerNode.Compare(decoded, EncodeDigest(hash, alg));
		}

		/// <summary>
		/// DigestInfo ::= SEQUENCE { digestAlgorithm AlgorithmIdentifier, digest OCTET STRING }.
		/// </summary>
		private static byte[] EncodeDigest(byte[] hash, string alg)
		{
			if (alg == "MD5SHA1")
				return hash;
			ObjectIdentifier oid = AlgorithmToOid(alg) ?? new ObjectIdentifier(alg);
			Asn1Encoder encoder = new Asn1Encoder();
			encoder.WriteSequence(new AlgorithmIdentifier(oid, new byte[] { 0x05, 0x00 }), new OctetStringNode(hash));
			return encoder.ToArray();
		}
	}
}
