/*
 * Lists the causes an MD5 digest error can report; numbering starts at 1, so no member is zero.
 */
namespace SELLERIX.Security.Cryptography
{
	internal enum MD5DigestExceptionCause
	{
		InsufficientEncoding = 1,
		NoQopValueRecognized = 2
	}
}
