/*
 * Selects which certificates of a chain to include, from None (0) up to WholeChain (3).
 * LeaveExisting is -1, outside that range.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
	internal enum CertificateIncludeOption
	{
		LeaveExisting = -1,
		None = 0,
		ExcludeRoot = 1,
		EndCertificateOnly = 2,
		WholeChain = 3
	}
}
