using System;
using System.Security.Cryptography.X509Certificates;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// A certificate chain, end entity first, validated with the framework's X509Chain.
	/// </summary>
	internal class CertificateChain
	{
		private readonly Certificate[] _certificates;

		public CertificateChain(Certificate[] certificates)
		{
			if (certificates == null)
				throw new ArgumentNullException("certificates");
			_certificates = certificates;
		}

		public int Count
		{
			get { return _certificates.Length; }
		}

		public Certificate this[int index]
		{
			get { return _certificates[index]; }
		}

		/// <summary>
		/// Builds the chain of the first certificate (the others are offered as intermediates),
		/// checking revocation online, and, unless commonName is null, that the certificate names
		/// commonName (a DNS name of its alternative names, else its common name; "*." matches
		/// one label).
		/// </summary>
		public ValidationResult Validate(string commonName, ValidationOptions options)
		{
			long status = 0;
			using (X509Chain chain = new X509Chain())
			{
				chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
				chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
				for (int i = 1; i < _certificates.Length; i++)
					chain.ChainPolicy.ExtraStore.Add(_certificates[i].Handle);
				chain.Build(_certificates[0].Handle);
				foreach (X509ChainStatus chainStatus in chain.ChainStatus)
					status |= (long)ToStatus(chainStatus.Status);
			}
			if (commonName != null && !NameMatches(_certificates[0].Handle, commonName))
				status |= (long)CertificateVerificationStatus.CNNotMatch;
			return new ValidationResult(status == 0, status, 0);
		}

		/// <summary>
		/// The chain of certificate built from the system stores and the additional store; just
		/// the certificate when none of its issuers is found.
		/// </summary>
		public static CertificateChain BuildFromDefault(Certificate certificate, CertificateStore additional)
		{
			using (X509Chain chain = new X509Chain())
			{
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				if (additional != null)
					chain.ChainPolicy.ExtraStore.AddRange(additional.Certificates);
				chain.Build(certificate.Handle);
				if (chain.ChainElements.Count == 0)
					return new CertificateChain(new[] { certificate });
				Certificate[] certificates = new Certificate[chain.ChainElements.Count];
				for (int i = 0; i < certificates.Length; i++)
					certificates[i] = new Certificate(chain.ChainElements[i].Certificate);
				return new CertificateChain(certificates);
			}
		}

		private static CertificateVerificationStatus ToStatus(X509ChainStatusFlags flags)
		{
			CertificateVerificationStatus status = 0;
			if ((flags & (X509ChainStatusFlags.NotTimeValid | X509ChainStatusFlags.NotTimeNested | X509ChainStatusFlags.CtlNotTimeValid)) != 0)
				status |= CertificateVerificationStatus.TimeNotValid;
			if ((flags & X509ChainStatusFlags.Revoked) != 0)
				status |= CertificateVerificationStatus.Revoked;
			if ((flags & X509ChainStatusFlags.UntrustedRoot) != 0)
				status |= CertificateVerificationStatus.RootNotTrusted;
			if ((flags & X509ChainStatusFlags.PartialChain) != 0)
				status |= CertificateVerificationStatus.IncompleteChain;
			if ((flags & (X509ChainStatusFlags.Cyclic | X509ChainStatusFlags.ExplicitDistrust)) != 0)
				status |= CertificateVerificationStatus.UnknownCA;
			if ((flags & (X509ChainStatusFlags.NotSignatureValid | X509ChainStatusFlags.InvalidExtension | X509ChainStatusFlags.InvalidBasicConstraints
				| X509ChainStatusFlags.InvalidNameConstraints | X509ChainStatusFlags.InvalidPolicyConstraints | X509ChainStatusFlags.CtlNotSignatureValid)) != 0)
				status |= CertificateVerificationStatus.Malformed;
			if ((flags & X509ChainStatusFlags.RevocationStatusUnknown) != 0)
				status |= CertificateVerificationStatus.UnknownRev;
			if ((flags & X509ChainStatusFlags.OfflineRevocation) != 0)
				status |= CertificateVerificationStatus.OfflineRev;
			if (flags != X509ChainStatusFlags.NoError && status == 0)
				status = CertificateVerificationStatus.UnknownError;
			return status;
		}

		private static bool NameMatches(X509Certificate2 certificate, string commonName)
		{
			string[] names = null;
			X509Extension alternativeNames = certificate.Extensions["2.5.29.17"];
			if (alternativeNames != null)
			{
				GeneralNameCollection collection = new GeneralNameCollection();
				Asn1Decoder.Decode(collection, alternativeNames.RawData);
				names = collection.GetNames(GeneralNameKind.Dns);
			}
			if (names == null || names.Length == 0)
				names = new[] { certificate.GetNameInfo(X509NameType.SimpleName, false) };
			foreach (string name in names)
			{
				if (string.Equals(name, commonName, StringComparison.OrdinalIgnoreCase))
					return true;
				if (name != null && name.StartsWith("*.", StringComparison.Ordinal))
				{
					int dot = commonName.IndexOf('.');
					if (dot > 0 && string.Equals(name.Substring(1), commonName.Substring(dot), StringComparison.OrdinalIgnoreCase))
						return true;
				}
			}
			return false;
		}
	}
}
