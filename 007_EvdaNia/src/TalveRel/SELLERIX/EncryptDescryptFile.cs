// Written for this build: the byte cipher of stored files and session images that
// CommonFunctionsUtils (vault file content) and EvdaNia.ExportLog (".jpeg.e" images) call. It is
// the shift by 19 that the log-image writer applies (001 LogImageBLL.OldEncryptJPEGFileBytes) to
// the first pTillLength bytes; a pTillLength of 0 (what CommonFunctionsUtils passes) covers the
// whole array.
using System;
using System.Drawing;
using System.IO;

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
