using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace OfflineMultiTabService.Common
{
    /// <summary>
    /// Reverses the payload packing of the offline API (APP_Common.Helpers.Compress): UTF-8 text,
    /// GZip, Base64. An empty reply gives "".
    /// </summary>
    public static class Compress
    {
        public static string DecompressString(string compressedText)
        {
            if (string.IsNullOrEmpty(compressedText))
            {
                return "";
            }
            using (MemoryStream input = new MemoryStream(Convert.FromBase64String(compressedText)))
            using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
