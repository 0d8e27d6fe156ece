namespace SELLERIX.NetPF3
{
    using System;
    using System.Diagnostics;

    using SELLERIX.Security.Cryptography;
    using SELLERIX.Utility;

    /// <summary>
    /// Group-exchange key agreement: the server picks the prime and generator after the client
    /// states a preferred size, and the hash then covers that size, p and g as well.
    /// </summary>
    internal class SshDiffieHellmanGroupExchangeNegotiation : SshNegotiation
    {
        private readonly IHashTransform _hashAlgorithm;

        public SshDiffieHellmanGroupExchangeNegotiation(string hostKeyAlgorithm, IHashTransform hashAlgorithm)
            : base(hostKeyAlgorithm)
        {
            _hashAlgorithm = hashAlgorithm;
        }

        public override void Negotiate(SecureShellConnection session, byte[] V_C, byte[] V_S, byte[] I_C, byte[] I_S, out byte[] K, out byte[] H, out SecureShellPublicKey serverKey)
        {
            byte[] data;

            var nbits = 1024;
            // min, n and max enter the exchange hash as 32-bit big-endian integers, so the bytes
            // are reversed on little-endian hosts; 1024 becomes 00 00 04 00.
            var sizes = new[] { 1024, nbits, 8192 };
            var sizeBytes = new byte[12];
            for (int i = 0; i < sizes.Length; i++)
            {
                var bytes = BitConverter.GetBytes(sizes[i]);
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(bytes, 0, bytes.Length);
                bytes.CopyTo(sizeBytes, 4 * i);
            }

            session.Log(TraceEventType.Verbose, LogCategory.Info, "Group exchange.");

            // Send the diffie-hellman group exchange request. Servers no longer answer the
            // old-style request that carries the preferred size alone (OpenSSH ignores it), so
            // the request states min, n and max (RFC 4419, section 3), and the hash includes all three.
            var msgKexReq = new TransportKexDhGexRequest(sizes[0], sizes[1], sizes[2]);
            session.SendPacket(msgKexReq, true);

            // Receive the diffie-hellman group exchange group.
            data = session.ReceivePacket(SshLayer.Transport);
            var msgKex = new TransportKexDhGexGroup(data, 0, data.Length, EncodingTools.ASCII);

            session.Log(TraceEventType.Verbose, LogCategory.Info, "Negotiating key.");

            var p = msgKex.GetP();
            var g = msgKex.GetG();

            byte[] key;
            byte[] signature;
            byte[] e;
            byte[] f;

            using (var keyAlgorithm = new AsymmetricKeyAlgorithm())
            {
                var parameters = new DiffieHellmanParameters
                                     {
                                         G = g, 
                                         P = p, 
                                     };

                // The client key is made from the server's p and g, so it must be imported only
                // after the group message has been read.
                keyAlgorithm.ImportKey(parameters);

                // Generate an arbitrary key and send to the server.
                e = Format(keyAlgorithm.Encrypt(new byte[] {}));
                var nmsgKex = new TransportKexDhGexInit(e);
                session.SendPacket(nmsgKex, true);

                // Receive the server's generated key.
                data = session.ReceivePacket(SshLayer.Transport);
                var msgReply = new TransportKexDhGexReply(data, 0, data.Length, EncodingTools.ASCII);
                signature = msgReply.GetRawSignature();
                key = msgReply.GetKey();
                f = msgReply.GetF();

                // K = f ^ x mod p
                K = Format(keyAlgorithm.Decrypt(f));
            }
            session.Log(TraceEventType.Verbose, LogCategory.Info, "Validating signature.");

            // H = hash( V_C || V_S || I_C || I_S || K_S || min || n || max || p || g || e || f || K )
            TransformBlock(_hashAlgorithm, V_C);
            TransformBlock(_hashAlgorithm, V_S);
            TransformBlock(_hashAlgorithm, I_C);
            TransformBlock(_hashAlgorithm, I_S);
            TransformBlock(_hashAlgorithm, key);
            // min, n and max are hashed as their raw four bytes each, not through TransformBlock
            // like the other fields.
            _hashAlgorithm.Process(sizeBytes, 0, sizeBytes.Length);
            TransformBlock(_hashAlgorithm, p);
            TransformBlock(_hashAlgorithm, g);
            TransformBlock(_hashAlgorithm, e);
            TransformBlock(_hashAlgorithm, f);
            TransformBlock(_hashAlgorithm, K);
            H = _hashAlgorithm.GetHash();
            // The hash transform is a field shared across calls, so it is reset after use to start
            // the next exchange empty.
            _hashAlgorithm.Reset();

            // The signature check runs only after H is complete, since the server signs H with its
            // host key.
            Validate(key, H, signature, out serverKey);
        }
    }
}
