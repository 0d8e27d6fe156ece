using System;
using System.Security.Cryptography.X509Certificates;

namespace SELLERIX.Security.Certificates
{
    /// <summary>
    ///  Helper for working with <see cref="X509Certificate2"/> instances.
    /// </summary>
    internal static class X509CertificateHelper
    {
        /// <summary>
        ///  Retrieves the issuer of a certificate.
        /// </summary>
        public static DistinguishedName GetIssuer( X509Certificate2 certificate )
        {
            // The issuer is parsed from the DER-encoded name bytes, not from the display string,
            // so attribute order and encoding are preserved.
            return new DistinguishedName( certificate.IssuerName.RawData );
        }

        /// <summary>
        ///  Retrieves the subject of a certificate.
        /// </summary>
        public static DistinguishedName GetSubject( X509Certificate2 certificate )
        {
            return new DistinguishedName( certificate.SubjectName.RawData );
        }

        /// <summary>
        ///  Retrieves the serial number of a certificate.
        /// </summary>
        public static byte[] GetRawSerialNumber( X509Certificate2 certificate )
        {
            // GetSerialNumber returns the bytes least significant first, so reversing gives the
            // big-endian order in which the serial is encoded in the certificate.
            byte[] serial = certificate.GetSerialNumber();
            Array.Reverse( serial, 0, serial.Length );
            return serial;
        }

        /// <summary>
        ///  Retrieves the raw issuer name of a certificate.
        /// </summary>
        public static byte[] GetRawIssuer( X509Certificate2 certificate )
        {
            // Returns the DER-encoded name as stored, for byte-wise comparison with names read
            // from other structures.
            return certificate.IssuerName.RawData;
        }
    }
}
