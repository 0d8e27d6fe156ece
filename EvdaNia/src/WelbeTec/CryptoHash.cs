/*
 * Turns a string into a hash string, choosing the algorithm, input encoding and output form from a
 * CryptoHashType value. GetCryptoHash is the public entry point: it sends MD5, SHA1 and the SHA-2
 * types to GetHashValue for lowercase hex. It sends the two SHA-1 variants to helpers that encode
 * the input as UTF-16 or ASCII. No state is kept between calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace WelbeTec
{
    public class CryptoHash
    {
        public CryptoHash()
        { }

        public string GetCryptoHash(string pValue, string pSalt, CryptoHashType pCryptoHashType)
        {
            string lvDecrypted;

            // An unknown enum value returns the text "Invalid Hash Type" instead of throwing, so a
            // caller that doesn't check for it would treat that text as a hash.
            switch (pCryptoHashType)
            {

                case CryptoHashType.MD5:
                    lvDecrypted = GetHashValue(pValue, pCryptoHashType);
                    break;

                case CryptoHashType.SHA1:
                    lvDecrypted = GetHashValue(pValue, pCryptoHashType);
                    break;
                case CryptoHashType.SHA1Unicode:
                    lvDecrypted = GetSHA1Unicode(pValue);
                    break;
                case CryptoHashType.SHA1Base64:
                    lvDecrypted = GetSHA1Base64(pValue);
                    break;
                case CryptoHashType.SHA256:
                    lvDecrypted = GetHashValue(pValue, pCryptoHashType);
                    break;
                case CryptoHashType.SHA384:
                    lvDecrypted = GetHashValue(pValue, pCryptoHashType);
                    break;
                case CryptoHashType.SHA512:
                    lvDecrypted = GetHashValue(pValue, pCryptoHashType);
                    break;
                default:
                    lvDecrypted = "Invalid Hash Type";
                    break;

            }
            return lvDecrypted;
        }

        private string GetHashValue(string pValue, CryptoHashType pCryptoHashType)
        {
            // Get the bytes of the string
            byte[] bytesToHash = System.Text.Encoding.Default.GetBytes(pValue);
            byte[] lvComputedHash = null;

            switch (pCryptoHashType)
            {
                case CryptoHashType.MD5:
                    lvComputedHash = MD5.Create().ComputeHash(bytesToHash);
                    break;
                case CryptoHashType.SHA1:
                    lvComputedHash = SHA1.Create().ComputeHash(bytesToHash);
                    break;
                case CryptoHashType.SHA256:
                    lvComputedHash = SHA256.Create().ComputeHash(bytesToHash);
                    break;
                case CryptoHashType.SHA384:
                    lvComputedHash = SHA384.Create().ComputeHash(bytesToHash);
                    break;
                case CryptoHashType.SHA512:
                    lvComputedHash = SHA512.Create().ComputeHash(bytesToHash);
                    break;
            }

            // Each byte becomes two lowercase hex digits, so MD5 gives 32 characters, SHA1 40,
            // SHA256 64, SHA384 96 and SHA512 128.
            StringBuilder lvStringBuilder = new StringBuilder();
            for (int i = 0; lvComputedHash != null & i < lvComputedHash.Length; i++)
            {
                lvStringBuilder.AppendFormat("{0:x2}", lvComputedHash[i]);
            }

            return lvStringBuilder.ToString();
        }
        private string GetSHA1Unicode(string pValue)
        {
            // UnicodeEncoding is UTF-16 little-endian with two bytes per character, so "abc"
            // hashes six bytes and gives a different digest from the SHA1 case for the same text.
            UnicodeEncoding lvEncoding = new UnicodeEncoding();
            byte[] lvHashBytes;
            byte[] inputBytes = lvEncoding.GetBytes(pValue);
            SHA1Managed lvSha1Hash = new SHA1Managed();
            string lvDecrypted = "";
            lvHashBytes = lvSha1Hash.ComputeHash(inputBytes);

            foreach (byte b in lvHashBytes)
            {
                lvDecrypted += string.Format("{0:x2}", b);
            }
            return lvDecrypted;
        }
        private string GetSHA1Base64(string pValue)
        {

            SHA1 sha1Hasher = new SHA1CryptoServiceProvider();
            byte[] computedHashBytes = new byte[60];
            // ASCII encoding turns every non-ASCII character into '?', so different non-ASCII
            // inputs can give the same hash.
            computedHashBytes = sha1Hasher.ComputeHash(
            System.Text.Encoding.ASCII.GetBytes(pValue));

            // The 20-byte SHA-1 digest becomes 28 Base64 characters ending in one '='.
            return Convert.ToBase64String(computedHashBytes);
        }

    }
}
