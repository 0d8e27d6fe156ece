/*
 * Public GSSAPI mechanism choices, NTLM (1) and Kerberos (2); no member is zero.
 */
namespace SELLERIX.NetPF3
{
    public enum GssApiMechanism
    {
        NTLM = 1,
        Kerberos = 2
    }
}
