/*
 * Wraps another stream as a one-way zlib stream. The constructor taking a level makes it
 * write-only with a compressor, and the other constructor makes it read-only with a decompressor.
 * Writes feed caller data into the compressor and pass all pending output on to the inner stream.
 * Reads pull raw chunks from the inner stream and let the decompressor fill the caller's array.
 * Disposal emits the final block before closing the inner stream, and seeking, length and position
 * all throw.
 */
using SELLERIX.IO.Compression;
using System;
using System.IO;

namespace SELLERIX.Compression 
{
    public sealed class ZlibStream : Stream
    {
        private readonly Stream _inner;
        /// <summary>
        /// 0xC000 is 49152 bytes; it stages raw input when reading and compressed output when
        /// writing.
        /// </summary>
        private readonly byte[] _buffer;
        private readonly ICompressor _processor;
        private readonly bool _compress;
        /// <summary>
        /// Makes sure disposal emits the final block only once.
        /// </summary>
        private bool _closed;

        public ZlibStream(Stream inner, int compressionLevel) {
            _compress = true;
            _buffer = new byte[0xC000];
            _inner = inner;
            _processor = new ZlibCompressor(compressionLevel);
        }

        public ZlibStream(Stream inner) {
            _compress = false;
            _buffer = new byte[0xC000];
            _inner = inner;
            _processor = new ZlibDecompressor();
        }

        public override bool CanRead {
            get {
                return !_compress;
            }
        }

        public override bool CanSeek {
            get {
                return false;
            }
        }

        public override bool CanWrite {
            get {
                return _compress;
            }
        }

        public override long Length {
            get {
                throw new NotSupportedException();
            }
        }

        public override long Position {
            get {
                throw new NotSupportedException();
            }
            set {
                throw new NotSupportedException();
            }
        }

        public override long Seek(long offset, SeekOrigin origin) {
            throw new NotSupportedException();
        }

        public override void SetLength(long value) {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count) {
            if (_compress)
                throw new NotSupportedException();

            if (count == 0)
                return 0;

            // Steps on the decompressor state until output is produced or input runs out; a pass
            // that yields no output goes round again.
            while (true) {
                int length;
                switch (_processor.State) {
                    // Once the decompressor has finished, Read returns 0 as end of stream, and any
                    // inner bytes read here are discarded.
                    case CompressorState.Finish :
                        length = _inner.Read(_buffer, 0, _buffer.Length);
                        if (length > 0)
                            length = _inner.Read(_buffer, 0, _buffer.Length);
                        return 0;
                    case CompressorState.NewInput :
                        length = _inner.Read(_buffer, 0, _buffer.Length);
                        // If the inner stream ends before the decompressor finishes, Read also
                        // returns 0 as end of stream.
                        if (length == 0) {
                            return 0;
                        }
                        _processor.SetInput(_buffer, 0, length, BlockFlag.None);
                        break;
                    case CompressorState.MoreOutput :
                        length = _processor.Process(buffer, offset, count);
                        if (length > 0)
                            return length;
                        break;
                }
            }
        }

        public override void Write(byte[] buffer, int offset, int count) {
            if (!_compress)
                throw new NotSupportedException();

            // Every write is followed at once by a drain of the available output to the inner
            // stream.
            _processor.SetInput(buffer, offset, count, BlockFlag.None);
            Process();
        }

        public override void Flush() {
            if (_compress) {
                // Empty input marked FlushBlock asks the compressor to emit what it holds, and
                // Process then writes it out.
                _processor.SetInput(_buffer, 0, 0, BlockFlag.FlushBlock);
                Process();
            }
        }

        private void Process() {
            // Repeats until the compressor leaves MoreOutput, and zero-length chunks are not
            // written.
            while (_processor.State == CompressorState.MoreOutput) {
                int length = _processor.Process(_buffer, 0, _buffer.Length);
                if (length > 0)
                    _inner.Write(_buffer, 0, length);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Decompressing streams skip this step. The inner stream is closed in either mode,
                // after the final block, so trailing compressed data reaches it.
                if (!_closed && _compress) {
                    _closed = true;
                    _processor.SetInput(_buffer, 0, 0, BlockFlag.FinalBlock);
                    Process();
                }
                _inner.Close();
            }
            base.Dispose(disposing);
        }

    }
}
