/*
 * SHA1 and Default are both 3, so Default means SHA1.
 */
namespace Org.Mentalis.Security.Certificates
{
    public enum HashType
    {
        Default = 3,
        MD5 = 4,
        SHA1 = 3
    }
}
