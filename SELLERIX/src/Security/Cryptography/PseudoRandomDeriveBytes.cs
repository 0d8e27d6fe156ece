/*
 * Computes the TLS 1.0 pseudo-random function: the secret is split into two halves, and each half
 * keys one HashDeriveBytes stream (MD5 and SHA-1) over the label followed by the seed. GetBytes
 * XORs equal-length outputs of both streams. Both streams keep their position, so repeated calls
 * continue the output and Reset rewinds both.
 */
using System;
using System.Security.Cryptography;
using SELLERIX.Utility;

namespace SELLERIX.Security.Cryptography
{
    internal class PseudoRandomDeriveBytes : DeriveBytes
    {
        private HashDeriveBytes _md5;
        private HashDeriveBytes _sha1;

        public PseudoRandomDeriveBytes(byte[] secret, string label, byte[] seed)
        {
            Initialize(secret, EncodingTools.ASCII.GetBytes(label), seed);
        }

        public PseudoRandomDeriveBytes(byte[] secret, byte[] label, byte[] seed)
        {
            Initialize(secret, label, seed);
        }

        public override void Reset()
        {
            _md5.Reset();
            _sha1.Reset();
        }

        public override byte[] GetBytes(int cb)
        {
            byte[] a, b;

            a = _md5.GetBytes(cb);
            b = _sha1.GetBytes(cb);

            byte[] c = new byte[cb];

            for (int i = 0; i < cb; i++)
                c[i] = (byte)(a[i] ^ b[i]);

            return c;
        }

        private void Initialize(byte[] secret, byte[] label, byte[] seed)
        {
            // Half length rounded up, so for an odd secret the halves share the middle byte: a
            // 5-byte secret gives a = 3, c = bytes 0..2 and d = bytes 2..4.
            int a = (secret.Length + 1) / 2; // This must complies with TLS 1.0 specifications

            byte[] b = new byte[label.Length + seed.Length];
            Array.Copy(label, 0, b, 0, label.Length);
            Array.Copy(seed, 0, b, label.Length, seed.Length);

            byte[] c = new byte[a];
            byte[] d = new byte[a];

            Array.Copy(secret, 0, c, 0, a);
            Array.Copy(secret, secret.Length - a, d, 0, a);

            _md5 = new HashDeriveBytes(HashingAlgorithmId.MD5, c, b);
            _sha1 = new HashDeriveBytes(HashingAlgorithmId.SHA1, d, b);
        }

        public void Clear()
        {
        }
    }
}
