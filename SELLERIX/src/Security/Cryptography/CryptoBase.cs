/*
 * Lazily acquires CryptoAPI provider handles, one RSA and one DSS/Diffie-Hellman, caches them in
 * static fields shared by all callers, and reports what they support. The query methods acquire a
 * handle as a side effect, so IsStrong, IsDsa and IsEnhancedDsa may open a context. Close releases
 * both handles, and the next Get call acquires them again.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Text;

namespace SELLERIX.Security.Cryptography
{
	class CryptoBase
	{
		public const string MS_DSS_DH_PROV =
			"Microsoft Base DSS and Diffie-Hellman Cryptographic Provider";
		public const string MS_ENH_DSS_DH_PROV =
			"Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider";

		/// <summary>
		/// IntPtr.Zero means the handle was never acquired, failed to open, or was released by
		/// Close.
		/// </summary>
		private static IntPtr	_rsa;
		private static IntPtr	_dsa;
		private static bool		_strong;
		/// <summary>
		/// Set only by GetRsaProvider and GetDsaProvider, after the matching handle is acquired.
		/// </summary>
		private static bool		_enhancedDH;
		private static int		_dsaErrorCode;
		private static int		_dsaErrorCodeEnh;

	    public static bool IsStrong()
		{
			GetRsaProvider();
			return _strong;
		}
		public static bool IsDsa()
		{
			// Passing false makes a missing DSA provider yield false instead of an exception.
			GetDsaProvider(false);
			return _dsa != IntPtr.Zero;
		}
		public static bool IsEnhancedDsa()
		{
			GetDsaProvider(false);
			return _enhancedDH;
		}

		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		public static IntPtr GetRsaProvider()
		{
			if ( _rsa != IntPtr.Zero )
				return _rsa;
			
			int err;
			_rsa = GetProvider(null, Constants.PROV_RSA_FULL, 0, out err);
			if ( _rsa == IntPtr.Zero )
				throw new System.Security.Cryptography.CryptographicException(
					string.Format("Unable to acquire RSA CSP context ({0}).", err));

			// On Windows CE, strength is judged from the provider name: any name not starting with
			// the base-provider prefix counts as strong. Every other platform counts as strong.
			if ( System.Environment.OSVersion.Platform == PlatformID.WinCE  )
			{
				byte[] val = new byte[256];
				int len = val.Length;
				// On return, len holds the number of bytes written, which bounds the decode below.
				if ( CryptoApi.CryptGetProvParam(_rsa,	// HCRYPTPROV hProv
					Constants.PP_NAME,	// DWORD dwParam
					val,				// BYTE *pbData
					ref len,			// DWORD *pdwDataLen
					0) != 0)			// DWORD dwFlags
				{
					string name = Encoding.Unicode.GetString(val, 0, len);
					if ( !name.StartsWith("Microsoft Base", StringComparison.Ordinal) )
						_strong = true;
				}
			}
			else
			{
				_strong = true;
			}

			return _rsa;
		}

		public static IntPtr GetDsaProvider(bool failOnError)
		{
			if ( _dsa != IntPtr.Zero )
				return _dsa;

			// The enhanced provider is tried first, then the base one, both with a verify-only
			// context. If both fail, _dsa stays zero and _dsaErrorCode holds the base provider's
			// error, so the next call tries again.
			_dsa = GetProvider(MS_ENH_DSS_DH_PROV, Constants.PROV_DSS_DH, Constants.CRYPT_VERIFYCONTEXT,
				out _dsaErrorCode);
			_dsaErrorCodeEnh = _dsaErrorCode;

			if ( _dsa == IntPtr.Zero )
				_dsa = GetProvider(MS_DSS_DH_PROV, Constants.PROV_DSS_DH, Constants.CRYPT_VERIFYCONTEXT,
					out _dsaErrorCode);
			else
				_enhancedDH = true;

			if ( _dsa == IntPtr.Zero )
			{
				// With failOnError false, callers must check for IntPtr.Zero themselves.
				if ( failOnError )
					throw new System.Security.Cryptography.CryptographicException(
						string.Format("Unable to acquire DSA CSP context ({0}).", _dsaErrorCode));

				return IntPtr.Zero;
			}

			return _dsa;
		}

		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		private static IntPtr GetProvider(string name, int type, uint flags, out int errorCode)
		{
			IntPtr csp;
			if ( !CryptoApi.IsAvailable )
			{
				// no advapi32 (Mono on Linux): NTE_PROVIDER_DLL_FAIL
				errorCode = unchecked ((int)0x8009001D);
				return IntPtr.Zero;
			}
			int ok = CryptoApi.CryptAcquireContext(
				out csp,			// HCRYPTPROV *phProv
				null,				// LPCWSTR pszContainer -- default key container
				name,				// LPCWSTR pszProvider -- default cryptographic service provider (CSP) 
				type,				// DWORD dwProvType
				flags);				// DWORD dwFlags
			if ( ok == 0 )
			{
				errorCode = Marshal.GetLastWin32Error();
				// NTE_BAD_KEYSET: the default key container does not exist yet
				if ( errorCode == unchecked ((int)0x80090016) && flags == 0 )
				{
					ok = CryptoApi.CryptAcquireContext(
						out csp,			// HCRYPTPROV *phProv
						null,				// LPCWSTR pszContainer -- default key container
						name,				// LPCWSTR pszProvider -- default cryptographic service provider (CSP)
						type,				// DWORD dwProvType
						Constants.CRYPT_NEWKEYSET);		// DWORD dwFlags

					if ( ok == 0 )
						errorCode = Marshal.GetLastWin32Error();
				}
				if ( ok == 0 )
					return IntPtr.Zero;
			}
			// An errorCode of 0 tells callers the acquisition succeeded.
			errorCode = 0;
			return csp;
		}

		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		public static void Close()
		{
			// Each handle is zeroed after release, so a later Get call reacquires it instead of
			// returning a dead handle.
			if ( _rsa != IntPtr.Zero )
			{
				CryptoApi.CryptReleaseContext(_rsa, 0);
				_rsa = IntPtr.Zero;
			}
			if ( _dsa != IntPtr.Zero )
			{
				CryptoApi.CryptReleaseContext(_dsa, 0);
				_dsa = IntPtr.Zero;
			}
		}
	}
}
