/*
 * Base64Pkcs8, Putty and OpenSsh share the numbers 0 to 2 with SecureShellPrivateKeyFormat, and
 * RawPkcs8 adds 3.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{

	internal enum PrivateKeyFormat
	{
		Base64Pkcs8 = 0,
		Putty = 1,
		OpenSsh = 2,
		RawPkcs8 = 3,
	}

}
