using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace APP_Common.Helpers
{
    /// <summary>
    /// The sync payloads: UTF-8 text, GZip, Base64.
    /// </summary>
    public static class Compress
    {
        public static string CompressString(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    zip.Write(buffer, 0, buffer.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DecompressString(string compressedText)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(compressedText)))
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// Reply of the token endpoint.
    /// </summary>
    public class TokenOutput
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
    }
}
