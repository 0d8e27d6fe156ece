/*
 * Hash choices numbered 0 to 7, with None as the zero default.
 */
namespace WelbeTec
{
    /// <summary>
    /// Available hash types.
    /// </summary>
    public enum CryptoHashType
    {
        None = 0,
        MD5 = 1,
        SHA1 = 2,
        SHA1Unicode = 3,
        SHA1Base64 = 4,
        SHA256 = 5,
        SHA384 = 6,
        SHA512 = 7
    }
}
