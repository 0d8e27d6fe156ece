using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// The CryptoAPI context functions of advapi32 (Windows). IsAvailable is false where the
	/// library or its entry points are missing, as under Mono on Linux.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class CryptoApi
	{
		private static bool? _isAvailable;

		public static bool IsAvailable
		{
			get
			{
				if (_isAvailable == null)
				{
					bool available = false;
					try
					{
						IntPtr csp;
						if (CryptAcquireContext(out csp, null, null, Constants.PROV_RSA_FULL, Constants.CRYPT_VERIFYCONTEXT) != 0)
						{
							CryptReleaseContext(csp, 0);
							available = true;
						}
					}
					catch (DllNotFoundException)
					{
					}
					catch (EntryPointNotFoundException)
					{
					}
					_isAvailable = available;
				}
				return _isAvailable.Value;
			}
		}

		[DllImport("advapi32.dll", EntryPoint = "CryptAcquireContextW", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int CryptAcquireContext(out IntPtr phProv, string pszContainer, string pszProvider, int dwProvType, uint dwFlags);

		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern int CryptReleaseContext(IntPtr hProv, int dwFlags);

		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern int CryptGetProvParam(IntPtr hProv, int dwParam, byte[] pbData, ref int pdwDataLen, int dwFlags);
	}

	/// <summary>
	/// CryptoAPI constants (wincrypt.h).
	/// </summary>
	internal static class Constants
	{
		public const int PROV_RSA_FULL = 1;
		public const int PROV_DSS_DH = 13;
		public const int PP_NAME = 4;
		public const uint CRYPT_VERIFYCONTEXT = 0xF0000000;
		public const uint CRYPT_NEWKEYSET = 0x00000008;
	}
}
