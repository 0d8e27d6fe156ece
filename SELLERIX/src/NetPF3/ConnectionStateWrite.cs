/*
 * Builds outgoing packets in place: the payload is copied or deflated into the destination after a
 * 5-byte header, random padding is appended to reach a block multiple, the MAC is computed over
 * the plaintext and placed after it, and then the packet body is encrypted in place. Compression
 * starts only after StartCompression and, once started, carries over to a following write state.
 * The decode methods are not supported on this sending-side state.
 */
using System;
using System.Security.Cryptography;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Certificates;
using SELLERIX.Helpers;
using IC = SELLERIX.IO.Compression;

namespace SELLERIX.NetPF3
{
    internal class ConnectionStateWrite : ConnectionStateTransform
    {
        private ICryptoTransform _cipher;
        private int _blockSize;
        private int _hashSize;
        private bool _compression;
        private readonly IC.DeflateCompressor _compressor;
        /// <summary>
        /// Set after the first compressed packet has written the zlib stream header.
        /// </summary>
        private bool _header;

        public ConnectionStateWrite(ConnectionStateBase previousState, IHashTransform mac, ICryptoTransform transform, bool zlib)
            : base(previousState, mac, transform)
        {
            _cipher = transform;
            _hashSize = mac.HashSize / 8;
            // Padding aligns to at least 8 bytes, matching the reading side.
            _blockSize = Math.Max(_cipher.InputBlockSize, 8);

            if (zlib)
            {
                _compressor = new IC.DeflateCompressor();
                ConnectionStateWrite cs = previousState as ConnectionStateWrite;
                if (cs != null)
                    _compression = cs._compression;
            }
        }

        public override void StartCompression()
        {
            if (_compressor != null)
                _compression = true;
        }

        public override int DecodeHeader(byte[] source)
        {
            throw new NotSupportedException();
        }

        public override int DecodePacket(byte[] source, out byte[] destination)
        {
            throw new NotSupportedException();
        }

        public override int EncodePacket(byte[] source, int count, byte[] destination)
        {
            // Packet Length, Padding Length, Payload, Random Padding, MAC

            if (_compression)
            {
                try
                {
                    // FlushBlock makes each packet's compressed output complete, so the receiver
                    // can inflate it without later packets.
                    _compressor.SetInput(source, 0, count, IC.BlockFlag.FlushBlock);

                    if (!_header)
                    {
                        // zlib stream header
                        destination[5] = 120;
                        destination[6] = 156;

                        count = _compressor.Process(destination, 7, destination.Length - 7);
                        // Counts the two header bytes as part of the payload.
                        count += 2;
                        _header = true;
                    }
                    else
                    {
                        count = _compressor.Process(destination, 5, destination.Length - 5);
                    }

                    // Unconsumed input means the compressed data did not fit in the destination
                    // buffer.
                    if (_compressor.State != IC.CompressorState.NewInput)
                        throw new SecureShellException(SshDisconnectReason.Unspecified, "Error while compressing data.", new InvalidOperationException("Compressed block size too long."));
                }
                catch (Exception e)
                {
                    throw new SecureShellException(SshDisconnectReason.Unspecified, "Error while compressing data.", e);
                }
            }
            else
            {
                Array.Copy(source, 0, destination, 5, count);
            }

            // Rounds payload plus 5 header bytes up to the next block multiple, always adding at
            // least one byte; e.g. count 20 with 16-byte blocks gives 24 / 16 * 16 + 16 = 32 and
            // padding 7.
            int packetLength = (count + 5 - 1) / _blockSize * _blockSize + _blockSize;
            int padding = packetLength - count - 5;

            // With count 11, the total is 16 and padding 0, so a block is added to give padding 16
            // and packetLength 32.
            if (padding < 4)
            {
                packetLength += _blockSize;
                padding += _blockSize;
            }

            int length = count + padding + 1;

            // Only the two low bytes of the length field are written, so larger packets are
            // refused.
            if (length > 65535)
                throw new SecureShellException(SshDisconnectReason.ProtocolError, string.Format("Attempt to send a packet that is too long - {0} bytes.", length));

            destination[0] = 0;
            destination[1] = 0;
            destination[2] = (byte)(length >> 8);
            destination[3] = (byte)(length);
            destination[4] = (byte)padding;

            // Random bytes fill the padding after the payload.
            Utils.RandomFill(destination, count + 5, padding);
            // The MAC is computed over the plaintext header, payload and padding, then stored
            // after them without encryption.
            byte[] hash = ComputeHash(destination, 0, packetLength);

            hash.CopyTo(destination, packetLength);
            _cipher.TransformBlock(destination, 0, packetLength, destination, 0);
            // Returns the number of destination bytes to send: the encrypted body plus the MAC.
            return packetLength + _hashSize;
        }

        public override void Clear()
        {
            _cipher.Dispose();
            base.Clear();
        }
    }
}
