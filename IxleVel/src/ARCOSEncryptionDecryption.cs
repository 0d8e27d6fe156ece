/*
 * Encrypts and decrypts text with AES in up to two layers. EncryptText always applies an inner
 * layer first, using the fixed base64 key and IV in MyKey and MyIV: the text is encoded as UTF-16,
 * padded with PKCS7 and returned as base64. At level 2 it adds an outer layer keyed by the SHA-256
 * of a user key. That user key is either the UKey argument or one rebuilt from the first UDEKList
 * entry whose date range covers startDate. DecryptText removes the outer layer first and the
 * fixed-key layer second. EncryptText rethrows failures, while DecryptText turns any failure into
 * "".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace IxleVel
{
    public class ARCOSEncryptionDecryption
    {
        internal string MyKey = "e9FFc+RgOkyep3aoAHTI/3NbWaByzWoLIWrasoB6f8Q=";
        internal string MyIV = "ab+SVZale50GXd04U9PxxA==";
        /// <summary>
        /// Searched in list order, and only the first entry that matches is used. Each entry's
        /// udek1 and udek2 must be level-1 ciphertexts, since they are decrypted with the fixed key
        /// alone.
        /// </summary>
        public List<UDEKStorage> UDEKList =new List<UDEKStorage>();

        public ARCOSEncryptionDecryption(string uKey,int Level)
        {

        }

        public string EncryptText(string StrPlainText, string UKey,int levelEncryption, DateTime? startDate, DateTime? EndDate)
        {
            string EncryptedText,FinalEncryptedText;
            SHA256 Sh256 =SHA256.Create();
            byte[] Key,IV;
            UDEKStorage UDEKInfo;
            try
            {
                Key = Convert.FromBase64String(MyKey);
                IV = Convert.FromBase64String(MyIV);

                EncryptedText = Encryption(StrPlainText, Key, IV);
                if (levelEncryption == 2)
                {
                    // Matches when StartDate <= startDate and EndDate is null or >= startDate,
                    // with both ends inclusive. An entry starting on day 10 with no end matches
                    // any startDate from day 10 onward. If startDate is null, the lifted
                    // comparisons are false, nothing matches, and the UKey argument is kept.
                    UDEKInfo = UDEKList.FirstOrDefault(i => startDate >= i.StartDate && (i.EndDate == null || startDate <= i.EndDate));
                    if(UDEKInfo!=null)
                    {
                        // The two decrypted halves are concatenated into the user key. DecryptText
                        // returns "" on failure, so if both halves fail, UKey becomes "" and the
                        // outer layer is skipped.
                        UKey = DecryptText(UDEKInfo.udek1, "",1, DateTime.Now, null) + DecryptText(UDEKInfo.udek2, "", 1, DateTime.Now, null);
                    }

                    if (UKey != "")
                    {
                        // SHA-256 yields 32 bytes, which is a valid AES-256 key whatever the
                        // length of UKey.
                        Key = Sh256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(UKey));
                        // The IV comes from hashing a constant string, so it is the same for every
                        // user key. It is cut to 16 bytes because AES takes a 16-byte IV and the
                        // hash is 32 bytes.
                        IV = Sh256.ComputeHash(System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                        Array.Resize(ref IV, 16);
                        // The outer layer encrypts the inner base64 text, re-encoded as UTF-16, so
                        // the output grows. For 10 characters: 20 bytes, padded to 32, gives 44
                        // base64 chars. Those become 88 bytes, padded to 96, giving 128 chars.
                        FinalEncryptedText = Encryption(EncryptedText, Key, IV);

                    }
                    else
                    {
                        FinalEncryptedText = EncryptedText;
                    }
                }
                else
                {
                    FinalEncryptedText = EncryptedText;
                }
               

            }
            catch (Exception ex)
            {
               throw ex;
            }

            return FinalEncryptedText;
        }

        /// <summary>
        /// bKey must be 16, 24 or 32 bytes and bIV 16 bytes, or the property setters throw. The
        /// CryptoStream's encryptor is built from bKey and bIV directly.
        /// </summary>
        internal string Encryption(string StrPlainText, byte[] bKey, byte[] bIV)
        {
            string plainText;

            using (var cls = new AesCryptoServiceProvider())
            {
                cls.Key = bKey;
                cls.IV = bIV;
                cls.BlockSize = 128;
                cls.Padding = PaddingMode.PKCS7;

                var crypt = cls.CreateEncryptor(cls.Key, cls.IV);
                using (var msEncrypt = new System.IO.MemoryStream())
                using (var csEncrypt = new CryptoStream(msEncrypt, cls.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write))
                {
                    byte[] plain = System.Text.Encoding.Unicode.GetBytes(StrPlainText);
                    csEncrypt.Write(plain, 0, plain.Length);
                    // Writes the last padded block before ToArray reads the stream; without it,
                    // the final block would be missing from the result.
                    csEncrypt.FlushFinalBlock();

                    plainText = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            return plainText;
        }

        /// <summary>
        /// Must be called with the same level and the same key source as EncryptText. At level 1,
        /// UKey and both dates are ignored.
        /// </summary>
        public string DecryptText(string EncryptedText, string UKey, int levelEncryption, DateTime? startDate, DateTime? EndDate)
        {
            string DecryptedText = "";
            string FinalDecryptedText = "";
            byte[] Key, IV;
            SHA256 Sh256 = SHA256.Create();
            UDEKStorage UDEKInfo;
            try
            {
                if(levelEncryption == 2)
                {

                    UDEKInfo = UDEKList.FirstOrDefault(i => startDate >= i.StartDate && (i.EndDate == null || startDate <= i.EndDate));
                    if (UDEKInfo != null)
                    {
                        UKey= DecryptText(UDEKInfo.udek1, "", 1, DateTime.Now, null) +DecryptText(UDEKInfo.udek2, "", 1, DateTime.Now, null);
                    }

                    if (UKey!= "")
                    {
                        Key = Sh256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(UKey));
                        IV = Sh256.ComputeHash(System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                        Array.Resize(ref IV, 16);   
                        DecryptedText = Decryption(EncryptedText, Key, IV);

                    }
                    else
                    {
                        DecryptedText = EncryptedText;
                    }
                }
                else
                {
                    DecryptedText = EncryptedText;
                }



                // The fixed-key layer is always removed last, after the optional outer layer,
                // mirroring the order in EncryptText.
                Key = Convert.FromBase64String(MyKey);
                IV = Convert.FromBase64String(MyIV);
                FinalDecryptedText = Decryption(DecryptedText, Key, IV);
            }
            catch (Exception Ex)
            {

                FinalDecryptedText = "";
            }
            return FinalDecryptedText;
        }

        /// <summary>
        /// Relies on the provider's default mode and padding matching Encryption; PKCS7 padding is
        /// checked and removed while reading.
        /// </summary>
        private string Decryption(string EncryptedText, byte[] bKey, byte[] bIV)
        {
            string plainText = "";
            AesCryptoServiceProvider RijndaelCSP = new AesCryptoServiceProvider();
            byte[] Base64_Text = Convert.FromBase64String(EncryptedText);
            System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream(Base64_Text);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, RijndaelCSP.CreateDecryptor(bKey, bIV), CryptoStreamMode.Read);


            // The plaintext is never longer than the ciphertext, so a buffer of that size is
            // enough. The loop keeps reading until Read returns 0.
            byte[] fromEncrypt = new byte[Base64_Text.Length];

            //Read the data out of the crypto stream.
            int SizeRead = 0, n;
            while ((n = csDecrypt.Read(fromEncrypt, SizeRead, fromEncrypt.Length - SizeRead)) > 0) SizeRead += n;

            msDecrypt.Close();
            csDecrypt.Close();
            //Convert the byte array back into a string.
            plainText = System.Text.Encoding.Unicode.GetString(fromEncrypt, 0, SizeRead);
            return plainText;
        }
    }
    /// <summary>
    /// Holds one dated pair of encrypted key halves. StartDate is inclusive, and a null EndDate
    /// leaves the range open-ended.
    /// </summary>
    public class UDEKStorage
    {
        public int Id { get; set; }
        public string udek1 { get; set; }
        public string udek2 { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
