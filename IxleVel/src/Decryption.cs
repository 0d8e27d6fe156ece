/*
 * Decrypts base64 AES ciphertext back into UTF-16 text and returns "" on any failure. FileDecrypt
 * derives its key and IV with PasswordDeriveBytes from an empty password. TextDecrypt uses the
 * fixed base64 key and iv fields, which hold the same strings as in Encryption. Each method is the
 * inverse of the Encryption method of matching name.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IxleVel
{
    public class Decryption
    {
        /// <summary>
        /// 16 bytes gives an AES-128 key and the 16-byte IV AES requires.
        /// </summary>
        private int byteSet = 16;
        private string key = "e9FFc+RgOkyep3aoAHTI/3NbWaByzWoLIWrasoB6f8Q=";
        private string iv = "ab+SVZale50GXd04U9PxxA==";


        #region Decryption
        /// <summary>
        /// Method Name : FileDecrypt
        /// Description : Decrypt Encrypted File
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        /// 
        public string FileDecrypt(string inputText)
        {
            string outputText = string.Empty;
            try
            {
                using (AesCryptoServiceProvider DES = new AesCryptoServiceProvider())
                {
                    byte[] inputByteArray = Convert.FromBase64String(inputText);
                    // The salt is the ASCII bytes of "0", a single byte, because the empty string
                    // has length 0.
                    byte[] salt = System.Text.Encoding.ASCII.GetBytes(string.Empty.Length.ToString());

                    using (PasswordDeriveBytes pdb = new PasswordDeriveBytes(string.Empty, salt))
                    {
                        // Each GetBytes call continues the derived stream, so the first 16 bytes
                        // form the key and the next 16 the IV. Swapping the calls or changing
                        // byteSet would fail to decrypt existing FileEncrypt output.
                        ICryptoTransform decryptor = DES.CreateDecryptor(pdb.GetBytes(byteSet), pdb.GetBytes(byteSet));

                        using (MemoryStream ms = new MemoryStream(inputByteArray))
                        {
                            using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                            {
                                // Padding removal makes the plaintext shorter than the ciphertext,
                                // so this buffer is large enough. SizeRead records the actual
                                // count.
                                byte[] fromEncrypt = new byte[inputByteArray.Length];

                                //Read the data out of the crypto stream.  
                                int SizeRead = 0, n;
                                while ((n = cs.Read(fromEncrypt, SizeRead, fromEncrypt.Length - SizeRead)) > 0) SizeRead += n;
                                ms.Close();
                                cs.Close();
                                //Convert the byte array back into a string.  
                                outputText = System.Text.Encoding.Unicode.GetString(fromEncrypt, 0, SizeRead);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Malformed base64, a key mismatch or bad padding all end here with an empty
                // result.
                outputText = "";
            }
            return outputText;
        }
        
        public string TextDecrypt(string encryptedText)
        {
            string plainText = string.Empty;
            try
            {
                // The decoded key must be a valid AES key length, or CreateDecryptor throws, which
                // is caught below.
                byte[] bKey = Convert.FromBase64String(key);
                byte[] Iv = Convert.FromBase64String(iv);

                using (AesCryptoServiceProvider cls = new AesCryptoServiceProvider())
                {
                    byte[] cipher = Convert.FromBase64String(encryptedText);
                    using (var msDecrypt = new System.IO.MemoryStream(cipher))
                    using (var csDecrypt = new CryptoStream(msDecrypt, cls.CreateDecryptor(bKey, Iv), CryptoStreamMode.Read))
                    {
                        byte[] fromEncrypt = new byte[cipher.Length];
                        //Read the data out of the crypto stream.  
                        int SizeRead = 0, n;
                        while ((n = csDecrypt.Read(fromEncrypt, SizeRead, fromEncrypt.Length - SizeRead)) > 0) SizeRead += n;
                        msDecrypt.Close();
                        csDecrypt.Close();
                        //Convert the byte array back into a string.  
                        plainText = System.Text.Encoding.Unicode.GetString(fromEncrypt, 0, SizeRead);
                    }
                }


            }
            catch
            {
                plainText = "";
            }
            return plainText;
        }
        #endregion Decryption
    }
}
