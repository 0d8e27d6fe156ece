using System;
using System.Security.Cryptography;
using System.Text;

namespace IxleVel
{
    /// <summary>
    /// Turns a string into a digest string, hex for most types and Base64 for SHA1Base64; there are
    /// no fields, so any instance gives the same output for the same input.
    /// </summary>
    public class CryptoHash
    {
        public CryptoHash()
        {
        }


        #region Encryption
        /// <summary>
        /// Method Name : GetCryptoHash
        /// Description : Creates hashed values
        /// </summary>
        /// <param name="pValue">Value to be hashed</param>
        /// <param name="pSalt">Salt value</param>
        /// <param name="pCryptoHashType">Type of Crypto Hash to be used</param>
        /// <returns>Hashed text(if all goes well) or Error(if the input crypto type is invalid)</returns>
        /// 
        public string GetCryptoHash(string pValue,string pSalt, CryptoHashType pCryptoHashType)
        {
            string tmpReturnValue;
            switch (pCryptoHashType)
            {
                case CryptoHashType.MD5:
                    tmpReturnValue = GetHashValue(pValue, pCryptoHashType);
                    break;

                case CryptoHashType.SHA1:
                    tmpReturnValue = GetHashValue(pValue, pCryptoHashType);
                    break;

                case CryptoHashType.SHA1Unicode:
                    tmpReturnValue = GetSHA1Unicode(pValue);
                    break;

                case CryptoHashType.SHA1Base64:
                    tmpReturnValue = GetSHA1Base64(pValue);
                    break;

                case CryptoHashType.SHA256:
                    tmpReturnValue = GetHashValue(pValue, pCryptoHashType);
                    break;
                case CryptoHashType.SHA384:
                    tmpReturnValue = GetHashValue(pValue, pCryptoHashType);
                    break;
                case CryptoHashType.SHA512:
                    tmpReturnValue = GetHashValue(pValue, pCryptoHashType);
                    break;
                // None and any undefined value return this text instead of throwing, so callers
                // have to compare against "Invalid Hash Type" to spot a bad type.
                default:
                    tmpReturnValue = "Invalid Hash Type";
                    break;
            }

            return tmpReturnValue;
        }

        /// <summary>
        /// Computes the Hash of the input string uses the Crypto Hash Algorithm mentioned
        /// </summary>
        /// <param name="pValue">String to be hashed</param>
        /// <param name="pCryptoHashType">Hash Type</param>
        /// <returns></returns>
        private string GetHashValue(string pValue, CryptoHashType pCryptoHashType)
        {
            // Encoding.Default differs by runtime and machine (the ANSI code page on .NET
            // Framework, UTF-8 on .NET Core), so a non-ASCII value can hash differently elsewhere;
            // changing the encoding changes every stored hash.
            byte[] tmpSourceBytes = System.Text.Encoding.Default.GetBytes(pValue);
            byte[] tmpHasBytes = null;
            switch (pCryptoHashType)
            {
                case CryptoHashType.MD5:
                    tmpHasBytes = MD5.Create().ComputeHash(tmpSourceBytes);
                    break;
                case CryptoHashType.SHA1:
                    tmpHasBytes = SHA1.Create().ComputeHash(tmpSourceBytes);
                    break;
                case CryptoHashType.SHA256:
                    tmpHasBytes = SHA256.Create().ComputeHash(tmpSourceBytes);
                    break;
                case CryptoHashType.SHA384:
                    tmpHasBytes = SHA384.Create().ComputeHash(tmpSourceBytes);

                    break;
                case CryptoHashType.SHA512:
                    tmpHasBytes = SHA512.Create().ComputeHash(tmpSourceBytes);

                    break;

            }
            // Lowercase hex, two characters per byte: MD5 gives 32 characters, SHA1 40, SHA256 64,
            // SHA384 96 and SHA512 128.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; ((tmpHasBytes != null & i < tmpHasBytes.Length)); i++)
            {
                // Create a string representing the hexadecimal of a byte
                sb.AppendFormat("{0:x2}", tmpHasBytes[i]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Get SHA1 value using Unicode
        /// </summary>
        /// <param name="pValue">Value to be hashed</param>
        /// <returns>Hashed Value</returns>
        private string GetSHA1Unicode(string pValue)
        {
            // Create a new instance of the UnicodeEncoding class to 
            // convert the string into an array of bytes
            UnicodeEncoding objGetBytes = new UnicodeEncoding();

            // Apply the GetByes functionality of the encoding class to the 
            // input string to generate a byte array of the converted characters
            byte[] inbyteArray = objGetBytes.GetBytes(pValue);

            // Pass this array to the ComputeHash method of the SHA1Managed 
            // class to create a hashed value from the original array
            SHA1Managed objSHA1Managed = new SHA1Managed();

            // Create a new string for the Hashed value
            string strHashedText = "";

            // Calling ComputeHash method of the SHA1Managed to build the 
            // hashed version of the input string
            byte[] outbyteArray = objSHA1Managed.ComputeHash(inbyteArray);

            // Append the hexadecimal form of each byte of the hashed array
            foreach (byte item in outbyteArray)
            {
                // The input is hashed as UTF-16LE ("A" becomes 0x41 0x00), so the result differs
                // from the SHA1 type's hash of the same text although both are 40 hex characters.
                strHashedText = strHashedText + string.Format("{0:x2}", item);
            }
            return strHashedText;
        }

        /// <summary>
        /// SHA1 hash using Base64 encoding
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns>Hashed value</returns>
        private string GetSHA1Base64(string pValue)
        {
            SHA1 tmpSHA1 = new SHA1CryptoServiceProvider();
            byte[] data = new byte[60];
            // ASCII encoding turns every non-ASCII character into '?', so "é" and "?" give the
            // same hash.
            data = tmpSHA1.ComputeHash(Encoding.ASCII.GetBytes(pValue));

            StringBuilder sb = new StringBuilder(data.Length);
            // The 20-byte digest becomes 28 Base64 characters ending in "=", so this cannot be
            // compared with the hex SHA1 output.
            return Convert.ToBase64String(data);
        }

        #endregion Encryption
    }
}
