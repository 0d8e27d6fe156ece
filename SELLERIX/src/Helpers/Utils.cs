using System.Security.Cryptography;

namespace SELLERIX.Helpers
{
	internal static class Utils
	{
		private static readonly RandomNumberGenerator _rng = RandomNumberGenerator.Create();

		/// <summary>
		/// Fills count bytes from offset with cryptographically random bytes (SSH padding, cookies).
		/// </summary>
		public static void RandomFill(byte[] buffer, int offset, int count)
		{
			byte[] data = new byte[count];
			lock (_rng)
				_rng.GetBytes(data);
			System.Array.Copy(data, 0, buffer, offset, count);
		}
	}
}
