/*
 * Ways a signer can be identified; PublicKey is 4, not 3, so the values are not consecutive.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
	public enum SubjectIdentifierType
	{
		Unknown = 0,
		IssuerAndSerialNumber = 1,
		SubjectKeyIdentifier = 2,
		PublicKey = 4
	}
}
