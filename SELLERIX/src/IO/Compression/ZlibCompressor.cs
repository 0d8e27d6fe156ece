namespace SELLERIX.IO.Compression
{
    /// <summary>
    /// zlib stream (RFC 1950): the 2-byte header, the deflate data, and the Adler-32 of the
    /// uncompressed data after the final block.
    /// </summary>
    internal class ZlibCompressor : DeflateCompressor
    {
        private uint _adler = 1;

        public ZlibCompressor(int compressionLevel)
            : base(compressionLevel)
        {
            // CMF: deflate with a 32K window; FLG: the level class in the top two bits, and a check
            // value that makes CMF * 256 + FLG a multiple of 31.
            int cmf = 0x78;
            int flg = (compressionLevel < 2 ? 0 : compressionLevel < 6 ? 1 : compressionLevel == 6 ? 2 : 3) << 6;
            flg |= (31 - (cmf * 256 + flg) % 31) % 31;
            WriteByte((byte)cmf);
            WriteByte((byte)flg);
        }

        protected override void OnInput(byte[] input, int offset, int count)
        {
            _adler = Adler32.Update(_adler, input, offset, count);
        }

        protected override void OnFinalBlock()
        {
            WriteByte((byte)(_adler >> 24));
            WriteByte((byte)(_adler >> 16));
            WriteByte((byte)(_adler >> 8));
            WriteByte((byte)_adler);
        }
    }
}
