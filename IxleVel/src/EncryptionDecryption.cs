/*
 * Encrypts and decrypts UTF-16 text with AES under the fixed base64 key and IV in MyKey and MyIV.
 * The scheme is the same as the level-1 layer of ARCOSEncryptionDecryption. EncryptText rethrows
 * failures and DecryptText returns "". IsCanDecryptText checks whether a ciphertext decrypts under
 * a separate constant key. DecryptDataTable decrypts named columns of a DataTable in place and can
 * then merge several columns into the first one.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

namespace IxleVel
{
    public class EncryptionDecryption
    {
        internal string MyKey = "e9FFc+RgOkyep3aoAHTI/3NbWaByzWoLIWrasoB6f8Q=";
        internal string MyIV = "ab+SVZale50GXd04U9PxxA==";

        EncryptionDecryption_F ende_f = new EncryptionDecryption_F();
        public EncryptionDecryption(string MyKey)
        {

        }

        /// <summary>
        /// UnicodeEncoding writes UTF-16 little-endian, two bytes per BMP character.
        /// </summary>
        private byte[] ConvertStringToBytes(string sString)
        {
            UnicodeEncoding Encoding = new UnicodeEncoding();
            // ASCII - it will not work because it doesn't support all letter of World.
            return Encoding.GetBytes(sString);
        }

        private string ConvertBytesToString(byte[] bytes)
        {
            UnicodeEncoding Encoding = new UnicodeEncoding();
            return Encoding.GetString(bytes);
        }


        public string EncryptText(string StrPlainText)
        {
            string plainText;
            try
            {
                byte[] bKey = Convert.FromBase64String(MyKey);
                byte[] bIV = Convert.FromBase64String(MyIV);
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
                        csEncrypt.FlushFinalBlock();

                        // Base64 of the whole padded ciphertext; FlushFinalBlock above has already
                        // written the last block.
                        plainText = Convert.ToBase64String(msEncrypt.ToArray());
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return plainText;
        }

        /// <summary>
        /// Inverse of EncryptText. Bad base64, a key mismatch or a padding error all return ""
        /// instead of throwing.
        /// </summary>
        public string DecryptText(string EncryptedText)
        {
            string plainText = "";
            try
            {
                byte[] bKey = Convert.FromBase64String(MyKey);
                byte[] bIV = Convert.FromBase64String(MyIV);
                AesCryptoServiceProvider RijndaelCSP = new AesCryptoServiceProvider();

                byte[] Base64_Text = Convert.FromBase64String(EncryptedText);




                System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream(Base64_Text);
                CryptoStream csDecrypt = new CryptoStream(msDecrypt, RijndaelCSP.CreateDecryptor(bKey, bIV), CryptoStreamMode.Read);

                {
                    byte[] fromEncrypt = new byte[Base64_Text.Length];

                    //Read the data out of the crypto stream.
                    int SizeRead = 0, n;
                    while ((n = csDecrypt.Read(fromEncrypt, SizeRead, fromEncrypt.Length - SizeRead)) > 0) SizeRead += n;

                    msDecrypt.Close();
                    csDecrypt.Close();
                    //Convert the byte array back into a string.
                    plainText = System.Text.Encoding.Unicode.GetString(fromEncrypt, 0, SizeRead);
                }

            }
            catch
            {
                plainText = "";
            }
            return plainText;
        }
        private byte[] ConvertKeyToBytes(string strKey)
        {
            return UTF8Encoding.UTF8.GetBytes(strKey);
        }

        /// <summary>
        /// Returns true only when base64 decoding and a full decryption, including the padding
        /// check, succeed with the constant key below. The decrypted text is discarded. A padding
        /// check can pass by chance under a wrong key, so true is no proof.
        /// </summary>
        public bool IsCanDecryptText(string EncryptedText)
        {
            try
            {
                // ASCII gives one byte per character, so these strings must stay 32 and 16
                // characters long to form a valid AES key and IV.
                byte[] Gkey = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_KEY_PLACEHOLDER_");
                byte[] GIV = System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");


                AesCryptoServiceProvider RijndaelCSP = new AesCryptoServiceProvider();

                byte[] Base64_Text = Convert.FromBase64String(EncryptedText);

                System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream(Base64_Text);
                CryptoStream csDecrypt = new CryptoStream(msDecrypt, RijndaelCSP.CreateDecryptor(Gkey, GIV), CryptoStreamMode.Read);

                byte[] fromEncrypt = new byte[Base64_Text.Length];

                //Read the data out of the crypto stream.
                int SizeRead = 0, n;
                while ((n = csDecrypt.Read(fromEncrypt, SizeRead, fromEncrypt.Length - SizeRead)) > 0) SizeRead += n;

                msDecrypt.Close();
                csDecrypt.Close();
                //Convert the byte array back into a string.
                string plainText = System.Text.Encoding.Unicode.GetString(fromEncrypt, 0, SizeRead);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies both lists into arrays and defers to the array overload. This overload has no try
        /// block, so a null list throws here even when merge is false.
        /// </summary>
        public DataTable DecryptDataTable(DataTable pDataTable, List<string> columnNames, bool merge, List<string> mergeColumnNames)
        {
            string[] tmpColumnNames = new string[columnNames.Count];
            for (int i = 0; i <= columnNames.Count - 1; i++)
            {
                tmpColumnNames[i] = columnNames[i].ToString(); ;
            }

            string[] tmpMergeColumnNames = new string[mergeColumnNames.Count];
            for (int i = 0; i <= mergeColumnNames.Count - 1; i++)
            {
                tmpMergeColumnNames[i] = mergeColumnNames[i].ToString(); ;
            }

            return this.DecryptDataTable(pDataTable, tmpColumnNames, merge, tmpMergeColumnNames);

        }

        /// <summary>
        /// Rows are changed in place and the same table is returned. If an exception occurs
        /// partway, null is returned, but rows already processed stay decrypted. A cell that fails
        /// to decrypt becomes "", because DecryptText catches its own errors.
        /// </summary>
        public DataTable DecryptDataTable(DataTable pDataTable, string[] columnNames, bool merge, string[] mergeColumnNames)
        {

            try
            {
                for (int j = 0; j <= pDataTable.Rows.Count - 1; j++)
                {
                    for (int i = 0; i <= columnNames.Length - 1; i++)
                        pDataTable.Rows[j][columnNames[i]] = DecryptText(pDataTable.Rows[j][columnNames[i]].ToString());
                }
                // Merging runs after decryption, so a column that is both decrypted and merged
                // contributes plaintext.
                if (merge)
                {
                    for (int i = 0; i <= pDataTable.Rows.Count - 1; i++)
                    {
                        // With merge columns {A, B, C} holding "x", "7" and "y", the first column
                        // becomes "x (7) (y)".
                        string columnValue = pDataTable.Rows[i][mergeColumnNames[0]].ToString();
                        for (int j = 1; j <= mergeColumnNames.Length - 1; j++)
                            columnValue = columnValue.ToString() + " (" + pDataTable.Rows[i][mergeColumnNames[j]].ToString() + ")";
                        // Only the first merge column is overwritten; the other merge columns keep
                        // their values.
                        pDataTable.Rows[i][mergeColumnNames[0]] = columnValue;
                    }
                }
                return pDataTable;
            }
            catch
            {
                return null;
            }

        }
    }
}
