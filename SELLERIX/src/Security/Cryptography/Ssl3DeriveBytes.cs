/*
 * Builds an SSL 3.0 key block from a secret and a seed, one round at a time. Each round hashes a
 * letter prefix, the secret and the seed with SHA-1, then hashes the secret and that SHA-1 digest
 * with MD5, and appends the 16 MD5 bytes to a buffer. GetBytes runs rounds until the buffer holds
 * the requested count, then hands out bytes from its front. Reset empties the buffer and starts
 * again from round one.
 */
using System.Security.Cryptography;
using SELLERIX.IO;

namespace SELLERIX.Security.Cryptography
{
    // SSL 3.0 key derivation
    internal class Ssl3DeriveBytes : DeriveBytes
    {
        private readonly EnhancedMemoryStream2 _buffer = new EnhancedMemoryStream2();

        private readonly byte[] _seed;
        private readonly byte[] _secret;

        private readonly IHashTransform _md5;
        private readonly IHashTransform _sha1;

        /// <summary>
        /// Round number, starting at 1. It sets both the length and the byte value of the prefix
        /// for the round.
        /// </summary>
        private int _n;
        private readonly byte[] _tmp;

        public Ssl3DeriveBytes( byte[] secret, byte[] seed )
        {
            _secret = secret;
            _seed = seed;

            _md5 = new HashingAlgorithm( HashingAlgorithmId.MD5 ).CreateTransform();
            _sha1 = new HashingAlgorithm( HashingAlgorithmId.SHA1 ).CreateTransform();

            _tmp = new byte[26];

            Reset();
        }

        public override void Reset()
        {
            _buffer.Clear();

            // restart the derivation from the first round.
            _n = 1;
        }

        // This algorithm is described in section 6.2.2
        // of http://tools.ietf.org/html/draft-ietf-tls-ssl3-00
        public override byte[] GetBytes( int count )
        {
            int i;

            while( _buffer.Length < count )
            {
                // Round n fills n bytes with 0x40 + n. Round 1 gives one 0x41, round 2 gives two
                // 0x42 and round 3 gives three 0x43.
                for( i = 0; i < _n; i++ )
                    _tmp[i] = (byte)(0x40 + _n);

                _sha1.Reset();
                _sha1.Process( _tmp, 0, _n );
                _sha1.Process( _secret, 0, _secret.Length );
                _sha1.Process( _seed, 0, _seed.Length );

                _md5.Reset();
                _md5.Process( _secret, 0, _secret.Length );
                _md5.Process( _sha1.GetHash(), 0, 20 );

                // A fresh instance asked for 40 bytes runs three rounds and buffers 48 bytes. The
                // round counter keeps rising across calls, so the next call continues the same
                // stream.
                _buffer.Write( _md5.GetHash(), 0, 16 );
                
                _n++;
            }

            var tmp = _buffer.GetBytes( 0, count );
            _buffer.RemoveFirst( count );
         
            return tmp;
        }

        public void Clear() { }
    }
}
