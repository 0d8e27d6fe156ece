/*
 * Internal contract for a key identity: it sets a passphrase, decrypts, returns the public key
 * blob, signs data for a Session, and reports its algorithm name, name and whether it is
 * encrypted.
 */
using System.Security;
using System.Security.Cryptography;

using CYSALIO.LPF;
using CYSALIO.LPF.sch;
using CYSALIO.LPF.java.lang;

namespace CYSALIO.LPF.sch
{
    internal interface Identity
    {
        bool setPassphrase(string passphrase);
        byte[] getPublicKeyBlob();
        byte[] getSignature(Session session, byte[] data);
        bool decrypt();
        string getAlgName();
        string getName();
        bool isEncrypted();
    }
}
