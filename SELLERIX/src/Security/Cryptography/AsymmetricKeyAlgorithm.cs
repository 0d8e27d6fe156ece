using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Agreement;
using SELLERIX.Security.Certificates;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// A public-key algorithm behind one interface. Diffie-Hellman: Encrypt returns the public
	/// value (e = g^x mod p) whatever its input, Decrypt(f) the shared secret K = f^x mod p. RSA:
	/// PKCS #1 v1.5 encryption, decryption and signature checks; DSA: signature checks.
	/// </summary>
	internal class AsymmetricKeyAlgorithm : IDisposable
	{
		private AsymmetricAlgorithm _algorithm;

		public AsymmetricAlgorithm Asymmetric
		{
			get { return _algorithm; }
		}

		/// <summary>
		/// Diffie-Hellman over the Oakley group of keySize bits: 1024 (group 2, RFC 2409) or 2048
		/// (group 14, RFC 3526).
		/// </summary>
		public void GenerateKey(AsymmetricKeyAlgorithmId algorithm, int keySize)
		{
			if (algorithm != AsymmetricKeyAlgorithmId.DiffieHellman)
				throw new NotSupportedException("Only Diffie-Hellman keys are generated.");
			Org.BouncyCastle.Crypto.Parameters.DHParameters group;
			switch (keySize)
			{
				case 1024: group = DHStandardGroups.rfc2409_1024; break;
				case 2048: group = DHStandardGroups.rfc3526_2048; break;
				default: throw new CryptographicException(string.Format("No Oakley group of {0} bits.", keySize));
			}
			DiffieHellmanParameters parameters = new DiffieHellmanParameters();
			parameters.P = group.P.ToByteArrayUnsigned();
			parameters.G = group.G.ToByteArrayUnsigned();
			ImportKey(parameters);
		}

		/// <summary>
		/// P and G with a new private value, or P (and G) with the private value X.
		/// </summary>
		public void ImportKey(DiffieHellmanParameters parameters)
		{
			DiffieHellman dh = (DiffieHellman)CryptoHelper.CreateAlgorithm("DH", true);
			dh.ImportParameters(parameters);
			SetAlgorithm(dh);
		}

		public void ImportKey(PublicKeyInfo publicKey)
		{
			switch (publicKey.Oid.Value)
			{
				case PublicKeyInfo.RsaOid:
					RSA rsa = (RSA)CryptoHelper.CreateAsymmetricAlgorithm("RSA");
					rsa.ImportParameters(publicKey.GetRSAParameters());
					SetAlgorithm(rsa);
					break;
				case PublicKeyInfo.DsaOid:
					DSA dsa = (DSA)CryptoHelper.CreateAsymmetricAlgorithm("DSA");
					dsa.ImportParameters(publicKey.GetDSAParameters());
					SetAlgorithm(dsa);
					break;
				default:
					throw new CryptographicException(string.Format("Unsupported public key algorithm {0}.", publicKey.Oid.Value));
			}
		}

		public byte[] Encrypt(byte[] data)
		{
			DiffieHellman dh = _algorithm as DiffieHellman;
			if (dh != null)
				return dh.ExportParameters(false).Y;
			return Rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1);
		}

		public byte[] Decrypt(byte[] data)
		{
			DiffieHellman dh = _algorithm as DiffieHellman;
			if (dh != null)
				return dh.GetSharedSecretKey(data, true);
			return Rsa.Decrypt(data, RSAEncryptionPadding.Pkcs1);
		}

		/// <summary>
		/// A DSA signature may be given raw (r followed by s) or as an encoded Dss-Sig-Value.
		/// </summary>
		public bool VerifyHash(byte[] hash, HashAlgorithmType hashAlgorithm, byte[] signature)
		{
			DSA dsa = _algorithm as DSA;
			if (dsa != null)
			{
				if (signature.Length > 0 && signature[0] == 0x30)
					signature = CryptoHelper.DecodeSignature(signature, KeyAlgorithm.DSA);
				return dsa.VerifySignature(hash, signature);
			}
			return CryptoHelper.VerifyHash(Rsa, hash, hashAlgorithm.ToString(), signature);
		}

		private RSA Rsa
		{
			get
			{
				RSA rsa = _algorithm as RSA;
				if (rsa == null)
					throw new CryptographicException("No RSA key has been imported.");
				return rsa;
			}
		}

		private void SetAlgorithm(AsymmetricAlgorithm algorithm)
		{
			if (_algorithm != null)
				_algorithm.Clear();
			_algorithm = algorithm;
		}

		public void Dispose()
		{
			SetAlgorithm(null);
		}
	}
}
