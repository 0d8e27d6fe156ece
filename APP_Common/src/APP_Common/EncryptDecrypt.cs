using System;
using IxleVel;

namespace APP_Common
{
    /// <summary>
    /// Text encryption of the stored values, over IxleVel.
    /// </summary>
    public class EncryptDecrypt
    {
        public string TextEncrypt(string plainText)
        {
            return new Encryption().TextEncrypt(plainText);
        }

        public string TextDecrypt(string encryptedText)
        {
            return new Decryption().TextDecrypt(encryptedText);
        }

        public string DecryptText_XWD(string encryptedText, string level, DateTime? startDate, DateTime? endDate)
        {
            return new ARCOSEncryptionDecryption("", Convert.ToInt32(level)).DecryptText(encryptedText, "", Convert.ToInt32(level), startDate, endDate);
        }
    }

    public class EncryptDecrypt_F : EncryptionDecryption_F
    {
    }
}
