/*
 * Produces a keyed byte stream in the TLS 1.0 P_hash shape: starting from the seed, each step
 * computes A = HMAC(secret, A) and queues HMAC(secret, A + seed). GetBytes serves bytes from the
 * front of that queue, so successive calls continue one stream until Reset restarts it.
 */
using System;
using System.Security.Cryptography;

using SELLERIX.IO;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Cryptography
{
    internal class HashDeriveBytes : DeriveBytes
    {
        private EnhancedMemoryStream2 _buffer = new EnhancedMemoryStream2();
        private byte[] _a;
        private byte[] _seed;
        private byte[] _t;
        private IHashTransform _halg;

        public HashDeriveBytes(HashingAlgorithmId alg, byte[] secret, byte[] seed)
        {
            _seed = seed;

            HashingAlgorithm a = new HashingAlgorithm(alg);
            a.KeyMode = HashingAlgorithmKeyMode.HMAC;
            a.SetKey(secret);
            _halg = a.CreateTransform();

            // Scratch space for A followed by the seed: with SHA-1 and a 32-byte seed it is 20 +
            // 32 = 52 bytes.
            _t = new byte[_halg.HashSize / 8 + seed.Length];

            Reset();
        }

        public override void Reset()
        {
            _buffer.Clear();
            _a = _seed;
        }

        public override byte[] GetBytes(int count)
        {
            byte[] output;

            while (_buffer.Length < count)
            {
                _halg.Process(_a, 0, _a.Length);
                _a = _halg.GetHash();
                _halg.Reset();

                Array.Copy(_a, 0, _t, 0, _a.Length);
                Array.Copy(_seed, 0, _t, _a.Length, _seed.Length);

                _halg.Process(_t, 0, _t.Length);
                output = _halg.GetHash();
                _halg.Reset();

                _buffer.Write(output, 0, output.Length);
            }

            // Surplus from the last block stays queued for the next call: asking MD5 for 30 bytes
            // writes two 16-byte blocks and keeps 2.
            byte[] bytes = _buffer.GetBytes(0, count);
            _buffer.RemoveFirst(count);
            return bytes;
        }

        public void Clear()
        {
            _a = null;
            _seed = null;
            _t = null;
        }
    }
}
