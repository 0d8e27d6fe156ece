/*
 * Hash choices for CryptoHash.GetCryptoHash; None falls to its "Invalid Hash Type" result.
 */
namespace IxleVel
{
    public enum CryptoHashType
    {
        None,
        MD5,
        SHA1,
        SHA1Unicode,
        SHA1Base64,
        SHA256,
        SHA384,
        SHA512
    }
}
