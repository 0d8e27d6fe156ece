/*
 * Produces counter-mode output by encrypting successive counter values with the wrapped transform
 * and XORing that keystream into the input. The counter array passed in is kept by reference and
 * advanced in place, so the caller's array tracks the position across calls. Only TransformBlock
 * does work, and the counter's length sets the block size.
 */
using System;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography
{
    internal class CtrTransform : ICryptoTransform
    {
        private readonly int _blockSize;
        private readonly ICryptoTransform _encryptor;
        private readonly byte[] _counter;
        private readonly byte[] _buffer;

        public CtrTransform(ICryptoTransform transform, byte[] counter)
        {
            _blockSize = counter.Length;
            _counter = counter;
            _encryptor = transform;
            // Rounds 4096 down to a whole number of blocks, e.g. 16-byte blocks give 4096 and
            // 12-byte blocks give 4092.
            _buffer = new byte[4096 / _blockSize * _blockSize];
        }

        public bool CanReuseTransform
        {
            get { return _encryptor.CanReuseTransform; }
        }

        public bool CanTransformMultipleBlocks
        {
            get { return _encryptor.CanTransformMultipleBlocks; }
        }

        public int InputBlockSize
        {
            get { return _encryptor.InputBlockSize; }
        }

        public int OutputBlockSize
        {
            get { return _encryptor.OutputBlockSize; }
        }

        public int TransformBlock(
            byte[]
                inputBuffer,
            int inputOffset,
            int inputCount,
            byte[]
                outputBuffer,
            int outputOffset)
        {
            int fullCount = inputCount;

            while (inputCount > 0)
            {
                int blockCount = Math.Min(_buffer.Length, inputCount);

                int bufferOffset = 0;
                // Fills whole blocks only, so a 20-byte request with 16-byte blocks writes two
                // counter blocks and advances the counter by two, though only 20 keystream bytes
                // are used.
                for (int bufferCount = blockCount; bufferCount > 0; bufferCount -= _blockSize)
                {
                    Array.Copy(_counter, 0, _buffer, bufferOffset, _blockSize);
                    bufferOffset += _blockSize;
                    // Big-endian increment: bumps the last byte and carries leftward while a byte
                    // wraps to zero, so ...00 FF becomes ...01 00.
                    for (int i = _blockSize;
                        i-- > 0 && ++_counter[i] == 0;
                        )
                    {
                    }
                }

                _encryptor.TransformBlock(_buffer, 0, bufferOffset, _buffer, 0);
                for (int i = 0; i < blockCount; i++)
                    outputBuffer[outputOffset++] = (byte) (inputBuffer[inputOffset++] ^ _buffer[i]);

                inputCount -= blockCount;
            }

            return fullCount;
        }

        public byte[] TransformFinalBlock(
            byte[] inputBuffer,
            int inputOffset, int inputCount)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // Disposing this transform also disposes the wrapped encryptor.
            if (_encryptor != null) _encryptor.Dispose();
        }
    }
}
