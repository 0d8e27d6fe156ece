/*
 * Alert description codes, one byte each, as carried in TLS alert messages. The values are sparse,
 * for example CloseNotify 0, HandshakeFailure 0x28 (40) and NoRenegotiation 0x64 (100). Only the
 * listed bytes map to a named member, and any other byte cast to this type stays unnamed.
 */
namespace SELLERIX.NetPF3
{
    internal enum AlertDescription : byte
    {
        CloseNotify = 0x00,
        UnexpectedMessage = 0x0A,
        BadRecordMac = 0x14,
        DecryptionFailed = 0x15,
        RecordOverflow = 0x16,
        DecompressionFailure = 0x1E,
        HandshakeFailure = 0x28,
        NoCertificate = 0x29,
        BadCertificate = 0x2A,
        UnsupportedCertificate = 0x2B,
        CertificateRevoked = 0x2C,
        CertificateExpired = 0x2D,
        CertificateUnknown = 0x2E,
        IllegalParameter = 0x2F,
        UnknownCa = 0x30,
        AccessDenied = 0x31,
        DecodeError = 0x32,
        DecryptError = 0x33,
        ExportRestriction = 0x3C,
        ProtocolVersion = 0x46,
        InsufficientSecurity = 0x47,
        InternalError = 0x50,
        UserCanceled = 0x5A,
        NoRenegotiation = 0x64,
    }
}
