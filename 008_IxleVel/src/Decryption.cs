using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IxleVel
{
    public class Decryption
    {
        private int byteSet = 16;
        private string key = "BASE64_KEY_PLACEHOLDER";
        private string iv = "BASE64_IV_PLACEHOLDER";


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
                    byte[] salt = System.Text.Encoding.ASCII.GetBytes(string.Empty.Length.ToString());

                    using (PasswordDeriveBytes pdb = new PasswordDeriveBytes(string.Empty, salt))
                    {
                        ICryptoTransform decryptor = DES.CreateDecryptor(pdb.GetBytes(byteSet), pdb.GetBytes(byteSet));

                        using (MemoryStream ms = new MemoryStream(inputByteArray))
                        {
                            using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                            {
                                byte[] fromEncrypt = new byte[inputByteArray.Length];

                                //Read the data out of the crypto stream.  
                                int SizeRead = cs.Read(fromEncrypt, 0, fromEncrypt.Length);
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
                outputText = "";
            }
            return outputText;
        }
        
        public string TextDecrypt(string encryptedText)
        {
            string plainText = string.Empty;
            try
            {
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
                        int SizeRead = csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);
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
