/*
 * Encodes a from/to date range into a 25-digit numeric key and decodes it back to ddMMyyyy text.
 * MakePassword writes each date as ddMMyyyy, multiplies it by 7 and zero-pads it to 9 digits. It
 * then builds the key from a header (an offset digit and a length digit), five identifier
 * characters, the to-number and the from-number, and swaps every digit through ChangeChar. The
 * three Break methods reverse this: they swap the digits back, use the two header digits to cut
 * out both numbers, divide by 7 and pad to 8 digits. The constructor's identifier must be 9
 * characters long before MakePassword, BreakPasswordFrom or BreakPasswordTo will run.
 */
using System;

namespace NormeDex
{
    public class KeyGenerator
    {

        /// <summary>
        /// Read only by the length checks and by MakePassword, which copies its characters 1 to 5
        /// into the key.
        /// </summary>
        private string Identifier = "";
        public KeyGenerator(string Identifier)
        {
            this.Identifier = Identifier;
        }

        /// <summary>
        /// to change character 0-4 to 5-9 and vice versa
        /// </summary>
        private char ChangeChar(char ch)
        {
            // Digits shift by five within 0-9, so applying the swap twice restores the digit,
            // which is why the same method both encodes and decodes; any non-digit, such as a
            // letter from the identifier, comes out as '0'.
            if (ch >= '0' && ch <= '4')
                return Convert.ToChar(Convert.ToInt32(ch) + Convert.ToInt32(5));
            else if (ch >= '5' && ch <= '9')
                return Convert.ToChar(Convert.ToInt32(ch) - Convert.ToInt32(5));
            else
                return '0';//no use
        }


        /// <summary>
        /// to break key string into input values
        /// </summary>
        public string BreakPassword(string Identifier, string StrKey)
        {
            // This checks the length of the Identifier parameter rather than the field, and the
            // parameter's value plays no other part in decoding.
            if (Identifier.Length != 9)
                throw new ArgumentException("Identifier must be 9 character length");

            string tempStr = "";
            for (int i = 0; i <= StrKey.Length - 1; i++)
            {
                tempStr += Convert.ToString(ChangeChar(StrKey[i]));
            }
            StrKey = tempStr;
            // For a key from MakePassword the first two digits decode to 7 and 9: 25 minus the two
            // 9-digit numbers leaves 7 header-and-identifier characters, and the from-number is 9
            // digits long.
            int firstLeft = Convert.ToInt32(StrKey.Substring(0, 1));
            int firstLength = Convert.ToInt32(StrKey.Substring(1, 1));
            // The from-number is the last firstLength digits, and the to-number sits between the
            // firstLeft prefix and it, e.g. Substring(7, 25 - (9 + 7)) takes the 9 digits at
            // positions 7 to 15.
            string FirstString = StrKey.Substring(StrKey.Length - firstLength, firstLength);
            string LastString = StrKey.Substring(firstLeft, StrKey.Length - (firstLength + firstLeft));
            // Integer division undoes the multiply by 7, and the 8-digit format restores the
            // leading zero of days below 10, e.g. 105224168 / 7 = 15032024, which is 15 March
            // 2024.
            FirstString = string.Format("{0:00000000}", Convert.ToInt32(FirstString) / Convert.ToInt32(7)).ToString();
            LastString = string.Format("{0:00000000}", Convert.ToInt32(LastString) / Convert.ToInt32(7)).ToString();

            // The result reads "ddMMyyyy--ddMMyyyy", with the from-date first.
            return FirstString + "--" + LastString;
        }

        /// <summary>
        /// Uses the same decoding as BreakPassword, but checks the field identifier and returns
        /// only the from-date as ddMMyyyy.
        /// </summary>
        public string BreakPasswordFrom(string StrKey)
        {
            if (Identifier.Length != 9)
                throw new ArgumentException("Identifier must be 9 character length");

            string tempStr = "";
            for (int i = 0; i <= StrKey.Length - 1; i++)
            {
                tempStr += Convert.ToString(ChangeChar(StrKey[i]));
            }
            StrKey = tempStr;
            int firstLeft = Convert.ToInt32(StrKey.Substring(0, 1));
            int firstLength = Convert.ToInt32(StrKey.Substring(1, 1));
            string FirstString = StrKey.Substring(StrKey.Length - firstLength, firstLength);
            string LastString = StrKey.Substring(firstLeft, StrKey.Length - (firstLength + firstLeft));
            FirstString = string.Format("{0:00000000}", Convert.ToInt32(FirstString) / Convert.ToInt32(7)).ToString();
            LastString = string.Format("{0:00000000}", Convert.ToInt32(LastString) / Convert.ToInt32(7)).ToString();

            return FirstString;
        }

        /// <summary>
        /// Uses the same decoding, returning only the to-date as ddMMyyyy.
        /// </summary>
        public string BreakPasswordTo(string StrKey)
        {
            if (Identifier.Length != 9)
                throw new ArgumentException("Identifier must be 9 character length");

            string tempStr = "";
            for (int i = 0; i <= StrKey.Length - 1; i++)
            {
                tempStr += Convert.ToString(ChangeChar(StrKey[i]));
            }
            StrKey = tempStr;
            int firstLeft = Convert.ToInt32(StrKey.Substring(0, 1));
            int firstLength = Convert.ToInt32(StrKey.Substring(1, 1));
            string FirstString = StrKey.Substring(StrKey.Length - firstLength, firstLength);
            string LastString = StrKey.Substring(firstLeft, StrKey.Length - (firstLength + firstLeft));
            FirstString = string.Format("{0:00000000}", Convert.ToInt32(FirstString) / Convert.ToInt32(7)).ToString();
            LastString = string.Format("{0:00000000}", Convert.ToInt32(LastString) / Convert.ToInt32(7)).ToString();

            return LastString;
        }


        /// <summary>
        /// to create key with input values
        /// </summary>
        public string MakePassword(DateTime FromDate, DateTime ToDate)
        {
            if (Identifier.Length != 9)
                throw new ArgumentException("Identifier must be 9 character length");

            string FromDateStr = "";
            // Day, month and four-digit year are joined, e.g. 15 March 2024 becomes "15032024".
            FromDateStr = string.Format("{0:00}", Convert.ToInt32(FromDate.Day));
            FromDateStr = FromDateStr + (string.Format("{0:00}", Convert.ToInt32(FromDate.Month)));
            FromDateStr = FromDateStr + (string.Format("{0:0000}", Convert.ToInt32(FromDate.Year)));

            string ToDateStr = "";
            ToDateStr = string.Format("{0:00}", Convert.ToInt32(ToDate.Day));
            ToDateStr = ToDateStr + string.Format("{0:00}", Convert.ToInt32(ToDate.Month));
            ToDateStr = ToDateStr + string.Format("{0:0000}", Convert.ToInt32(ToDate.Year));

            // Both numbers are padded to 9 digits: a day-01 date times 7 has only 7, which would
            // make the length prefix two digits and the key unreadable.
            FromDateStr = string.Format("{0:000000000}", Convert.ToInt32(FromDateStr) * Convert.ToInt32(7));
            ToDateStr = string.Format("{0:000000000}", Convert.ToInt32(ToDateStr) * Convert.ToInt32(7));

            // Here 25 - (9 + 9) = 7 gives the leading digit "7", then the length digit "9", then
            // Identifier.Substring(1, 5); since ddMMyyyy times 7 never exceeds 9 digits, the key
            // is always 25 characters.
            FromDateStr = Convert.ToString(25 - (FromDateStr.Length + ToDateStr.Length)) + Convert.ToString(FromDateStr.Length) + Identifier.Substring(1, 25 - (FromDateStr.Length + ToDateStr.Length + 2)) + ToDateStr + FromDateStr;

            string tempStr = "";
            for (int i = 0; i <= FromDateStr.Length - 1; i++)
            {
                // The swap covers the whole assembled string, header digits included, which is why
                // the Break methods swap back before reading the header.
                tempStr += Convert.ToString(ChangeChar(FromDateStr[i]));
            }
            return tempStr;
        }

    }
}
