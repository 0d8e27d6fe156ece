/*
 * Public certificate option enums. Each nonzero CertificateChainOptions member is a single bit,
 * with -2147483648 being the top bit, so members combine with |. Without [Flags], ToString on a
 * combination prints the number.
 */
namespace Org.Mentalis.Security.Certificates
{
    using Org.Mentalis.Security;
    using System.Security.Cryptography;

    public enum AuthType
    {
        Client = 1,
        Server = 2
    }

    public enum CertificateChainOptions
    {
        CacheOnlyUrlRetrieval = 4,
        Default = 0,
        DisableAuthRootAutoUpdate = 0x100,
        DisablePass1QualityFiltering = 0x40,
        ReturnLowerQualityContexts = 0x80,
        RevocationCacheEndCert = 1,
        RevocationCheckCacheOnly = -2147483648,
        RevocationCheckChain = 0x20000000,
        RevocationCheckChainExcludeRoot = 0x40000000,
        RevocationCheckEndCert = 0x10000000
    }

    public enum CertificateStoreType
    {
        Pkcs7Message = 2,
        SerializedStore = 1
    }
}
