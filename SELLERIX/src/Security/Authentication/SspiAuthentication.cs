using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SELLERIX.Security.Authentication
{
	/// <summary>
	/// The SSPI functions of secur32 (Windows only) that release credential and context handles.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class SspiAuthentication
	{
		[DllImport("secur32.dll")]
		public static extern int FreeCredentialsHandle(IntPtr phCredential);

		[DllImport("secur32.dll")]
		public static extern int DeleteSecurityContext(IntPtr phContext);
	}
}
