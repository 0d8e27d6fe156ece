/*
 * Computes the SSL 3.0 MAC. An inner hash covers the key, a pad of 0x36 bytes and the data, and an
 * outer hash covers the key, a pad of 0x5C bytes and the inner digest. In Record mode the key and
 * first pad are fed in before the data. In any other mode they are appended after the data, when
 * the hash is finished. The inner transform is created on the first Process call and dropped by
 * Reset, and CalculateHash can also finish a transform that the caller supplies.
 */
using System;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography
{
    // This class was developed following the guidelines of
    // http://tools.ietf.org/html/draft-ietf-tls-ssl3-00

    internal class Ssl3Mac : IHashTransform, IDisposable
    {
        private IHashTransform _hash;
        private readonly HashingAlgorithmId _alg;

        private readonly byte[] _pad1;
        private readonly byte[] _pad2;

        private readonly Ssl3MacType _type;
        private readonly byte[] _keyValue; // shared secret key

        /// <summary>
        /// Digest size in bits: 128 for MD5 and 160 for SHA-1.
        /// </summary>
        private int _hashSize;

        public int HashSize
        {
            get { return _hashSize; }
            private set { _hashSize = value; }
        }

        public Ssl3Mac( HashingAlgorithmId alg, Ssl3MacType type )
            : this( alg, null, type )
        {
        }

        public Ssl3Mac( HashingAlgorithmId alg, byte[] rgbKey, Ssl3MacType type )
        {
            int length;

            // The pad length depends on the algorithm: 48 bytes for MD5 and 40 for SHA-1. Any
            // other algorithm is refused with an ArgumentException.
            switch( alg )
            {
                case HashingAlgorithmId.MD5:
                    length = 48;
                    HashSize = 128;
                    break;

                case HashingAlgorithmId.SHA1:
                    length = 40;
                    HashSize = 160;
                    break;

                default:
                    throw new ArgumentException( "Unsupported algorithm." );
            }

            _alg = alg;
            _type = type;

            _pad1 = new byte[length];
            _pad2 = new byte[length];

            for( int i = 0; i < length; i++ )
            {
                _pad1[i] = 0x36;
                _pad2[i] = 0x5C;
            }

            if( rgbKey == null )
            {
                // if key is not provided, generate it from random data
                RandomNumberGenerator rng = CryptoHelper.CreateRandomNumberGenerator();
                _keyValue = new byte[64];
                rng.GetBytes( _keyValue );
            }
            else
                _keyValue = (byte[])rgbKey.Clone();
        }

        public void Reset()
        {
            _hash = null;
        }

        public void Process( byte[] array, int ibStart, int cbSize )
        {
            if( _hash == null )
            {
                _hash = new HashingAlgorithm( _alg ).CreateTransform();

                if( _type == Ssl3MacType.Record )
                {
                    _hash.Process( _keyValue, 0, _keyValue.Length );
                    _hash.Process( _pad1, 0, _pad1.Length );
                }
            }

            _hash.Process( array, ibStart, cbSize );
        }

        public byte[] GetHash()
        {
            return CalculateHash( _hash );
        }

        /// <summary>
        /// Accepts any running inner transform, such as the ones TlsMD5SHA1 feeds. Outside Record
        /// mode this method writes the key and first pad into that transform, so the caller's hash
        /// state changes. The outer transform is disposed here, and the inner one is left to its
        /// owner.
        /// </summary>
        public byte[] CalculateHash(  IHashTransform inner )
        {
            if( _type != Ssl3MacType.Record )
            {
                inner.Process( _keyValue, 0, _keyValue.Length );
                inner.Process( _pad1, 0, _pad1.Length );
            }

            IHashTransform outer = new HashingAlgorithm( _alg ).CreateTransform();
            outer.Process( _keyValue, 0, _keyValue.Length );
            outer.Process( _pad2, 0, _pad2.Length );
            
            byte[] tmp = inner.GetHash();
            outer.Process( tmp, 0, tmp.Length );
            tmp = outer.GetHash();

            outer.Dispose();

            return tmp;
        }

        public void Dispose()
        {
            if( _hash != null )
                _hash.Dispose();
        }
    }
}
