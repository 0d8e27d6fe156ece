/*
 * Keeps a circular history of recent bytes for LZ77-style decoding, in a power-of-two buffer whose
 * next write index is _end. Literal bytes enter through Write. Back-references are replayed by
 * CopyFrom, which also copies the match into an output array, or by CopyFromFast, which writes to
 * the window only. CopyTo reads back the newest bytes. Every copy appends to the window, so later
 * distances are counted backward from the new _end.
 */
using System;

namespace SELLERIX.IO.Compression
{
    internal class LZ77Window
    {
        public readonly int _maximumCapacity;
        public readonly byte[] _buffer;
        /// <summary>
        /// Next write index, from 0 up to and including _maximumCapacity; a full value is wrapped
        /// to 0 by the next write.
        /// </summary>
        public int _end;

        public LZ77Window(int maximumCapacityBits)
        {
            // Capacity is 2^bits, e.g. 15 bits gives 32768 bytes.
            _maximumCapacity = 1 << maximumCapacityBits;
            _buffer = new byte[_maximumCapacity];
        }

        public void Write(byte value)
        {
            if (_end == _maximumCapacity) _end = 0;
            _buffer[_end++] = value;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            // A block at least as large as the window replaces it: only its last _maximumCapacity
            // bytes are kept, oldest first, so _end 0 points at the oldest byte.
            if (count >= _maximumCapacity)
            {
                _end = 0;
                Array.Copy(buffer, offset + count - _maximumCapacity, _buffer, 0, _maximumCapacity);
            }
            else WriteInner(buffer, offset, count);
        }

        /// <summary>
        /// Appends fewer bytes than the capacity at _end, splitting at the buffer end, and returns
        /// true on a wrap; e.g. capacity 8, _end 6, count 4 fills 6..7 and 0..1, leaving _end 2.
        /// </summary>
        private bool WriteInner(byte[] buffer, int offset, int count)
        {
            int writable = _maximumCapacity - _end;
            if (count <= writable)
            {
                Array.Copy(buffer, offset, _buffer, _end, count);
                _end += count;
                return false;
            }
            Array.Copy(buffer, offset, _buffer, _end, writable);
            _end = count - writable;
            Array.Copy(buffer, offset + writable, _buffer, 0, _end);
            return true;
        }

        public void CopyFrom(int distance, int count, byte[] buffer, int offset)
        {
            // Turns the backward distance into a source index, e.g. _end 2, distance 5, capacity 8
            // gives index 5.
            distance = _end - distance;
            if (distance < 0) distance += _maximumCapacity;
            while (count > 0)
            {
                int readable;
                // Source lies at or after _end, in the older part of the ring, so reading runs to
                // the buffer end and then continues at index 0.
                if (distance >= _end)
                {
                    readable = _maximumCapacity - distance;
                    if (count <= readable)
                    {
                        Array.Copy(_buffer, distance, buffer, offset, count);
                        // The appended bytes fit without wrapping because the source is at or past
                        // _end.
                        Array.Copy(buffer, offset, _buffer, _end, count);
                        _end += count;
                        return;
                    }
                    Array.Copy(_buffer, distance, buffer, offset, readable);
                    Array.Copy(buffer, offset, _buffer, _end, readable);
                    _end += readable;
                    offset += readable;
                    count -= readable;
                    if (count <= _end)
                    {
                        Array.Copy(_buffer, 0, buffer, offset, count);
                        WriteInner(buffer, offset, count);
                        return;
                    }
                    distance = 0;
                    Array.Copy(_buffer, 0, buffer, offset, _end);
                    offset += _end;
                    count -= _end;
                    WriteInner(_buffer, 0, _end);
                }
                else
                {
                    // Source is before _end; when count exceeds readable, the match overlaps the
                    // bytes it produces.
                    readable = _end - distance;
                    if (count <= readable)
                    {
                        Array.Copy(_buffer, distance, buffer, offset, count);
                        WriteInner(buffer, offset, count);
                        return;
                    }
                    Array.Copy(_buffer, distance, buffer, offset, readable);
                    // Without a wrap, the same source is reread with a doubled span, since the
                    // repeat has period readable; after a wrap, the source moves to where this
                    // copy began.
                    if (WriteInner(buffer, offset, readable)) distance += readable;
                    offset += readable;
                    count -= readable;
                }
            }
        }

        /// <summary>
        /// Never wraps _end, so _end + count must fit in the buffer; readable is the source index
        /// and is negative when the source starts in the tail of the ring.
        /// </summary>
        public void CopyFromFast(int distance, int count)
        {
            int readable = _end - distance;
            // Short cases start byte by byte; with distance 1, the second byte reads the one just
            // written.
            if (distance < 3 || count < 3)
            {
                if (count == 1)
                {
                    if (readable >= 0) _buffer[_end++] = _buffer[readable];
                    else _buffer[_end++] = _buffer[readable + _maximumCapacity];
                    return;
                }
                if (readable >= 0)
                {
                    _buffer[_end++] = _buffer[readable];
                    _buffer[_end++] = _buffer[readable + 1];
                }
                else
                {
                    _buffer[_end++] = _buffer[readable + _maximumCapacity];
                    if (readable == -1) _buffer[_end++] = _buffer[0];
                    else _buffer[_end++] = _buffer[readable + 1 + _maximumCapacity];
                }
                if (count == 2) return;
                // distance now tracks the gap from readable to _end, which grew by two.
                distance += 2;
                count -= 2;
            }
            while (true)
            {
                if (readable >= 0)
                {
                    if (count <= distance)
                    {
                        Array.Copy(_buffer, readable, _buffer, _end, count);
                        _end += count;
                        break;
                    }
                    Array.Copy(_buffer, readable, _buffer, _end, distance);
                    _end += distance;
                    count -= distance;
                    // The span doubles each pass, e.g. distance 1, count 7: two single bytes make
                    // the gap 3, then a 3-byte copy leaves 2 bytes under gap 6.
                    distance <<= 1;
                    continue;
                }
                if (readable + count <= 0)
                {
                    Array.Copy(_buffer, readable + _maximumCapacity, _buffer, _end, count);
                    _end += count;
                    return;
                }
                // Copies the tail part, then continues from index 0, where the gap to _end again
                // equals distance.
                Array.Copy(_buffer, readable + _maximumCapacity, _buffer, _end, -readable);
                _end -= readable;
                count += readable;
                readable = 0;
            }
        }

        /// <summary>
        /// Copies the last count bytes before _end, oldest first; count cannot exceed the capacity.
        /// </summary>
        public void CopyTo(byte[] buffer, int offset, int count)
        {
            if (count == 0) return;
            int readable = _end - count;
            if (readable >= 0)
            {
                Array.Copy(_buffer, readable, buffer, offset, count);
                return;
            }
            // The range wraps: its older part sits at the end of the ring, followed by indices 0
            // to _end.
            Array.Copy(_buffer, _maximumCapacity + readable, buffer, offset, -readable);
            Array.Copy(_buffer, 0, buffer, offset - readable, _end);
        }
    }
}
