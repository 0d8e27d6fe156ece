/*
 * Encrypts and decrypts UTF-16 text with AES-128. The key and IV come from PasswordDeriveBytes
 * over an empty password and the salt "0", the same derivation as Encryption.FileEncrypt, so their
 * ciphertexts are interchangeable. Both text methods return "" on any failure. StringToBinary
 * encrypts and then writes each base64 character as eight binary digits. BinaryToString reverses
 * those steps.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace IxleVel
{
    public class EncryptionDecryption_F
    {


        #region Decrypt
        public string Decrypt_F(string InputText)    // Use to decrypt text
        {
            string DecryptedValue = "";
            try
            {
                AesCryptoServiceProvider TripleDES = new AesCryptoServiceProvider();
                byte[] Buffer = Convert.FromBase64String(InputText);
                byte[] Salt = System.Text.Encoding.ASCII.GetBytes("".Length.ToString());

                PasswordDeriveBytes PwrDrvBytes = new PasswordDeriveBytes("", Salt);
                // Key first and IV second, each 16 bytes, taken from the continuing derived
                // stream; Encrypt_F must use the same order.
                ICryptoTransform Decryptor = TripleDES.CreateDecryptor(PwrDrvBytes.GetBytes(16), PwrDrvBytes.GetBytes(16));
                MemoryStream MemStream = new MemoryStream(Buffer);
                CryptoStream CrptStream = new CryptoStream(MemStream, Decryptor, CryptoStreamMode.Read);

                // Large enough because the plaintext after padding removal is shorter than the
                // ciphertext.
                byte[] fromEncrypt = new byte[Buffer.Length];

                //Read the data out of the crypto stream.
                int SizeRead = 0, n;
                while ((n = CrptStream.Read(fromEncrypt, SizeRead, fromEncrypt.Length - SizeRead)) > 0) SizeRead += n;

                MemStream.Close();
                CrptStream.Close();
                //Convert the byte array back into a string.
                DecryptedValue = System.Text.Encoding.Unicode.GetString(fromEncrypt, 0, SizeRead);
            }
            catch (Exception ex)
            {
                DecryptedValue = "";

            }
            return DecryptedValue;
        }
        #endregion
        #region Encrypt
        public string Encrypt_F(string InputText)    // Use to encrypt text
        {
            string EncryptedText = "";
            try
            {
                AesCryptoServiceProvider TripleDES = new AesCryptoServiceProvider();
                byte[] Buffer = Encoding.Unicode.GetBytes(InputText);
                byte[] Salt = System.Text.Encoding.ASCII.GetBytes("".Length.ToString());

                PasswordDeriveBytes PwrDrvBytes = new PasswordDeriveBytes("", Salt);
                // Same derivation and order as Decrypt_F, which is what lets it decrypt this
                // output.
                ICryptoTransform Encryptor = TripleDES.CreateEncryptor(PwrDrvBytes.GetBytes(16), PwrDrvBytes.GetBytes(16));
                MemoryStream MemStream = new MemoryStream();
                CryptoStream CrptStream = new CryptoStream(MemStream, Encryptor, CryptoStreamMode.Write);
                CrptStream.Write(Buffer, 0, Buffer.Length);
                CrptStream.FlushFinalBlock();
                byte[] resultbuffer = MemStream.ToArray();
                MemStream.Close();
                CrptStream.Close();
                EncryptedText = Convert.ToBase64String(resultbuffer);
            }
            catch
            {
                EncryptedText = "";
            }
            return EncryptedText;
        }
        #endregion

        #region Binary
        public string StringToBinary(string data)
        {
            // If encryption fails, Encrypt_F returns "", and the binary string comes out empty.
            string sEncryptData = Encrypt_F(data);
            StringBuilder sb = new StringBuilder();

            foreach (char c in sEncryptData.ToCharArray())
            {
                // Base64 characters are all below 128, so eight digits always suffice. 'A' (65)
                // gives "1000001", padded to "01000001".
                sb.Append(Convert.ToString((int)c, 2).PadLeft(8, '0'));
            }
            return sb.ToString();
        }

        public string BinaryToString(string data)
        {
            var byteList = new List<Byte>();

            // data's length must be a multiple of 8, and every chunk must hold only 0 and 1.
            // Otherwise Substring or ToByte throws, and this method does not catch it.
            for (int i = 0; i < data.Length; i += 8)
            {
                byteList.Add(Convert.ToByte(data.Substring(i, 8), 2));
            }
            // ASCII turns the bytes back into base64 characters, and Decrypt_F returns "" if they
            // do not decrypt.
            return Decrypt_F(Encoding.ASCII.GetString(byteList.ToArray()));
        }
        #endregion

    }
}
