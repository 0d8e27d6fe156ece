using System.IO;

namespace SELLERIX.IO.Compression
{
    /// <summary>
    /// zlib stream (RFC 1950): checks the 2-byte header, inflates the deflate data, and compares
    /// the Adler-32 trailer with that of the output.
    /// </summary>
    internal class ZlibDecompressor : DeflateDecompressor
    {
        private uint _adler = 1;

        public ZlibDecompressor()
            : base(true)
        {
        }

        protected override bool ReadHeader()
        {
            int cmf, flg;
            if (!TryBits(8, out cmf) || !TryBits(8, out flg))
                return false;
            if ((cmf & 0x0F) != 8 || (cmf >> 4) > 7 || (cmf * 256 + flg) % 31 != 0)
                throw new InvalidDataException("Invalid zlib header.");
            if ((flg & 0x20) != 0)
                throw new InvalidDataException("zlib preset dictionaries are not supported.");
            return true;
        }

        protected override void OnOutput(byte[] output, int offset, int count)
        {
            _adler = Adler32.Update(_adler, output, offset, count);
        }

        protected override bool ReadTrailer()
        {
            uint adler = 0;
            for (int i = 0; i < 4; i++)
            {
                int b;
                if (!TryBits(8, out b))
                    return false;
                adler = adler << 8 | (uint)b;
            }
            if (adler != _adler)
                throw new InvalidDataException("zlib checksum mismatch.");
            return true;
        }
    }
}
