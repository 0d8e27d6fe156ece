using System.Security.Cryptography;

namespace IxleVel
{
   /// <summary>
   /// Declaration order fixes the values 0, 1 and 2, so inserting a member changes any stored
   /// numbers.
   /// </summary>
   public enum SELLERIXHashAlg
    {
        /// <summary>
        /// 256 bit version of the Secure Hash Algorithm (SHA-2) for computing a hash value.
        /// </summary>
        Enc_SHA256,

        /// <summary>
        /// 384 bit version of the Secure Hash Algorithm (SHA-2) for computing a hash value.
        /// </summary>
        Enc_SHA384,

        /// <summary>
        /// 512 bit version of the Secure Hash Algorithm (SHA-2) for computing a hash value.
        /// </summary>
        Enc_SHA512
    }
}
