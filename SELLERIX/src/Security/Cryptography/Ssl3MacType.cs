/*
 * Chooses whether an SSL 3.0 MAC is computed over a record or over the handshake.
 */
namespace SELLERIX.Security.Cryptography
{
	internal enum Ssl3MacType
	{
		Record = 0,
		Handshake = 1,
	}
}
