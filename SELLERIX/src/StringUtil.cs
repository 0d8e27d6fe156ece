/*
 * Hex parsing helpers: one checks and converts a single hex number to a byte without throwing, and
 * the other turns a hex string into bytes two characters at a time.
 */
using System;

namespace SELLERIX
{
    internal static class StringUtil
    {
        public static bool TryParseHexaByte(String text, out byte value)
        {
            if (text.Length == 0)
            {
                value = 0;

                return false;
            }

            // Rejet des nombres décimaux
            // On ne peut pas utiliser byte.TryParse
            for (Int32 i = 0; i < text.Length; i++)
            {
                Char c = text[i];

                if (!(c >= '0' && c <= '9'
                   || c >= 'a' && c <= 'f'
                   || c >= 'A' && c <= 'F'))
                {

                    value = 0;

                    return false;
                }
            }

            // Only too-large values remain: "1FF" passes the digit check but is 511, so
            // Convert.ToByte overflows and false is returned.
            try
            {
                value = Convert.ToByte(text, 16);
            }
            catch (OverflowException)
            {
                value = 0;

                return false;
            }

            return true;
        }

        public static byte[] HexStringGetBytes(String data)
        {
            if (data == null) throw new ArgumentNullException("data", "String cannot be null.");
            if (data.Length == 0) return new byte[0];

            // An odd trailing character is dropped: "ABC" gives one byte, from "AB".
            Byte[] bytes = new Byte[data.Length / 2];
            for (Int32 i = 0, j = 0; i < bytes.Length; i++, j += 2)
            {
                bytes[i] = Convert.ToByte(data.Substring(j, 2), 16);
            }
            return bytes;
        }
    }
}
