/*
 * Performs a fixed-group Diffie-Hellman key exchange for a secure shell session. It creates a
 * local key of the group's size and sends its public value e. It reads the server's reply (host
 * key, f and signature) and derives the shared secret K. It then hashes the exchange into H with
 * SHA-1 and hands the host key, H and the signature to Validate, which also yields serverKey.
 */
namespace SELLERIX.NetPF3
{
    using System.Diagnostics;

    using SELLERIX.Security.Cryptography;
    using SELLERIX.Utility;

    internal class SshDiffieHellmanOakleyNegotiation : SshNegotiation
    {
        private readonly int _group;

        public SshDiffieHellmanOakleyNegotiation(int group, string hostKeyAlgorithm)
            : base(hostKeyAlgorithm)
        {
            _group = group;
        }

        public override void Negotiate(SecureShellConnection session, byte[] V_C, byte[] V_S, byte[] I_C, byte[] I_S, out byte[] K, out byte[] H, out SecureShellPublicKey serverKey)
        {
            int nbits;
            // Group 2 gives 1024 bits, and group 14 or any other value gives 2048, so a group of 5
            // would still produce a 2048-bit key.
            switch (_group)
            {
                case 2:
                    nbits = 1024;
                    break;
                case 14:
                default:
                    nbits = 2048;
                    break;
            }

            session.Log(TraceEventType.Verbose, LogCategory.Info, "Negotiating key.");

            byte[] key;
            byte[] signature;
            byte[] e;
            byte[] f;

            using (var keyAlgorithm = new AsymmetricKeyAlgorithm())
            {
                // The key must exist before Encrypt and Decrypt below, which produce e and K from
                // it.
                keyAlgorithm.GenerateKey(AsymmetricKeyAlgorithmId.DiffieHellman, nbits);

                // Generate an arbitrary key and send to the server.
                e = Format(keyAlgorithm.Encrypt(new byte[] { }));
                var msgInit = new TransportKexDhInit(e);
                session.SendPacket(msgInit, true);

                // Receive the server's generated key.
                var data = session.ReceivePacket(SshLayer.Transport);
                // The reply must arrive before K can be computed, since K is derived from the
                // server's f.
                var msgReply = new TransportKexDhReply(data, 0, data.Length, EncodingTools.ASCII);
                signature = msgReply.GetRawSignature();
                key = msgReply.GetKey();
                f = msgReply.GetF();

                // K = f ^ x mod p
                K = Format(keyAlgorithm.Decrypt(f));
            }

            session.Log(TraceEventType.Verbose, LogCategory.Info, "Validating signature.");

            // H = hash( V_C || V_S || I_C || I_S || K_S || e || f || K )
            var hash = (IHashTransform)new HashingAlgorithm(HashingAlgorithmId.SHA1).CreateTransform();
            // The fields are fed in exactly the order of the formula above. Any other order gives
            // a different H, and the server's signature over H would then not match in Validate.
            TransformBlock(hash, V_C);
            TransformBlock(hash, V_S);
            TransformBlock(hash, I_C);
            TransformBlock(hash, I_S);
            TransformBlock(hash, key);
            TransformBlock(hash, e);
            TransformBlock(hash, f);
            TransformBlock(hash, K);
            H = hash.GetHash();
            // Resetting clears the transform once the hash is taken.
            hash.Reset();

            // The hash is always SHA-1 here, whereas the group exchange negotiation uses the hash
            // algorithm it was constructed with.
            Validate(key, H, signature, out serverKey);
        }
    }
}
