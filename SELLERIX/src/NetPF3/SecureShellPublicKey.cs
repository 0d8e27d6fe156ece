using System;
using System.Security.Cryptography;
using SELLERIX.Security.Certificates;
using SELLERIX.Utility;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A server host key in the SSH public key blob format of RFC 4253, section 6.6: "ssh-rsa"
	/// (e, n) or "ssh-dss" (p, q, g, y).
	/// </summary>
	public class SecureShellPublicKey
	{
		private readonly string _keyAlgorithmId;
		private readonly AsymmetricAlgorithm _key;
		private readonly byte[] _blob;

		public SecureShellPublicKey(byte[] blob)
		{
			_blob = blob;
			var parser = new PacketParser(blob, 0, blob.Length, EncodingTools.ASCII);
			_keyAlgorithmId = parser.ReadString();
			switch (_keyAlgorithmId)
			{
				case "ssh-rsa":
					var rsaParameters = new RSAParameters();
					rsaParameters.Exponent = Unsigned(parser.ReadBytes(), 0);
					rsaParameters.Modulus = Unsigned(parser.ReadBytes(), 0);
					var rsa = new RSACryptoServiceProvider();
					rsa.ImportParameters(rsaParameters);
					_key = rsa;
					break;

				case "ssh-dss":
					var dsaParameters = new DSAParameters();
					dsaParameters.P = Unsigned(parser.ReadBytes(), 0);
					dsaParameters.Q = Unsigned(parser.ReadBytes(), 20);
					dsaParameters.G = Unsigned(parser.ReadBytes(), dsaParameters.P.Length);
					dsaParameters.Y = Unsigned(parser.ReadBytes(), dsaParameters.P.Length);
					var dsa = new DSACryptoServiceProvider();
					dsa.ImportParameters(dsaParameters);
					_key = dsa;
					break;

				default:
					throw new SecureShellException(SshDisconnectReason.KeyExchangeFailed, string.Format("Unsupported host key algorithm '{0}'.", _keyAlgorithmId));
			}
		}

		/// <summary>
		/// "ssh-rsa" or "ssh-dss".
		/// </summary>
		public string KeyAlgorithmId
		{
			get { return _keyAlgorithmId; }
		}

		/// <summary>
		/// The key blob as received.
		/// </summary>
		internal byte[] GetKeyBlob()
		{
			return _blob;
		}

		/// <summary>
		/// An mpint without its sign byte, left-padded with zeros to length when it is shorter.
		/// </summary>
		private static byte[] Unsigned(byte[] mpint, int length)
		{
			int start = 0;
			while (start < mpint.Length - 1 && mpint[start] == 0)
				start++;
			int count = mpint.Length - start;
			byte[] value = new byte[Math.Max(count, length)];
			Array.Copy(mpint, start, value, value.Length - count, count);
			return value;
		}

		/// <summary>
		/// Checks an SSH signature blob (string algorithm, string signature) over data: RSASSA-PKCS1
		/// v1.5, or DSS with r and s as 20 bytes each, both over SHA-1.
		/// </summary>
		public bool VerifySignature(byte[] data, byte[] signature, HashAlgorithmType hashAlgorithm)
		{
			var parser = new PacketParser(signature, 0, signature.Length, EncodingTools.ASCII);
			if (parser.ReadString() != _keyAlgorithmId)
				return false;
			byte[] value = parser.ReadBytes();

			if (hashAlgorithm != HashAlgorithmType.SHA1)
				throw new CryptographicException("Unsupported hash algorithm.");
			var rsa = _key as RSACryptoServiceProvider;
			if (rsa != null)
				return rsa.VerifyData(data, "SHA1", value);
			return ((DSACryptoServiceProvider)_key).VerifyData(data, value);
		}
	}
}
