/*
 * Selects a direction with two values, Compress (0) and Decompress (1).
 */
namespace SELLERIX.IO.Compression {
    internal enum CompressionType {
        Compress,
        Decompress
    }
}
