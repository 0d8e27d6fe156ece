using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Security;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// DSA (FIPS 186-2) with the BouncyCastle signer, for where the CSP is not usable; signatures
	/// are r followed by s, 20 bytes each. A 1024-bit key is generated on first use unless one is
	/// imported.
	/// </summary>
	internal class DSAManaged : DSA
	{
		private DsaPublicKeyParameters _public;
		private DsaPrivateKeyParameters _private;

		public DSAManaged()
		{
			LegalKeySizesValue = new[] { new KeySizes(512, 1024, 64) };
			KeySizeValue = 1024;
		}

		private void EnsureKey()
		{
			if (_public != null)
				return;
			DsaParametersGenerator parametersGenerator = new DsaParametersGenerator();
			parametersGenerator.Init(KeySizeValue, 80, new SecureRandom());
			DsaKeyPairGenerator generator = new DsaKeyPairGenerator();
			generator.Init(new DsaKeyGenerationParameters(new SecureRandom(), parametersGenerator.GenerateParameters()));
			AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
			_public = (DsaPublicKeyParameters)pair.Public;
			_private = (DsaPrivateKeyParameters)pair.Private;
		}

		public override DSAParameters ExportParameters(bool includePrivateParameters)
		{
			EnsureKey();
			DsaParameters p = _public.Parameters;
			DSAParameters parameters = new DSAParameters();
			parameters.P = p.P.ToByteArrayUnsigned();
			parameters.Q = Pad(p.Q, 20);
			parameters.G = Pad(p.G, parameters.P.Length);
			parameters.Y = Pad(_public.Y, parameters.P.Length);
			if (includePrivateParameters)
			{
				if (_private == null)
					throw new CryptographicException("The key holds no private part.");
				parameters.X = Pad(_private.X, 20);
			}
			return parameters;
		}

		public override void ImportParameters(DSAParameters parameters)
		{
			DsaParameters p = new DsaParameters(new BigInteger(1, parameters.P), new BigInteger(1, parameters.Q), new BigInteger(1, parameters.G));
			_public = new DsaPublicKeyParameters(new BigInteger(1, parameters.Y), p);
			_private = parameters.X == null ? null : new DsaPrivateKeyParameters(new BigInteger(1, parameters.X), p);
			KeySizeValue = p.P.BitLength;
		}

		public override byte[] CreateSignature(byte[] rgbHash)
		{
			EnsureKey();
			if (_private == null)
				throw new CryptographicException("The key holds no private part.");
			DsaSigner signer = new DsaSigner();
			signer.Init(true, new ParametersWithRandom(_private, new SecureRandom()));
			BigInteger[] rs = signer.GenerateSignature(rgbHash);
			byte[] signature = new byte[40];
			Pad(rs[0], 20).CopyTo(signature, 0);
			Pad(rs[1], 20).CopyTo(signature, 20);
			return signature;
		}

		public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature)
		{
			EnsureKey();
			int half = rgbSignature.Length / 2;
			DsaSigner signer = new DsaSigner();
			signer.Init(false, _public);
			return signer.VerifySignature(rgbHash, new BigInteger(1, rgbSignature, 0, half), new BigInteger(1, rgbSignature, half, half));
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
	}
}
