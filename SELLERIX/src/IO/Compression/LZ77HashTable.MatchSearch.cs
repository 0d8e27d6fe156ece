using System;

namespace SELLERIX.IO.Compression
{
    /// <summary>
    /// Second half of the LZ77 match finder: filling and shifting the buffer, the hash-chain
    /// search, and the deflate code tables (RFC 1951, section 3.2.5) that Compress encodes with.
    /// </summary>
    internal partial class LZ77HashTable
    {
        /// <summary>Length code (257-285) for each match length 3 to 258.</summary>
        internal static readonly int[] LengthMapping = new int[259];
        /// <summary>Smallest length of each length code, indexed by code - 257.</summary>
        internal static readonly int[] LengthExtraBitsCodeStart = {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
            35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
        internal static readonly int[] LengthExtraBitsCount = {
            0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2,
            3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };
        /// <summary>
        /// Distance code: entries 1 to 256 by distance, entry 255 + ((distance - 1) >> 7) for longer
        /// distances (codes 16 and up start on 128-byte boundaries).
        /// </summary>
        internal static readonly int[] DistanceMapping = new int[255 + 512];
        /// <summary>Smallest distance of each distance code (30 and 31 only in enhanced mode).</summary>
        internal static readonly int[] DistanceExtraBitsCodeStart = {
            1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193,
            257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577, 32769, 49153 };
        internal static readonly int[] DistanceExtraBitsCount = {
            0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6,
            7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13, 14, 14 };

        static LZ77HashTable()
        {
            for (int code = 0; code < LengthExtraBitsCodeStart.Length; code++)
                for (int length = LengthExtraBitsCodeStart[code]; length < LengthExtraBitsCodeStart[code] + (1 << LengthExtraBitsCount[code]) && length <= 258; length++)
                    LengthMapping[length] = 257 + code;
            // 258 has its own code, 285, rather than the last value of code 284.
            LengthMapping[258] = 285;

            for (int i = 1; i < DistanceMapping.Length; i++)
                DistanceMapping[i] = DistanceCode(i <= 256 ? i : ((i - 255) << 7) + 1);
        }

        private static int DistanceCode(int distance)
        {
            int code = 0;
            while (code + 1 < DistanceExtraBitsCodeStart.Length && DistanceExtraBitsCodeStart[code + 1] <= distance)
                code++;
            return code;
        }

        /// <summary>
        /// Appends as much input as fits after the look-ahead, first shifting the window down when
        /// the buffer end is near.
        /// </summary>
        private void Fill(byte[] input, ref int offset, ref int count)
        {
            if (_offset + _count + count > _valuesCapacity)
                ShiftLZ77Window();

            int length = Math.Min(_valuesCapacity - (_offset + _count), count);
            Array.Copy(input, offset, _values, _offset + _count, length);
            offset += length;
            count -= length;
            _count += length;
        }

        /// <summary>
        /// Keeps only the last window of history before _offset: the bytes and their chain links
        /// move to the start of the buffers, and _shiftOffset grows by the same amount so stored
        /// positions stay valid.
        /// </summary>
        private void ShiftLZ77Window()
        {
            int shift = _offset - _lz77WindowSize;
            if (shift <= 0)
                return;

            Array.Copy(_values, shift, _values, 0, _lz77WindowSize + _count);
            Array.Copy(_chains, shift, _chains, 0, _lz77WindowSize + _count);
            _offset -= shift;
            _shiftOffset += shift;

            // Rebase the stored positions before _shiftOffset could overflow.
            if (_shiftOffset > (1 << 30))
            {
                for (int i = 0; i < _hashes.Length; i++)
                    _hashes[i] = Math.Max(_hashes[i] - _shiftOffset, -1);
                for (int i = 0; i < _offset + _count; i++)
                    _chains[i] = Math.Max(_chains[i] - _shiftOffset, -1);
                _shiftOffset = 0;
            }
        }

        /// <summary>
        /// Inserts the current position into its hash chain, then walks at most chainLength earlier
        /// positions with the same hash, within the window, for a match longer than matchLength.
        /// The search stops early at _goodLength. On success matchOffset is the distance back.
        /// </summary>
        private bool IsLongerMatch(int chainLength, ref int matchOffset, ref int matchLength)
        {
            int position = _offset;
            _hash = ((_hash << _hashShift) ^ _values[position + 2]) & _hashMask;
            int candidate = _hashes[_hash] - _shiftOffset;
            _chains[position] = _hashes[_hash];
            _hashes[_hash] = position + _shiftOffset;

            int limit = Math.Min(_count, _maxMatchLength);
            int best = matchLength;
            bool found = false;
            int lowest = position - _lz77WindowSize;

            while (chainLength-- > 0 && candidate >= 0 && candidate >= lowest && candidate < position && best < limit)
            {
                if (_values[candidate + best] == _values[position + best] && _values[candidate] == _values[position])
                {
                    int length = 1;
                    while (length < limit && _values[candidate + length] == _values[position + length])
                        length++;
                    if (length > best)
                    {
                        best = length;
                        matchOffset = position - candidate;
                        found = true;
                        if (length >= _goodLength)
                            break;
                    }
                }

                int next = _chains[candidate] - _shiftOffset;
                if (next >= candidate)
                    break;
                candidate = next;
            }

            if (found)
                matchLength = best;
            return found;
        }
    }
}
