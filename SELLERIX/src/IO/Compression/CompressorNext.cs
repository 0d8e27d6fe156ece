/*
 * Names the next stage of block handling; the explicit values leave 2 and 7 through 14 unnamed.
 */
namespace SELLERIX.IO.Compression {
    internal enum CompressorNext {
        BlockHeaderBit,
        BlockCompressType,
        NoCompressLen                   = 3,
        NoCompressNlen,
        DynamicTree,
        Data                            = 6,
        Analyze                         = 15,
    }
}
