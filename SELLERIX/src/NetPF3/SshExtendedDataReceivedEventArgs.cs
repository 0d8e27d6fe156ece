/*
 * Event data for a slice of extended channel data: a type code plus an offset and length into a
 * shared buffer, which handlers read out with GetData.
 */
namespace SELLERIX.NetPF3
{
    using System;
    using System.ComponentModel;

    [Serializable]
    internal class SshExtendedDataReceivedEventArgs : AsyncEventArgs
    {
        private readonly byte[] _buffer;
        private readonly int _offset;
        private readonly int _count;
        private readonly int _code;

        /// <summary>
        /// Each call copies count bytes starting at offset into a new array, so changing the result
        /// leaves the buffer unchanged.
        /// </summary>
        public byte[] GetData()
        {
            byte[] data = new byte[_count];
            Array.Copy(_buffer, _offset, data, 0, _count);
            return data;
        }

        public int TypeCode
        {
            get { return _code; }
        }

        /// <summary>
        /// The buffer is kept by reference, not copied, so later writes to it by the caller show up
        /// in GetData.
        /// </summary>
        internal SshExtendedDataReceivedEventArgs(AsyncOperation asyncOp, int code, byte[] buffer, int offset, int count)
            : base(asyncOp)
        {
            _code = code;
            _buffer = buffer;
            _offset = offset;
            _count = count;
        }
    }
}
