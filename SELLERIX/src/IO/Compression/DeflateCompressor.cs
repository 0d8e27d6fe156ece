using System;

namespace SELLERIX.IO.Compression
{
    /// <summary>
    /// Deflate (RFC 1951) compressor: LZ77HashTable finds the matches, and each block is written
    /// with fixed or dynamic Huffman codes, whichever is shorter. Input is buffered into blocks
    /// until a block is full or the flag of SetInput flushes it. FlushBlock ends with an empty
    /// stored block so that everything written so far can be decompressed (sync flush);
    /// FinalBlock ends the stream.
    /// </summary>
    internal class DeflateCompressor : ICompressor
    {
        private const int ChunkSize = 8192;
        private const int BlockTokens = 32768;

        private static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

        private readonly LZ77HashTable _table;
        private readonly int[] _tokens = new int[BlockTokens + ChunkSize * 2];
        private int _tokenCount;
        private readonly int[] _literalFrequency = new int[286];
        private readonly int[] _distanceFrequency = new int[30];
        private int _extraBits;

        private byte[] _input;
        private int _inputOffset;
        private int _inputCount;
        private BlockFlag _flag;

        private byte[] _output = new byte[1024];
        private int _outputStart;
        private int _outputEnd;
        private uint _bitBuffer;
        private int _bitCount;

        private CompressorState _state = CompressorState.NewInput;
        private bool _finished;

        public DeflateCompressor()
            : this(6)
        {
        }

        public DeflateCompressor(int compressionLevel)
        {
            _table = new LZ77HashTable(false, 15, 15, compressionLevel);
        }

        public CompressorState State
        {
            get { return _state; }
        }

        public void SetInput(byte[] input, int offset, int count, BlockFlag flag)
        {
            if (_state != CompressorState.NewInput)
                throw new InvalidOperationException("The compressor is not waiting for input.");
            OnInput(input, offset, count);
            _input = input;
            _inputOffset = offset;
            _inputCount = count;
            _flag = flag;
            _state = CompressorState.MoreOutput;
        }

        protected virtual void OnInput(byte[] input, int offset, int count)
        {
        }

        /// <summary>
        /// Compresses the pending input and copies out up to count bytes of compressed data. The
        /// state returns to NewInput (Finish after a final block) once all of it has been taken.
        /// </summary>
        public int Process(byte[] output, int offset, int count)
        {
            if (_state != CompressorState.MoreOutput)
                return 0;

            while (_inputCount > 0 && _outputEnd - _outputStart < count)
            {
                int length = Math.Min(_inputCount, ChunkSize);
                _tokenCount += _table.Compress(_input, _inputOffset, length, _tokens, _tokenCount, _literalFrequency, _distanceFrequency, ref _extraBits);
                _inputOffset += length;
                _inputCount -= length;
                if (_tokenCount >= BlockTokens)
                    WriteBlock(false);
            }

            if (_inputCount == 0 && _flag != BlockFlag.None)
            {
                if (_flag == BlockFlag.FinalBlock)
                {
                    WriteBlock(true);
                    FlushBits();
                    OnFinalBlock();
                    _finished = true;
                }
                else
                {
                    if (_tokenCount > 0)
                        WriteBlock(false);
                    WriteBits(0, 3);
                    FlushBits();
                    WriteByte(0);
                    WriteByte(0);
                    WriteByte(0xFF);
                    WriteByte(0xFF);
                }
                _flag = BlockFlag.None;
            }

            int written = Math.Min(count, _outputEnd - _outputStart);
            Array.Copy(_output, _outputStart, output, offset, written);
            _outputStart += written;

            if (_inputCount == 0 && _outputStart == _outputEnd && _flag == BlockFlag.None)
            {
                _outputStart = _outputEnd = 0;
                _state = _finished ? CompressorState.Finish : CompressorState.NewInput;
            }
            return written;
        }

        protected virtual void OnFinalBlock()
        {
        }

        /// <summary>
        /// Input is consumed as it is compressed, so none is ever left over.
        /// </summary>
        public int Finish()
        {
            return 0;
        }

        protected void WriteByte(byte value)
        {
            if (_outputEnd == _output.Length)
            {
                byte[] output = new byte[_output.Length * 2];
                Array.Copy(_output, output, _outputEnd);
                _output = output;
            }
            _output[_outputEnd++] = value;
        }

        /// <summary>
        /// Deflate packs bits starting at the least significant bit of each byte.
        /// </summary>
        private void WriteBits(int value, int count)
        {
            _bitBuffer |= (uint)value << _bitCount;
            _bitCount += count;
            while (_bitCount >= 8)
            {
                WriteByte((byte)_bitBuffer);
                _bitBuffer >>= 8;
                _bitCount -= 8;
            }
        }

        private void FlushBits()
        {
            if (_bitCount > 0)
                WriteByte((byte)_bitBuffer);
            _bitBuffer = 0;
            _bitCount = 0;
        }

        private void WriteBlock(bool final)
        {
            _literalFrequency[256] = 1;

            int[] literalLengths = BuildLengths(_literalFrequency, 15);
            int[] distanceLengths = BuildLengths(_distanceFrequency, 15);
            int literalCount = LastUsed(literalLengths, 257);
            int distanceCount = LastUsed(distanceLengths, 1);

            // The code lengths of both alphabets, run-length coded with 16 (repeat the previous 3-6
            // times), 17 (3-10 zeros) and 18 (11-138 zeros).
            int[] all = new int[literalCount + distanceCount];
            Array.Copy(literalLengths, all, literalCount);
            Array.Copy(distanceLengths, 0, all, literalCount, distanceCount);
            var runs = new System.Collections.Generic.List<int>();
            int[] codeLengthFrequency = new int[19];
            for (int i = 0; i < all.Length; )
            {
                int run = 1;
                while (i + run < all.Length && all[i + run] == all[i])
                    run++;
                if (all[i] == 0 && run >= 3)
                {
                    run = Math.Min(run, 138);
                    runs.Add(run <= 10 ? 17 : 18);
                    runs.Add(run);
                }
                else if (all[i] != 0 && run >= 4)
                {
                    run = Math.Min(run, 7);
                    runs.Add(all[i]);
                    runs.Add(16);
                    runs.Add(run - 1);
                }
                else
                {
                    run = 1;
                    runs.Add(all[i]);
                }
                i += run;
            }
            for (int i = 0; i < runs.Count; i++)
            {
                codeLengthFrequency[runs[i]]++;
                if (runs[i] >= 16)
                    i++;
            }
            int[] codeLengthLengths = BuildLengths(codeLengthFrequency, 7);
            int codeLengthCount = 19;
            while (codeLengthCount > 4 && codeLengthLengths[CodeLengthOrder[codeLengthCount - 1]] == 0)
                codeLengthCount--;

            long dynamicBits = 14 + 3 * codeLengthCount + _extraBits;
            for (int i = 0; i < runs.Count; i++)
            {
                int symbol = runs[i];
                dynamicBits += codeLengthLengths[symbol];
                if (symbol >= 16)
                {
                    dynamicBits += symbol == 16 ? 2 : symbol == 17 ? 3 : 7;
                    i++;
                }
            }
            long fixedBits = _extraBits;
            for (int i = 0; i < 286; i++)
            {
                dynamicBits += (long)_literalFrequency[i] * literalLengths[i];
                fixedBits += (long)_literalFrequency[i] * FixedLiteralLength(i);
            }
            for (int i = 0; i < 30; i++)
            {
                dynamicBits += (long)_distanceFrequency[i] * distanceLengths[i];
                fixedBits += (long)_distanceFrequency[i] * 5;
            }

            WriteBits(final ? 1 : 0, 1);
            if (fixedBits <= dynamicBits)
            {
                WriteBits(1, 2);
                int[] fixedLiteral = new int[288];
                for (int i = 0; i < 288; i++)
                    fixedLiteral[i] = FixedLiteralLength(i);
                int[] fixedDistance = new int[30];
                for (int i = 0; i < 30; i++)
                    fixedDistance[i] = 5;
                WriteTokens(fixedLiteral, fixedDistance);
            }
            else
            {
                WriteBits(2, 2);
                WriteBits(literalCount - 257, 5);
                WriteBits(distanceCount - 1, 5);
                WriteBits(codeLengthCount - 4, 4);
                for (int i = 0; i < codeLengthCount; i++)
                    WriteBits(codeLengthLengths[CodeLengthOrder[i]], 3);
                int[] codeLengthCodes = BuildCodes(codeLengthLengths);
                for (int i = 0; i < runs.Count; i++)
                {
                    int symbol = runs[i];
                    WriteBits(codeLengthCodes[symbol], codeLengthLengths[symbol]);
                    if (symbol == 16) WriteBits(runs[++i] - 3, 2);
                    else if (symbol == 17) WriteBits(runs[++i] - 3, 3);
                    else if (symbol == 18) WriteBits(runs[++i] - 11, 7);
                }
                WriteTokens(literalLengths, distanceLengths);
            }

            _tokenCount = 0;
            _extraBits = 0;
            Array.Clear(_literalFrequency, 0, _literalFrequency.Length);
            Array.Clear(_distanceFrequency, 0, _distanceFrequency.Length);
        }

        private void WriteTokens(int[] literalLengths, int[] distanceLengths)
        {
            int[] literalCodes = BuildCodes(literalLengths);
            int[] distanceCodes = BuildCodes(distanceLengths);
            for (int i = 0; i < _tokenCount; i++)
            {
                int symbol = _tokens[i];
                WriteBits(literalCodes[symbol], literalLengths[symbol]);
                if (symbol > 256)
                {
                    WriteBits(_tokens[++i], LZ77HashTable.LengthExtraBitsCount[symbol - 257]);
                    int distance = _tokens[++i];
                    WriteBits(distanceCodes[distance], distanceLengths[distance]);
                    WriteBits(_tokens[++i], LZ77HashTable.DistanceExtraBitsCount[distance]);
                }
            }
            WriteBits(literalCodes[256], literalLengths[256]);
        }

        private static int FixedLiteralLength(int symbol)
        {
            return symbol < 144 ? 8 : symbol < 256 ? 9 : symbol < 280 ? 7 : 8;
        }

        private static int LastUsed(int[] lengths, int minimum)
        {
            int count = lengths.Length;
            while (count > minimum && lengths[count - 1] == 0)
                count--;
            return count;
        }

        /// <summary>
        /// Huffman code lengths for the frequencies, at most maxLength bits. At least two symbols
        /// get a code, so that the code is complete. While the tree is too deep the frequencies
        /// are halved, which flattens it.
        /// </summary>
        private static int[] BuildLengths(int[] frequency, int maxLength)
        {
            int[] weights = new int[frequency.Length];
            int used = 0;
            for (int i = 0; i < frequency.Length; i++)
                if (frequency[i] > 0)
                {
                    weights[i] = frequency[i];
                    used++;
                }
            for (int i = 0; used < 2; i++)
                if (weights[i] == 0)
                {
                    weights[i] = 1;
                    used++;
                }

            while (true)
            {
                int[] lengths = TreeLengths(weights);
                int longest = 0;
                foreach (int length in lengths)
                    longest = Math.Max(longest, length);
                if (longest <= maxLength)
                    return lengths;
                for (int i = 0; i < weights.Length; i++)
                    if (weights[i] > 0)
                        weights[i] = (weights[i] + 1) / 2;
            }
        }

        private static int[] TreeLengths(int[] weights)
        {
            int n = weights.Length;
            int[] parent = new int[2 * n];
            long[] weight = new long[2 * n];
            var queue = new System.Collections.Generic.SortedSet<long>();
            for (int i = 0; i < n; i++)
                if (weights[i] > 0)
                {
                    weight[i] = weights[i];
                    queue.Add(((long)weights[i] << 20) | (long)i);
                }
            int next = n;
            while (queue.Count > 1)
            {
                long a = queue.Min;
                queue.Remove(a);
                long b = queue.Min;
                queue.Remove(b);
                int left = (int)(a & 0xFFFFF), right = (int)(b & 0xFFFFF);
                weight[next] = weight[left] + weight[right];
                parent[left] = next;
                parent[right] = next;
                queue.Add((weight[next] << 20) | (long)next);
                next++;
            }
            int root = next - 1;
            int[] lengths = new int[n];
            for (int i = 0; i < n; i++)
                if (weights[i] > 0)
                    for (int node = i; node != root; node = parent[node])
                        lengths[i]++;
            return lengths;
        }

        /// <summary>
        /// Canonical codes for the lengths (RFC 1951, section 3.2.2), bit-reversed because they are
        /// sent starting with their most significant bit.
        /// </summary>
        private static int[] BuildCodes(int[] lengths)
        {
            int[] count = new int[16];
            foreach (int length in lengths)
                count[length]++;
            count[0] = 0;
            int[] nextCode = new int[16];
            int code = 0;
            for (int bits = 1; bits < 16; bits++)
            {
                code = (code + count[bits - 1]) << 1;
                nextCode[bits] = code;
            }
            int[] codes = new int[lengths.Length];
            for (int i = 0; i < lengths.Length; i++)
            {
                int length = lengths[i];
                if (length == 0)
                    continue;
                int value = nextCode[length]++;
                int reversed = 0;
                for (int bit = 0; bit < length; bit++)
                {
                    reversed = (reversed << 1) | (value & 1);
                    value >>= 1;
                }
                codes[i] = reversed;
            }
            return codes;
        }
    }
}
