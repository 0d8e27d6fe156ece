using System.Security.Cryptography;
using System.Text;

namespace IxleVel
{
    public class SELLERIXEncryptDecryptFile
    {
        /// <summary>
        /// A random key of the given number of letters and digits, encrypted with EncryptionDecryption.
        /// </summary>
        public string GenerateUniqueKeyEncrypted(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            byte[] random = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(random);
            }
            StringBuilder key = new StringBuilder(length);
            foreach (byte b in random)
            {
                key.Append(chars[b % chars.Length]);
            }
            return new EncryptionDecryption("").EncryptText(key.ToString());
        }
    }
}
