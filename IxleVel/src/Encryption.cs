/*
 * Encrypts UTF-16 text with AES and PKCS7 and returns base64; these exceptions propagate to the
 * caller. FileEncrypt derives key and IV from an empty password with PasswordDeriveBytes.
 * TextEncrypt uses the fixed base64 key and iv fields. The output is meant for the methods of
 * matching name in Decryption.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace IxleVel
{
    public class Encryption
    {

        private readonly int byteSet = 16;
        private readonly int blockSize = 128;
        private readonly string key = "e9FFc+RgOkyep3aoAHTI/3NbWaByzWoLIWrasoB6f8Q=";
        private readonly string iv = "ab+SVZale50GXd04U9PxxA==";

        #region Encryption
        /// <summary>
        /// Method Name : FileEncrypt
        /// Description : Encrypt File
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public string FileEncrypt(string inputText)
        {
            string outputText = string.Empty;
            try
            {
                using (AesCryptoServiceProvider cls = new AesCryptoServiceProvider())
                {
                    byte[] inputByteArray = System.Text.Encoding.Unicode.GetBytes(inputText);
                    // The empty string has length 0, so the salt is the single ASCII byte of "0".
                    // This must match Decryption.FileDecrypt.
                    byte[] salt = System.Text.Encoding.ASCII.GetBytes(string.Empty.Length.ToString());

                    using (PasswordDeriveBytes pdb = new PasswordDeriveBytes(string.Empty, salt))
                    {
                        // The first 16 derived bytes are the key and the next 16 the IV; this call
                        // order fixes compatibility with FileDecrypt.
                        ICryptoTransform encryptor = cls.CreateEncryptor(pdb.GetBytes(byteSet), pdb.GetBytes(byteSet));

                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                            {
                                cs.Write(inputByteArray, 0, inputByteArray.Length);
                                // Emits the final padded block; ToArray reads it afterwards.
                                cs.FlushFinalBlock();
                                byte[] results = ms.ToArray();
                                ms.Close();
                                cs.Close();
                                outputText = Convert.ToBase64String(results);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return outputText;
        }

        public string TextEncrypt(string plainText)
        {
            string encryText = string.Empty;
            try
            {
                byte[] bKey = Convert.FromBase64String(key);
                byte[] bIV = Convert.FromBase64String(iv);

                var cls = new AesCryptoServiceProvider
                {
                    Key = bKey,
                    IV = bIV,
                    BlockSize = blockSize,
                    Padding = PaddingMode.PKCS7
                };

                // The CryptoStream's encryptor is created from bKey and bIV, so its output does
                // not rest on the Key and IV properties set in the initializer.
                using (var crypt = cls)
                {
                    using (var encryptor = crypt.CreateEncryptor(crypt.Key, crypt.IV))
                    using (var msEncrypt = new System.IO.MemoryStream())
                    using (var csEncrypt = new CryptoStream(msEncrypt, crypt.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write))
                    {
                        // UTF-16 takes two bytes per character. "abc" becomes 6 bytes, padded to
                        // one 16-byte block, giving 24 base64 chars.
                        byte[] plain = System.Text.Encoding.Unicode.GetBytes(plainText);
                        csEncrypt.Write(plain, 0, plain.Length);
                        csEncrypt.FlushFinalBlock();

                        encryText = Convert.ToBase64String(msEncrypt.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return encryText;

        }
        #endregion Encryption

    }
}
