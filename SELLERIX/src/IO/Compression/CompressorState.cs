/*
 * States reported by a compressor; Finish (3) sets both the NewInput and the MoreOutput bits.
 */
namespace SELLERIX.IO.Compression {
    internal enum CompressorState {
        NewInput = 0x0001,
        MoreOutput = 0x0002,
        Finish = NewInput | MoreOutput,
    }
}
