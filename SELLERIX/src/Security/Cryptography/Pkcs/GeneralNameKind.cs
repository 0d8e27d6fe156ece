/*
 * Values match the context tag numbers of X.509 GeneralName choices: rfc822Name 1, dNSName 2,
 * uniformResourceIdentifier 6.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
	internal enum GeneralNameKind
	{
		Rfc822 = 1,
		Dns = 2,
		Uri = 6,
	}
}
