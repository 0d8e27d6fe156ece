/*
 * Extends MemoryStream into a byte queue: callers append with the inherited Write, peek by index
 * or copy a range with GetBytes, then drop consumed bytes from the front with RemoveFirst. All of
 * these work directly on the backing array returned by GetBuffer.
 */
using System;
using System.IO;

namespace SELLERIX.IO
{
    internal class EnhancedMemoryStream2 : MemoryStream
    {
        public EnhancedMemoryStream2()
        {
        }

        public EnhancedMemoryStream2(Int32 capacity)
            : base(capacity)
        {
        }

        public byte this[Int32 n]
        {
            get
            {
                return GetBuffer()[n];
            }
        }

        public void RemoveFirst(Int32 n)
        {
            if (n < 0)
            {
                throw new ArgumentException();
            }

            if (n > Length)
            {
                throw new ArgumentException();
            }

            // Bytes left after dropping n: for Length 10 and n 4 this is 6, so bytes 4..9 move to
            // 0..5 and Length becomes 6.
            Int32 a = (Int32)Length - n;

            if (a == 0)
            {
                SetLength(0);
            }
            else
            {
                Byte[] b = GetBuffer();
                Array.Copy(b, n, b, 0, a);
                SetLength(a);
            }
        }

        public Byte[] GetBytes(Int32 offset, Int32 count)
        {
            if (offset + count > Length)
                throw new ArgumentException();

            // On utilise la variante GetBuffer (ce qui évite les exceptions si le mode d'accès diffère de celui souhaité)
            Byte[] buffer = GetBuffer();
            Byte[] result = new Byte[count];
            Array.Copy(buffer, offset, result, 0, count);
            return result;
        }

        public void Clear()
        {
            SetLength(0);
        }
    }
}
