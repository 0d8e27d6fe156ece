/*
 * Finds LZ77 matches in a sliding byte buffer using hash chains and writes them to an int token
 * stream. A literal byte is written as its own value. A match is written as four ints: a length
 * code from 257 up, its extra value, a distance code and its extra value. Each written code is
 * also counted in the frequency arrays, and the extra bits are added to a running total.
 * CompressionLevel sets how hard the match search works, and UseEnhancedDeflate sets the buffer
 * sizes and the longest allowed match. Buffered bytes, _offset and _count carry over between
 * Compress calls.
 */
namespace SELLERIX.IO.Compression
{
    internal partial class LZ77HashTable
    {
        bool _useEnhancedDeflate;
        int _maxMatchLength;
        int _valuesCapacity;
        byte[] _values; // LZ77 window + look ahead
        int[] _chains;
        readonly int[] _hashes;

        readonly int _hashCapacity;
        readonly int _hashMask;
        readonly int _hashShift;
        readonly int _lz77WindowSize;

        int _minFill; // Minimum Values count to start compression

        // values below are based on Lz Level
        int _maxChainLength;
        int _goodLength;
        int _goodLengthForLazyMatch;
        int _performLazyMatch;

        int _offset;
        int _count;

        int _hash;
        int _shiftOffset;

        int _compressionLevel;

        public LZ77HashTable(bool useEnhancedDeflate, int keysCapacityBits, int lz77WindowSizeBits, int compressionLevel)
        {
            // The window size must be set before UseEnhancedDeflate, because that setter uses it
            // to size _values and _chains.
            _lz77WindowSize = 1 << lz77WindowSizeBits;
            CompressionLevel = compressionLevel;
            UseEnhancedDeflate = useEnhancedDeflate;

            _hashCapacity = 1 << keysCapacityBits;
            _hashMask = _hashCapacity - 1;
            _hashes = new int[_hashCapacity];
            // The shift is chosen so that three shifts cover the hash width, so after masking the
            // hash depends only on the last three bytes. For example, keysCapacityBits 15 gives
            // (14/3)+1 = 5, and 3×5 = 15 bits.
            _hashShift = ((keysCapacityBits - 1) / 3) + 1;
        }

        public int CompressionLevel
        {
            get { return _compressionLevel; }
            set
            {
                _compressionLevel = value;
                // Level 0 assigns nothing. Levels 1 to 4 leave the lazy-match fields as they were,
                // which is zero on a new instance; with _performLazyMatch at zero the lazy step
                // never runs.
                switch (value)
                {
                    case 0:
                        break;
                    case 1:
                        _maxChainLength = 4;
                        _goodLength = 4;
                        break;
                    case 2:
                        _maxChainLength = 8;
                        _goodLength = 8;
                        break;
                    case 3:
                        _maxChainLength = 16;
                        _goodLength = 16;
                        break;
                    case 4:
                        _maxChainLength = 32;
                        _goodLength = 32;
                        break;
                    case 5:
                        _maxChainLength = 64;
                        _goodLength = 32;
                        _goodLengthForLazyMatch = 8;
                        _performLazyMatch = 8;
                        break;
                    case 6:
                        _maxChainLength = 128;
                        _goodLength = 64;
                        _goodLengthForLazyMatch = 12;
                        _performLazyMatch = 16;
                        break;
                    case 7:
                        _maxChainLength = 256;
                        _goodLength = 128;
                        _goodLengthForLazyMatch = 16;
                        _performLazyMatch = 32;
                        break;
                    case 8:
                        _maxChainLength = 512;
                        _goodLength = 256;
                        _goodLengthForLazyMatch = 24;
                        _performLazyMatch = 64;
                        break;
                    case 9:
                        _maxChainLength = 2048;
                        _goodLength = 258;
                        _goodLengthForLazyMatch = 32;
                        // A threshold of 257 lets the lazy re-search run on almost every match.
                        _performLazyMatch = 257;
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("value", value, "Compression level has to be a number between 0 and 9.");
                }
            }
        }

        public bool UseEnhancedDeflate
        {
            set
            {
                _useEnhancedDeflate = value;
                if (value)
                {
                    // Enhanced mode keeps three windows of bytes, waits for more than a full
                    // window of look-ahead, and allows matches up to 65538 bytes.
                    _valuesCapacity = _lz77WindowSize * 3;
                    _minFill = _lz77WindowSize + 2;
                    _maxMatchLength = 65536 + 2;
                }
                else
                {
                    _valuesCapacity = _lz77WindowSize * 2;
                    _minFill = 256 + 3 + 3;
                    _maxMatchLength = 258;
                }
                // The arrays are only reallocated when they must grow, so switching back to
                // classic mode keeps the larger arrays. A reallocation drops any bytes already
                // buffered.
                if (_values == null || _values.Length < _valuesCapacity)
                {
                    _chains = new int[_valuesCapacity];
                    _values = new byte[_valuesCapacity];
                }
            }
        }

        /// <summary> Compresses a block of bytes using LZ77 algorithm (Adeflate). </summary>
        /// <param name="input">
        /// An array of bytes to compress</param>
        /// <param name="offset">
        /// The position in the input to start compression </param>
        /// <param name="count">
        /// The number of elements in the input to compress</param>
        /// <param name="compressed"> The cachebuffer to put result to</param>
        /// <param name="compressedOffset"> The position where to put the result</param>
        /// <param name="valuesFrequency"> Values or lengths occurance frequency</param>
        /// <param name="distanceFrequency"> Distances occurance frequency</param>
        /// <param name="extraBitsCount"> Sum of bits count saved in heading 257-284 code values</param>
        /// <returns> Lz77 stream count</returns>
        public int Compress(byte[] input, int offset, int count, int[] compressed, int compressedOffset,
            int[] valuesFrequency, int[] distanceFrequency, ref int extraBitsCount)
        {
            // Saves the starting position so the return value is the number of ints written in
            // this call.
            int start = compressedOffset;

            Fill(input, ref offset, ref count);

            // Seeds the rolling hash with two bytes; the update loop adds the third byte at i + 2.
            if (_count >= 3)
                _hash = (_values[_offset] << _hashShift) ^ _values[_offset + 1];

            while (true)
            {
                // When look-ahead drops to _minFill, more input is pulled in while any remains.
                // Otherwise the window is shifted once the look-ahead would pass the buffer end.
                // The call returns only once every buffered byte has been turned into tokens.
                if (_count <= _minFill)
                {
                    if (count > 0)
                        Fill(input, ref offset, ref count);
                    else if (_offset + _minFill >= _valuesCapacity)
                        ShiftLZ77Window();

                    if (_count == 0)
                        return compressedOffset - start;
                }

                if (_count >= 3)
                {
                    // Find match
                    int matchLength = 2, matchOffset = 0;
                    // Starting from length 2 means a match must be at least 3 bytes long to be
                    // taken; matchOffset and matchLength come back by ref.
                    if (IsLongerMatch(_maxChainLength, ref matchOffset, ref matchLength))
                    {
                        int savedLength = matchLength;

                        // Lazy evaluation: for a short match with data left after it, the code
                        // moves one byte ahead and searches again. It uses a quarter of the chain
                        // budget when the first match is already "good". savedLength drops by one
                        // because _offset has already moved.
                        if (matchLength <= _performLazyMatch && matchLength < _count)
                        {
                            _offset++;
                            _count--;
                            savedLength--;

                            if (IsLongerMatch(matchLength >= _goodLengthForLazyMatch
                                ? _maxChainLength >> 2 : _maxChainLength,
                                ref matchOffset, ref matchLength))
                            {
                                // A longer match at the next byte wins, and the skipped byte goes
                                // out as a literal. For example, length 4 at p and length 6 at p+1
                                // give literal(p) then a match of 6. If no longer match is found,
                                // the first match is kept, and the byte already stepped over is
                                // counted through savedLength.
                                savedLength = matchLength;

                                byte b = _values[_offset - 1];
                                compressed[compressedOffset++] = b;
                                valuesFrequency[b]++;
                            }
                        }

                        int i = _offset;
                        _offset += savedLength;
                        _count -= savedLength;

                        // Hashing reads _values[i + 2], so insertion stops two bytes short of the
                        // buffered data near its end.
                        int hashEnd = _count >= 2 ? _offset : (_offset - 2 + _count);

                        // At low levels, a long match inserts only its tail into the table. Level
                        // 1 inserts 3 positions, and level 2 inserts at most 15: for savedLength
                        // 40, i = hashEnd − 16.
                        if (_compressionLevel <= 3 && savedLength > 16)
                        {
                            switch (_compressionLevel)
                            {
                                case 1:
                                    i = hashEnd - (1 << 2);
                                    break;
                                case 2:
                                    i = hashEnd - System.Math.Min(16, savedLength >> 1);
                                    break;
                                case 3:
                                    i = hashEnd - System.Math.Min(32, savedLength >> 1);
                                    break;
                            }

                            // The positions that were skipped break the rolling hash, so it is
                            // reseeded from the two bytes after i.
                            _hash = (_values[i + 1] << _hashShift) ^ _values[i + 2];
                        }

                        //Update the hash
                        while (++i < hashEnd)
                        {
                            // Each position links to the previous position with the same hash
                            // through _chains. _hashes stores the position plus _shiftOffset.
                            _hash = ((_hash << _hashShift) ^ _values[i + 2]) & _hashMask;
                            _chains[i] = _hashes[_hash];
                            _hashes[_hash] = i + _shiftOffset;
                        }

                        //Encode length
                        if (matchLength >= 258 && _useEnhancedDeflate)
                        {
                            compressed[compressedOffset++] = 285;
                            valuesFrequency[285]++;

                            compressed[compressedOffset++] = matchLength - 3;
                            extraBitsCount += 16;
                        }
                        else
                        {
                            // The length code comes from LengthMapping. The int after it is the
                            // length minus that code's start, and it uses that code's extra-bit
                            // count.
                            int lengthCode = LengthMapping[matchLength];

                            compressed[compressedOffset++] = lengthCode;
                            valuesFrequency[lengthCode]++;
                            lengthCode -= 257;
                            compressed[compressedOffset++] = matchLength - LengthExtraBitsCodeStart[lengthCode];
                            extraBitsCount += LengthExtraBitsCount[lengthCode];
                        }

                        //Encode distance
                        int distCode = matchOffset <= 256 ? DistanceMapping[matchOffset] : DistanceMapping[255 + ((matchOffset - 1) >> 7)];
                        compressed[compressedOffset++] = distCode;
                        distanceFrequency[distCode]++;
                        compressed[compressedOffset++] = matchOffset - DistanceExtraBitsCodeStart[distCode];

                        extraBitsCount += DistanceExtraBitsCount[distCode];

                        // Skips the literal path because the match has already consumed its bytes.
                        continue;
                    }
                }

                //If match was not found
                //Output as is
                byte _b = _values[_offset++];
                compressed[compressedOffset++] = _b;
                valuesFrequency[_b]++;
                _count--;
            }
        }
    }
}
