using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// A certificate store of the current user, over the framework's X509Store, opened for
	/// reading and writing.
	/// </summary>
	internal sealed class CertificateStore : IDisposable
	{
		private const string ClientAuthenticationOid = "1.3.6.1.5.5.7.3.2";
		private const string ServerAuthenticationOid = "1.3.6.1.5.5.7.3.1";

		private readonly X509Store _store;

		public CertificateStore(CertificateStoreNameType storeName)
		{
			_store = new X509Store(ToStoreName(storeName), StoreLocation.CurrentUser);
			_store.Open(OpenFlags.ReadWrite);
		}

		public static bool Exists(CertificateStoreNameType storeName)
		{
			X509Store store = new X509Store(ToStoreName(storeName), StoreLocation.CurrentUser);
			try
			{
				store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
				return true;
			}
			catch (CryptographicException)
			{
				return false;
			}
			finally
			{
				store.Close();
			}
		}

		internal X509Certificate2Collection Certificates
		{
			get { return _store.Certificates; }
		}

		/// <summary>
		/// The certificates issued by issuer with the serial number serialNumber (big-endian).
		/// </summary>
		public Certificate[] FindCertificates(DistinguishedName issuer, byte[] serialNumber, CertificateFindOptions options)
		{
			string issuerName = issuer.ToString();
			List<Certificate> found = new List<Certificate>();
			foreach (X509Certificate2 certificate in _store.Certificates)
			{
				if (IntegerNode.Compare(X509CertificateHelper.GetRawSerialNumber(certificate), serialNumber)
					&& X509CertificateHelper.GetIssuer(certificate).ToString() == issuerName && Matches(certificate, options))
					found.Add(new Certificate(certificate));
			}
			return found.ToArray();
		}

		public Certificate[] FindCertificates(CertificateFindType findType, byte[] value, CertificateFindOptions options)
		{
			List<Certificate> found = new List<Certificate>();
			foreach (X509Certificate2 certificate in _store.Certificates)
			{
				Certificate candidate = new Certificate(certificate);
				if (findType == CertificateFindType.SubjectKeyIdentifier
					&& IntegerNode.Compare(candidate.GetSubjectKeyIdentifier(), value) && Matches(certificate, options))
					found.Add(candidate);
			}
			return found.ToArray();
		}

		public void AddCertificate(Certificate certificate)
		{
			_store.Add(certificate.Handle);
		}

		public void Dispose()
		{
			_store.Close();
		}

		/// <summary>
		/// Certification authorities are left out unless IncludeSubordinateAuthorities is set.
		/// </summary>
		private static bool Matches(X509Certificate2 certificate, CertificateFindOptions options)
		{
			if ((options & CertificateFindOptions.HasPrivateKey) != 0 && !certificate.HasPrivateKey)
				return false;
			DateTime now = DateTime.Now;
			if ((options & CertificateFindOptions.IsTimeValid) != 0 && (now < certificate.NotBefore || now > certificate.NotAfter))
				return false;
			if ((options & CertificateFindOptions.ClientAuthentication) != 0 && !AllowsUsage(certificate, ClientAuthenticationOid))
				return false;
			if ((options & CertificateFindOptions.ServerAuthentication) != 0 && !AllowsUsage(certificate, ServerAuthenticationOid))
				return false;
			X509BasicConstraintsExtension constraints = certificate.Extensions["2.5.29.19"] as X509BasicConstraintsExtension;
			if ((options & CertificateFindOptions.IncludeSubordinateAuthorities) == 0 && constraints != null && constraints.CertificateAuthority)
				return false;
			return true;
		}

		/// <summary>
		/// True without an extended key usage extension, else when it lists the purpose.
		/// </summary>
		private static bool AllowsUsage(X509Certificate2 certificate, string oid)
		{
			X509EnhancedKeyUsageExtension usage = certificate.Extensions["2.5.29.37"] as X509EnhancedKeyUsageExtension;
			return usage == null || usage.EnhancedKeyUsages[oid] != null;
		}

		private static StoreName ToStoreName(CertificateStoreNameType storeName)
		{
			switch (storeName)
			{
				case CertificateStoreNameType.Root: return StoreName.Root;
				case CertificateStoreNameType.TrustedPeople: return StoreName.TrustedPeople;
				case CertificateStoreNameType.AddressBook: return StoreName.AddressBook;
				default: return StoreName.My;
			}
		}
	}
}
