using System;
using System.IO;

namespace SELLERIX.IO.Compression
{
    /// <summary>
    /// Deflate (RFC 1951) decompressor over an LZ77Window history. Input may end anywhere: a
    /// symbol or block header that is not complete yet is read again once SetInput brings the
    /// rest. Process stops when the output is full (MoreOutput), the input is used up (NewInput),
    /// or the final block has ended (Finish).
    /// </summary>
    internal class DeflateDecompressor : ICompressor
    {
        private static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };
        private static readonly Huffman FixedLiterals;
        private static readonly Huffman FixedDistances;

        private readonly LZ77Window _window = new LZ77Window(15);
        private byte[] _buffer = new byte[1024];
        private int _position;
        private int _end;
        private uint _bitBuffer;
        private int _bitCount;

        private CompressorState _state = CompressorState.NewInput;
        private CompressorNext _next;
        private bool _done;
        private bool _finalBlock;
        private int _storedLeft;
        private int _copyLeft;
        private int _copyDistance;
        private Huffman _literals;
        private Huffman _distances;

        static DeflateDecompressor()
        {
            int[] lengths = new int[288];
            for (int i = 0; i < 288; i++)
                lengths[i] = i < 144 ? 8 : i < 256 ? 9 : i < 280 ? 7 : 8;
            FixedLiterals = new Huffman(lengths, 288);
            lengths = new int[30];
            for (int i = 0; i < 30; i++)
                lengths[i] = 5;
            FixedDistances = new Huffman(lengths, 30);
        }

        public DeflateDecompressor()
            : this(false)
        {
        }

        protected DeflateDecompressor(bool header)
        {
            _next = header ? CompressorNext.BlockCompressType : CompressorNext.BlockHeaderBit;
        }

        public CompressorState State
        {
            get { return _state; }
        }

        /// <summary>
        /// Bytes left over after the end of the final block.
        /// </summary>
        public int Finish()
        {
            return _end - _position + _bitCount / 8;
        }

        public void SetInput(byte[] input, int offset, int count, BlockFlag flag)
        {
            if (_state != CompressorState.NewInput)
                throw new InvalidOperationException("The decompressor is not waiting for input.");

            int left = _end - _position;
            if (left + count > _buffer.Length)
            {
                byte[] buffer = new byte[Math.Max(_buffer.Length * 2, left + count)];
                Array.Copy(_buffer, _position, buffer, 0, left);
                _buffer = buffer;
            }
            else
            {
                Array.Copy(_buffer, _position, _buffer, 0, left);
            }
            Array.Copy(input, offset, _buffer, left, count);
            _position = 0;
            _end = left + count;
            _state = CompressorState.MoreOutput;
        }

        public int Process(byte[] output, int offset, int count)
        {
            if (_state != CompressorState.MoreOutput)
                return 0;

            int written = 0, reported = 0;
            while (true)
            {
                if (_next == CompressorNext.Analyze && written > reported)
                {
                    // The output so far goes to OnOutput before a trailer is checked against it.
                    OnOutput(output, offset + reported, written - reported);
                    reported = written;
                }
                if (_copyLeft > 0)
                {
                    int length = Math.Min(_copyLeft, count - written);
                    if (length == 0)
                        break;
                    _window.CopyFrom(_copyDistance, length, output, offset + written);
                    written += length;
                    _copyLeft -= length;
                    continue;
                }
                if (written == count)
                    break;

                int position = _position;
                uint bitBuffer = _bitBuffer;
                int bitCount = _bitCount;
                if (!Step(output, offset, count, ref written))
                {
                    // Not enough input for this step: take it again with more.
                    _position = position;
                    _bitBuffer = bitBuffer;
                    _bitCount = bitCount;
                    _state = CompressorState.NewInput;
                    break;
                }
                if (_done)
                {
                    _state = CompressorState.Finish;
                    break;
                }
            }
            OnOutput(output, offset + reported, written - reported);
            return written;
        }

        protected virtual void OnOutput(byte[] output, int offset, int count)
        {
        }

        /// <summary>
        /// Decodes one header, symbol or run of stored bytes; false when the input ends first.
        /// </summary>
        private bool Step(byte[] output, int offset, int count, ref int written)
        {
            int value;
            switch (_next)
            {
                case CompressorNext.BlockHeaderBit:
                    if (!TryBits(3, out value))
                        return false;
                    _finalBlock = (value & 1) != 0;
                    switch ((BlockCompressionMethod)(value >> 1))
                    {
                        case BlockCompressionMethod.NoCompression:
                            _bitBuffer >>= _bitCount & 7;
                            _bitCount -= _bitCount & 7;
                            _next = CompressorNext.NoCompressLen;
                            break;
                        case BlockCompressionMethod.StaticHuffman:
                            _literals = FixedLiterals;
                            _distances = FixedDistances;
                            _next = CompressorNext.Data;
                            break;
                        case BlockCompressionMethod.DynamicHuffman:
                            _next = CompressorNext.DynamicTree;
                            break;
                        default:
                            throw new InvalidDataException("Invalid deflate block type.");
                    }
                    return true;

                case CompressorNext.NoCompressLen:
                    int nlen;
                    if (!TryBits(16, out value) || !TryBits(16, out nlen))
                        return false;
                    if ((value ^ nlen) != 0xFFFF)
                        throw new InvalidDataException("Invalid stored block length.");
                    _storedLeft = value;
                    _next = CompressorNext.NoCompressNlen;
                    if (_storedLeft == 0)
                        EndBlock();
                    return true;

                case CompressorNext.NoCompressNlen:
                    // Stored bytes: whole bytes still in the bit buffer come first.
                    int before = written;
                    while (_storedLeft > 0 && _bitCount >= 8 && written < count)
                    {
                        byte b = (byte)_bitBuffer;
                        _bitBuffer >>= 8;
                        _bitCount -= 8;
                        output[offset + written++] = b;
                        _window.Write(b);
                        _storedLeft--;
                    }
                    int length = Math.Min(Math.Min(_storedLeft, count - written), _end - _position);
                    if (length == 0 && _storedLeft > 0 && written == before)
                        return false;
                    Array.Copy(_buffer, _position, output, offset + written, length);
                    _window.Write(_buffer, _position, length);
                    _position += length;
                    written += length;
                    _storedLeft -= length;
                    if (_storedLeft == 0)
                        EndBlock();
                    return true;

                case CompressorNext.DynamicTree:
                    return ReadTrees();

                case CompressorNext.Data:
                    int symbol;
                    if (!_literals.TryDecode(this, out symbol))
                        return false;
                    if (symbol < 256)
                    {
                        output[offset + written++] = (byte)symbol;
                        _window.Write((byte)symbol);
                        return true;
                    }
                    if (symbol == 256)
                    {
                        EndBlock();
                        return true;
                    }
                    symbol -= 257;
                    if (symbol >= 29)
                        throw new InvalidDataException("Invalid deflate length code.");
                    int extra, distance, distanceExtra;
                    if (!TryBits(LZ77HashTable.LengthExtraBitsCount[symbol], out extra) || !_distances.TryDecode(this, out distance))
                        return false;
                    if (distance >= 30)
                        throw new InvalidDataException("Invalid deflate distance code.");
                    if (!TryBits(LZ77HashTable.DistanceExtraBitsCount[distance], out distanceExtra))
                        return false;
                    _copyLeft = LZ77HashTable.LengthExtraBitsCodeStart[symbol] + extra;
                    _copyDistance = LZ77HashTable.DistanceExtraBitsCodeStart[distance] + distanceExtra;
                    return true;

                case CompressorNext.BlockCompressType:
                    if (!ReadHeader())
                        return false;
                    _next = CompressorNext.BlockHeaderBit;
                    return true;

                default:
                    if (!ReadTrailer())
                        return false;
                    _done = true;
                    return true;
            }
        }

        /// <summary>
        /// After the final block the rest of its last byte is unused; then comes the trailer, if
        /// the format has one (Analyze).
        /// </summary>
        private void EndBlock()
        {
            if (_finalBlock)
            {
                _bitBuffer >>= _bitCount & 7;
                _bitCount -= _bitCount & 7;
                _next = CompressorNext.Analyze;
            }
            else
            {
                _next = CompressorNext.BlockHeaderBit;
            }
        }

        /// <summary>
        /// A stream header before the first block (read when the decompressor starts in the
        /// BlockCompressType step); false when the input ends first.
        /// </summary>
        protected virtual bool ReadHeader()
        {
            return true;
        }

        protected virtual bool ReadTrailer()
        {
            return true;
        }

        /// <summary>
        /// The code lengths of a dynamic block (RFC 1951, section 3.2.7).
        /// </summary>
        private bool ReadTrees()
        {
            int literalCount, distanceCount, codeLengthCount;
            if (!TryBits(5, out literalCount) || !TryBits(5, out distanceCount) || !TryBits(4, out codeLengthCount))
                return false;
            literalCount += 257;
            distanceCount += 1;
            codeLengthCount += 4;

            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
                if (!TryBits(3, out codeLengthLengths[CodeLengthOrder[i]]))
                    return false;
            var codeLengths = new Huffman(codeLengthLengths, 19);

            int[] lengths = new int[literalCount + distanceCount];
            for (int i = 0; i < lengths.Length; )
            {
                int symbol, repeat, value = 0;
                if (!codeLengths.TryDecode(this, out symbol))
                    return false;
                if (symbol < 16)
                {
                    lengths[i++] = symbol;
                    continue;
                }
                if (symbol == 16)
                {
                    if (i == 0)
                        throw new InvalidDataException("Invalid deflate code lengths.");
                    value = lengths[i - 1];
                    if (!TryBits(2, out repeat))
                        return false;
                    repeat += 3;
                }
                else if (symbol == 17)
                {
                    if (!TryBits(3, out repeat))
                        return false;
                    repeat += 3;
                }
                else
                {
                    if (!TryBits(7, out repeat))
                        return false;
                    repeat += 11;
                }
                if (i + repeat > lengths.Length)
                    throw new InvalidDataException("Invalid deflate code lengths.");
                while (repeat-- > 0)
                    lengths[i++] = value;
            }

            int[] literalLengths = new int[literalCount];
            Array.Copy(lengths, literalLengths, literalCount);
            int[] distanceLengths = new int[distanceCount];
            Array.Copy(lengths, literalCount, distanceLengths, 0, distanceCount);
            _literals = new Huffman(literalLengths, literalCount);
            _distances = new Huffman(distanceLengths, distanceCount);
            _next = CompressorNext.Data;
            return true;
        }

        private bool TryBit(out int bit)
        {
            if (_bitCount == 0)
            {
                if (_position == _end)
                {
                    bit = 0;
                    return false;
                }
                _bitBuffer = _buffer[_position++];
                _bitCount = 8;
            }
            bit = (int)(_bitBuffer & 1);
            _bitBuffer >>= 1;
            _bitCount--;
            return true;
        }

        /// <summary>
        /// count bits, least significant first.
        /// </summary>
        protected bool TryBits(int count, out int value)
        {
            while (_bitCount < count)
            {
                if (_position == _end)
                {
                    value = 0;
                    return false;
                }
                _bitBuffer |= (uint)_buffer[_position++] << _bitCount;
                _bitCount += 8;
            }
            value = (int)(_bitBuffer & ((1u << count) - 1));
            _bitBuffer >>= count;
            _bitCount -= count;
            return true;
        }

        /// <summary>
        /// Canonical Huffman decoding table: the number of codes of each length and the symbols in
        /// code order; a code is read one bit at a time, most significant first.
        /// </summary>
        private sealed class Huffman
        {
            private readonly int[] _count = new int[16];
            private readonly int[] _symbols;

            public Huffman(int[] lengths, int n)
            {
                _symbols = new int[n];
                for (int i = 0; i < n; i++)
                    _count[lengths[i]]++;
                int[] offsets = new int[16];
                for (int bits = 1; bits < 15; bits++)
                    offsets[bits + 1] = offsets[bits] + _count[bits];
                for (int i = 0; i < n; i++)
                    if (lengths[i] != 0)
                        _symbols[offsets[lengths[i]]++] = i;
            }

            public bool TryDecode(DeflateDecompressor input, out int symbol)
            {
                int code = 0, first = 0, index = 0;
                for (int bits = 1; bits < 16; bits++)
                {
                    int bit;
                    if (!input.TryBit(out bit))
                    {
                        symbol = 0;
                        return false;
                    }
                    code |= bit;
                    int count = _count[bits];
                    if (code - first < count)
                    {
                        symbol = _symbols[index + code - first];
                        return true;
                    }
                    index += count;
                    first = (first + count) << 1;
                    code <<= 1;
                }
                throw new InvalidDataException("Invalid deflate Huffman code.");
            }
        }
    }
}
