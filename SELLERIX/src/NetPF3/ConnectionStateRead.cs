/*
 * Decrypts, authenticates and optionally inflates incoming packets, one packet per call pair.
 * DecodeHeader decrypts the first cipher block, validates the length and padding fields, and
 * reports how many bytes the whole packet occupies. DecodePacket must follow with that many bytes
 * in the same buffer: it decrypts the rest, checks the MAC, then copies or decompresses the
 * payload into a reusable buffer. The two calls share state through _length, which is -1 between
 * packets and otherwise holds the payload length, so calling them out of order throws.
 */
using System;
using System.Security.Cryptography;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Certificates;
using SELLERIX.Helpers;
using IC = SELLERIX.IO.Compression;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Receiving-side state. EncodePacket is not supported.
    /// </summary>
    internal class ConnectionStateRead : ConnectionStateTransform
    {
        private ICryptoTransform _cipher;
        private int _hashSize;
        private int _blockSize;
        /// <summary>
        /// Payload length of the packet whose header has been decoded, or -1 when a header is
        /// expected next.
        /// </summary>
        private int _length = -1;
        private int _padding = 0;
        /// <summary>
        /// Reusable output buffer returned through DecodePacket; it only ever grows, so earlier
        /// results are overwritten by later calls.
        /// </summary>
        private byte[] _temp = new byte[0];
        private bool _compression;
        private readonly IC.DeflateDecompressor _decompressor;
        /// <summary>
        /// Set once the two zlib header bytes at the start of the compressed stream have been
        /// skipped.
        /// </summary>
        private bool _header;

        // Largest payload that the 24-bit packet length field can describe.
        private const int MaxPayloadLength = 0xFFFFFF;

        public ConnectionStateRead(ConnectionStateBase previousState, IHashTransform mac, ICryptoTransform transform, bool zlib)
            : base(previousState, mac, transform)
        {
            _cipher = transform;
            // MAC size in bits converted to bytes.
            _hashSize = mac.HashSize / 8;
            // At least 8 bytes are decrypted for the header, even with a stream-like cipher
            // reporting a smaller block.
            _blockSize = Math.Max(_cipher.InputBlockSize, 8);

            if (zlib)
            {
                _decompressor = new IC.DeflateDecompressor();
                // A compressed stream already started keeps going across a state change, so the
                // flag is carried over from the previous read state.
                ConnectionStateRead cs = previousState as ConnectionStateRead;
                if (cs != null)
                    _compression = cs._compression;
            }
        }

        public override void StartCompression()
        {
            // Has no effect unless zlib was requested in the constructor.
            if (_decompressor != null)
                _compression = true;
        }

        public override int DecodeHeader(byte[] source)
        {
            if (!(_length < 0))
                throw new InvalidOperationException("Invalid decoder state.");

            try
            {
                // Decrypts the first block in place so the length fields can be read; the rest is
                // decrypted later by DecodePacket.
                _cipher.TransformBlock(source, 0, _blockSize, source, 0);
            }
            catch (Exception e)
            {
                throw new SecureShellException(SshDisconnectReason.MacError, "Error while decrypting data.", e);
            }

            // Only the low 24 bits of the packet length are accepted; a non-zero top byte is
            // rejected here.
            if (source[0] != 0)
                throw new SecureShellException(SshDisconnectReason.ProtocolError, "Received invalid packet.");

            int packetLength = source[1] * 256 * 256 + source[2] * 256 + source[3];
            _padding = source[4];

            // The protocol requires at least four bytes of random padding.
            if (_padding < 4)
                throw new SecureShellException(SshDisconnectReason.ProtocolError, "Received invalid packet.");

            // Payload length is the packet length minus the padding and the padding-length byte,
            // e.g. packetLength 28 with padding 10 gives 17.
            int length = packetLength - _padding - 1;

            if (length < 1)
                throw new SecureShellException(SshDisconnectReason.ProtocolError, "Received invalid packet.");

            _length = length;
            // Total bytes the caller must supply to DecodePacket: the 4-byte length field, the
            // packet body and the MAC, e.g. 28 + 4 + 20 = 52 with a 20-byte MAC.
            return packetLength + 4 + _hashSize;
        }

        public override int DecodePacket(byte[] source, out byte[] destination)
        {
            if (_length < 0)
                throw new InvalidOperationException("Invalid decoder state.");

            // Bytes still encrypted after the first block: payload + padding + 5 header bytes,
            // minus the block already decrypted; e.g. 17 + 10 + 5 - 16 = 16.
            int encryptedLength = _length + _padding + 5 - _blockSize;

            if (encryptedLength > 0)
            {
                try
                {
                    _cipher.TransformBlock(source, _blockSize, encryptedLength, source, _blockSize);
                }
                catch (Exception e)
                {
                    throw new SecureShellException(SshDisconnectReason.MacError, "Error while decrypting data.", e);
                }
            }

            bool failed = false;
            // The MAC covers all decrypted bytes from the length field through the padding and is
            // compared with the bytes that follow them.
            byte[] hash = ComputeHash(source, 0, encryptedLength + _blockSize);

            for (int i = 0; i < _hashSize; i++)
            {
                if (hash[i] != source[encryptedLength + _blockSize + i])
                {
                    failed = true;
                    break;
                }
            }

            if (failed)
                throw new SecureShellException(SshDisconnectReason.MacError, "Message authentication code is invalid.");

            int count;

            if (!_compression)
            {
                // Grows the buffer to the payload length plus at least 4 KB, rounded down to a 4
                // KB multiple; e.g. 5000 gives (5000 + 8191) & ~4095 = 12288.
                if (_temp.Length < _length)
                    _temp = new byte[(_length + 1024 * 8 - 1) & ~(1024 * 4 - 1)];

                // The payload starts after the 4-byte length and the 1-byte padding length.
                Array.Copy(source, 5, _temp, 0, _length);
                count = _length;
            }
            else
            {
                try
                {
                    count = 0;

                    if (!_header)
                    {
                        // The first compressed payload begins with the two zlib header bytes,
                        // which the deflate decompressor does not take, so they are skipped.
                        _decompressor.SetInput(source, 7, _length - 2, IC.BlockFlag.None);
                        _header = true;
                    }
                    else
                    {
                        _decompressor.SetInput(source, 5, _length, IC.BlockFlag.None);
                    }

                    while (true)
                    {
                        // Keeps inflating into the free tail of _temp; state NewInput means all
                        // input was consumed and the payload is complete.
                        count += _decompressor.Process(_temp, count, _temp.Length - count);

                        if (_decompressor.State == IC.CompressorState.NewInput)
                        {
                            break;
                        }
                        else if (count == _temp.Length)
                        {
                            // Decompressed output is capped at the 24-bit length limit; reaching
                            // it is treated as an error.
                            if (count >= MaxPayloadLength)
                                throw new InvalidOperationException("Decompressed block size too long.");

                            byte[] temp = _temp;
                            // Grows a full buffer by about 4 KB or more, rounded to 4 KB and
                            // capped; e.g. a full 4096-byte buffer becomes 8192.
                            _temp = new byte[Math.Min((count + 1024 * 8 - 1) & ~(1024 * 4 - 1), MaxPayloadLength)];
                            Array.Copy(temp, 0, _temp, 0, count);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new SecureShellException(SshDisconnectReason.CompressionError, "Error while decompressing data.", e);
                }
            }

            // Resets the state so the next call must be DecodeHeader.
            _length = -1;
            // The caller gets the internal buffer, valid only until the next DecodePacket; count
            // gives the number of meaningful bytes.
            destination = _temp;
            return count;
        }

        public override int EncodePacket(byte[] source, int count, byte[] destination)
        {
            throw new NotSupportedException();
        }

        public override void Clear()
        {
            // Disposes the cipher, so the state cannot decode after Clear.
            _cipher.Dispose();
            base.Clear();
        }
    }
}
