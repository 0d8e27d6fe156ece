/*
 * Interop structs for chain building and policy checks, data blobs, provider algorithm listings,
 * public key headers and trust list usage. They use sequential layout, so field order is memory
 * order and must not be rearranged.
 */
namespace Org.Mentalis.Security
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Cryptography;

    internal struct ChainParameters
    {
        /// <summary>
        /// Win32 structures of this shape expect cbSize, here and in the policy structs, to equal
        /// Marshal.SizeOf of the struct before the call.
        /// </summary>
        public int cbSize;
        public int RequestedUsagedwType;
        public int RequestedUsagecUsageIdentifier;
        public IntPtr RequestedUsagergpszUsageIdentifier;
    }

    internal struct ChainPolicyParameters
    {
        public int cbSize;
        public int dwFlags;
        public IntPtr pvExtraPolicyPara;
    }

    internal struct ChainPolicyStatus
    {
        public int cbSize;
        public int dwError;
        public int lChainIndex;
        public int lElementIndex;
        public IntPtr pvExtraPolicyStatus;
    }

    internal struct DataBlob
    {
        public int cbData;
        public IntPtr pbData;
    }

    internal struct PROV_ENUMALGS_EX
    {
        public int aiAlgid;
        public int dwDefaultLen;
        public int dwMinLen;
        public int dwMaxLen;
        public int dwProtocols;
        public int dwNameLen;
        /// <summary>
        /// With no CharSet given, the default is Ansi, so szName is an inline buffer of 20 ANSI
        /// characters and szLongName one of 40.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
        public string szName;
        public int dwLongNameLen;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=40)]
        public string szLongName;
    }

    /// <summary>
    /// The fields total 1+1+2+4+4+4+4 = 20 bytes with no padding, so any bytes that follow in a
    /// buffer start at offset 20. The Unicode CharSet changes nothing, because the struct holds no
    /// strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    internal struct PUBLIC_KEY_BLOB
    {
        public byte bType;
        public byte bVersion;
        public short reserved;
        public int aiKeyAlg;
        public int magic;
        public int bitlen;
        public int pubexp;
    }

    internal struct SslPolicyParameters
    {
        public int cbSize;
        public int dwAuthType;
        public int fdwChecks;
        public IntPtr pwszServerName;
    }

    internal struct TrustListUsage
    {
        public int cUsageIdentifier;
        public IntPtr rgpszUsageIdentifier;
    }
}
