/*
 * Byte codes for handshake message types as used in TLS, for example ClientHello 1, Certificate
 * 0x0B (11) and Finished 0x14 (20).
 */
namespace SELLERIX.NetPF3
{
    internal enum HandshakeType : byte
    {
        HelloRequest = 0x00,
        ClientHello = 0x01,
        ServerHello = 0x02,
        Certificate = 0x0B,
        ServerKeyExchange = 0x0C,
        CertificateRequest = 0x0D,
        ServerHelloDone = 0x0E,
        CertificateVerify = 0x0F,
        ClientKeyExchange = 0x10,
        Finished = 0x14,
    }
}
