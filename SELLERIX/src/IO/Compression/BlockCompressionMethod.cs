/*
 * Block encoding methods numbered 0 to 2: stored, static Huffman and dynamic Huffman.
 */
namespace SELLERIX.IO.Compression {
    internal enum BlockCompressionMethod {
        NoCompression = 0,
        StaticHuffman,
        DynamicHuffman
    }
}
