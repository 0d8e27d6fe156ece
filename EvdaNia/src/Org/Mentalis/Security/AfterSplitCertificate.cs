/*
 * Plain structs for native certificate interop, made only of ints and IntPtrs in the default
 * sequential layout. The pointer fields hold raw addresses, so a copied struct points at the same
 * unmanaged memory. Each cb field gives the byte count beside its pb pointer.
 */
namespace Org.Mentalis.Security
{
    using Org.Mentalis.Security.Certificates;
    using System;
    using System.Security.Cryptography;

    internal struct CertificateContext
    {
        public int dwCertEncodingType;
        public IntPtr pbCertEncoded;
        public int cbCertEncoded;
        public IntPtr pCertInfo;
        public IntPtr hCertStore;
    }

    internal struct CertificateExtension
    {
        public IntPtr pszObjId;
        public int fCritical;
        public int cbData;
        public IntPtr pbData;
    }

    internal struct CertificateNameInfo
    {
        public int cRDN;
        public IntPtr rgRDN;
    }

    internal struct CertificateNameValue
    {
        public int dwValueType;
        public int cbData;
        public IntPtr pbData;
    }
}
