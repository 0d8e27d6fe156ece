using System.Text;

namespace SELLERIX.Utility
{
	internal static class EncodingTools
	{
		/// <summary>
		/// Protocol text (SSH names, TLS labels) is plain ASCII.
		/// </summary>
		public static readonly Encoding ASCII = Encoding.ASCII;
	}
}
