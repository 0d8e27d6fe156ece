/*
 * Interop structs for certificate extensions, key provider details and name attributes, each in
 * default sequential layout. As in the Win32 CryptoAPI structures of the same shape, a cb field
 * counts the bytes at its pb pointer.
 */
namespace Org.Mentalis.Security
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    internal struct CERT_EXTENSION
    {
        public IntPtr pszObjId;
        public int fCritical;
        public int ValuecbData;
        public IntPtr ValuepbData;
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    internal struct CRYPT_KEY_PROV_INFO
    {
        /// <summary>
        /// Both names marshal as pointers to null-terminated UTF-16 strings, so reading the struct
        /// back copies them into managed strings.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwszContainerName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwszProvName;
        public int dwProvType;
        public int dwFlags;
        public int cProvParam;
        public IntPtr rgProvParam;
        public int dwKeySpec;
    }

    internal struct RdnAttribute
    {
        public IntPtr pszObjId;
        public int dwValueType;
        public int cbData;
        public IntPtr pbData;
    }

    internal struct RelativeDistinguishedName
    {
        public int cRDNAttr;
        public IntPtr rgRDNAttr;
    }
}
