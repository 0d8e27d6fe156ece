// Written for this build: the byte cipher of stored files and session images that
// CommonFunctionsUtils (vault file content) and EvdaNia.ExportLog (".jpeg.e" images) call. It is
// the shift by 19 that the log-image writer applies (APP_BLL LogImageBLL.OldEncryptJPEGFileBytes) to
// the first pTillLength bytes; a pTillLength of 0 (what CommonFunctionsUtils passes) covers the
// whole array. ".jpeg.enc" images are AES: the layout of CommonFunctions.AESDecrypt (16-byte IV,
// then the ECB cipher text) under the configured image key (CommonFunctions.ImageEncryptionKey,
// Base64); the writer of .enc files is empty in the shipped code, so nothing more can be read off it.
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;

namespace TalveRel.SELLERIX
{
    public static class EncryptDescryptFile
    {
        private const byte EncryptDescryptValue = 19;

        public static byte[] EncryptBytes(byte[] pBytes, int pTillLength)
        {
            return Shift(pBytes, pTillLength, EncryptDescryptValue);
        }

        public static byte[] DecryptBytes(byte[] pBytes, int pTillLength)
        {
            return Shift(pBytes, pTillLength, unchecked((byte)-EncryptDescryptValue));
        }

        public static Image DecryptBytesImage(byte[] pBytes, int pTillLength)
        {
            return Image.FromStream(new MemoryStream(DecryptBytes(pBytes, pTillLength)));
        }

        /// <summary>
        /// pSessionID names the session the image belongs to; the key is the configured image key.
        /// </summary>
        public static Image DecryptBytesImage_AES(byte[] pBytes, string pSessionID)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(CommonFunctions.ImageEncryptionKey);
                aes.Mode = CipherMode.ECB;
                int ivLength = aes.BlockSize / 8;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Image.FromStream(new MemoryStream(decryptor.TransformFinalBlock(pBytes, ivLength, pBytes.Length - ivLength)));
            }
        }

        private static byte[] Shift(byte[] pBytes, int pTillLength, byte pBy)
        {
            byte[] result = (byte[])pBytes.Clone();
            int count = pTillLength > 0 && pTillLength < result.Length ? pTillLength : result.Length;
            for (int i = 0; i < count; i++)
                result[i] = unchecked((byte)(result[i] + pBy));
            return result;
        }
    }
}
