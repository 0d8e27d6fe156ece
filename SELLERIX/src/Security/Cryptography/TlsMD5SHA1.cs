/*
 * Runs MD5 and SHA-1 side by side over the same data and joins their digests into one 36-byte
 * value: 16 MD5 bytes followed by 20 SHA-1 bytes. It can also turn the two running hashes into SSL
 * 3.0 verify data, by finishing each with an Ssl3Mac in Handshake mode keyed with the master
 * secret.
 */
using System;

namespace SELLERIX.Security.Cryptography
{
    internal class TlsMD5SHA1 : IHashTransform, IDisposable
    {
        private readonly IHashTransform _md5;
        private readonly IHashTransform _sha1;

        public TlsMD5SHA1()
        {
            _md5 = new HashingAlgorithm( HashingAlgorithmId.MD5 ).CreateTransform();
            _sha1 = new HashingAlgorithm( HashingAlgorithmId.SHA1 ).CreateTransform();
        }

        public int HashSize
        {
            // Size of the combined digest in bits: 36 bytes times 8.
            get { return 288; }
        }

        public void Reset()
        {
            _md5.Reset();
            _sha1.Reset();
        }

        public void Process( byte[] array, int ibStart, int cbSize )
        {
            _md5.Process( array, ibStart, cbSize );
            _sha1.Process( array, ibStart, cbSize );
        }

        public byte[] GetHash()
        {
            byte[] tmp = new byte[36];
            Array.Copy( _md5.GetHash(), 0, tmp, 0, 16 );
            Array.Copy( _sha1.GetHash(), 0, tmp, 16, 20 );
            return tmp;
        }

        public byte[] GetSslVerifyData( byte[] masterSecret )
        {
            byte[] tmp = new byte[36];

            // MD5
            var md5Mac = new Ssl3Mac( HashingAlgorithmId.MD5, masterSecret, Ssl3MacType.Handshake );
            // CalculateHash appends the master secret and the pad to _md5 itself before finishing
            // it, so this call changes the running MD5 state.
            byte[] hash = md5Mac.CalculateHash( _md5 );
            Array.Copy( hash, 0, tmp, 0, 16 );

            // SHA-1 
            var sha1Mac = new Ssl3Mac( HashingAlgorithmId.SHA1, masterSecret, Ssl3MacType.Handshake );
            hash = sha1Mac.CalculateHash( _sha1 );
            Array.Copy( hash, 0, tmp, 16, 20 );

            return tmp;
        }

        public void Dispose()
        {
            _md5.Dispose();
            _sha1.Dispose();
        }
    }
}
