/*
 * Looks up the certificate chain for a subject identifier, and is also given an additional
 * certificate store.
 */
#region Using Directives

using SELLERIX.Security.Certificates;

#endregion

namespace SELLERIX.Security.Cryptography.Pkcs
{
	internal interface ICertificateFinder
	{
		CertificateChain Find(SubjectIdentifier subjectIdentifier,
			CertificateStore additionalStore);
	}
}
