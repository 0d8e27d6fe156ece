/*
 * Password-based AES over strings, byte arrays and files. Each convenience overload derives a
 * 32-byte key and then a 16-byte IV with PasswordDeriveBytes from Password and a constant ASCII
 * salt. They then use the Aes.Create defaults, CBC with PKCS7. The byte and string overloads
 * return null or "" on failure, while the file overloads rethrow. Data encrypted under one
 * Password decrypts only under the same Password.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace IxleVel
{
    public class EncryptionDecryption_Web
    {
        /// <summary>
        /// Used by the parameterless constructor; the other constructor replaces it.
        /// </summary>
        private string Password = "PASSWORD_PLACEHOLDER";

        public EncryptionDecryption_Web() { }
        public EncryptionDecryption_Web(string Password)
        {
            this.Password = Password;
        }

        #region Encrypt
        /// <summary>
        /// Key must be 16, 24 or 32 bytes and IV 16 bytes. cs.Close writes the final padded block
        /// into ms, and MemoryStream.ToArray still works after close.
        /// </summary>
        public byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV) // set the key, and Initialization vector and privide byte array of data and returns encrypted bytearray
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Aes alg = Aes.Create();
                alg.Key = Key;
                alg.IV = IV;
                CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(clearData, 0, clearData.Length);
                cs.Close();
                byte[] encryptedData = ms.ToArray();
                return encryptedData;
            }
            catch
            {
                return null;
            }
        }
        public string Encrypt(string clearText) // encrypt the string passed and return string
        {
            try
            {
                // UTF-16, matching the Unicode.GetString in Decrypt(string).
                byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                // The key (32 bytes) is drawn before the IV (16) from one derived stream; changing
                // the order or lengths breaks decryption of earlier output.
                byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
                return Convert.ToBase64String(encryptedData);
            }
            catch
            {
                return "";
            }
        }
        public byte[] Encrypt(byte[] clearData) // encrypt only data 
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// FileMode.Create overwrites an existing output file. The loop's last pass writes zero
        /// bytes before it ends.
        /// </summary>
        public void Encrypt(string fileIn, string fileOut) // encrypt file
        {
            try
            {
                System.IO.FileStream reader = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
                System.IO.FileStream writer = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                Aes alg = Aes.Create();
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);
                CryptoStream cs = new CryptoStream(writer, alg.CreateEncryptor(), CryptoStreamMode.Write);
                int bufferSize = 4096;
                byte[] buffer = new byte[bufferSize];
                int bytesRead;
                do
                {
                    bytesRead = reader.Read(buffer, 0, bufferSize);
                    cs.Write(buffer, 0, bytesRead);
                }
                while (bytesRead != 0);
                // Closing the CryptoStream writes the padding and also closes writer.
                cs.Close();
                reader.Close();
            }
            catch (Exception ex)
            { throw ex; }
        }

        #endregion

        #region Decrypt
        /// <summary>
        /// The ciphertext is written through a decrypting stream. Padding is checked at Close, so a
        /// wrong key or IV usually throws there and null is returned.
        /// </summary>
        public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV) //privide key Initialization vector and cipherdata and get decrypted data
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Aes alg = Aes.Create();
                alg.Key = Key;
                alg.IV = IV;
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherData, 0, cipherData.Length);
                cs.Close();
                byte[] decryptedData = ms.ToArray();
                return decryptedData;
            }
            catch
            {
                return null;
            }
        }
        public string Decrypt(string cipherText) // Decrypt string and returns string
        {
            try
            {
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
                // If the inner Decrypt returned null, GetString throws. The catch then gives "".
                return System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            catch
            {
                return "";
            }
        }
        public byte[] Decrypt(byte[] cipherData) // Decrypt only data
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Derives its key and IV exactly as Encrypt(fileIn, fileOut) does. A wrong Password
        /// usually fails the padding check at cs.Close, and that error is rethrown.
        /// </summary>
        public void Decrypt(string fileIn, string fileOut) // Decrypt File
        {
            try
            {
                System.IO.FileStream reader = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
                System.IO.FileStream writer = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                Aes alg = Aes.Create();
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);
                CryptoStream cs = new CryptoStream(writer, alg.CreateDecryptor(), CryptoStreamMode.Write);
                int bufferSize = 4096;
                byte[] buffer = new byte[bufferSize];
                int bytesRead;
                do
                {
                    bytesRead = reader.Read(buffer, 0, bufferSize);
                    cs.Write(buffer, 0, bytesRead);
                }
                while (bytesRead != 0);
                cs.Close();
                reader.Close();
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion
    }

}
