using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// An X.509 certificate over the framework's X509Certificate2. As an IAsn1Node it is decoded
	/// from (and saved as) its DER encoding.
	/// </summary>
	internal class Certificate : IAsn1Node
	{
		private X509Certificate2 _certificate;
		private RawNode _raw;

		public Certificate()
		{
		}

		public Certificate(byte[] data)
		{
			_certificate = new X509Certificate2(data);
		}

		internal Certificate(X509Certificate2 certificate)
		{
			_certificate = certificate;
		}

		internal X509Certificate2 Handle
		{
			get { return _certificate; }
		}

		public byte[] GetRawCertData()
		{
			return _certificate.RawData;
		}

		/// <summary>
		/// The SHA-1 thumbprint.
		/// </summary>
		public byte[] GetCertHash()
		{
			return _certificate.GetCertHash();
		}

		public DistinguishedName GetIssuer()
		{
			return X509CertificateHelper.GetIssuer(_certificate);
		}

		/// <summary>
		/// The serial number, big-endian as encoded.
		/// </summary>
		public byte[] GetSerialNumber()
		{
			return X509CertificateHelper.GetRawSerialNumber(_certificate);
		}

		/// <summary>
		/// The subject key identifier extension's value; null when there is none.
		/// </summary>
		public byte[] GetSubjectKeyIdentifier()
		{
			X509Extension extension = _certificate.Extensions["2.5.29.14"];
			if (extension == null)
				return null;
			OctetStringNode identifier = new OctetStringNode();
			Asn1Decoder.Decode(identifier, extension.RawData);
			return identifier.Value;
		}

		/// <summary>
		/// The subjectPublicKey bits (for RSA the encoded RSAPublicKey).
		/// </summary>
		public byte[] GetPublicKey()
		{
			return _certificate.PublicKey.EncodedKeyValue.RawData;
		}

		/// <summary>
		/// With silent set, a key held in a CSP container is opened without any prompt.
		/// </summary>
		public RSAParameters GetRSAParameters(bool exportPrivateKeys, bool silent)
		{
			if (exportPrivateKeys)
				return GetPrivateKey(silent).ExportParameters(true);
			RSA key = _certificate.PublicKey.Key as RSA;
			if (key == null)
				throw new CertificateException("The certificate's key is not an RSA key.");
			return key.ExportParameters(false);
		}

		/// <summary>
		/// Decrypts PKCS #1 v1.5 data with the certificate's private key.
		/// </summary>
		public byte[] Decrypt(byte[] data, bool silent)
		{
			RSA key = GetPrivateKey(silent);
			RSACryptoServiceProvider csp = key as RSACryptoServiceProvider;
			if (csp != null)
				return csp.Decrypt(data, false);
			return key.Decrypt(data, RSAEncryptionPadding.Pkcs1);
		}

		private RSA GetPrivateKey(bool silent)
		{
			if (!_certificate.HasPrivateKey)
				throw new CertificateException("The certificate has no private key.");
			RSA key = _certificate.PrivateKey as RSA;
			if (key == null)
				throw new CertificateException("The certificate's private key is not an RSA key.");
			RSACryptoServiceProvider csp = key as RSACryptoServiceProvider;
			if (silent && csp != null && csp.PersistKeyInCsp)
			{
				CspKeyContainerInfo info = csp.CspKeyContainerInfo;
				CspParameters parameters = new CspParameters(info.ProviderType, info.ProviderName, info.KeyContainerName);
				parameters.KeyNumber = (int)info.KeyNumber;
				parameters.Flags = CspProviderFlags.UseExistingKey | CspProviderFlags.NoPrompt
					| (info.MachineKeyStore ? CspProviderFlags.UseMachineKeyStore : CspProviderFlags.NoFlags);
				key = new RSACryptoServiceProvider(parameters);
			}
			return key;
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
			_raw = new RawNode();
			_raw.Begin(type, constructed, position);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			return _raw.CreateNode(type, constructed, position);
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			_raw.Finish();
			_certificate = new X509Certificate2(_raw.Value);
			_raw = null;
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteRaw(_certificate.RawData);
		}
	}
}
