/*
 * Incremental compressor contract: input goes in through SetInput, and output is pulled with
 * Process while State reports MoreOutput.
 */
namespace SELLERIX.IO.Compression {

    internal interface ICompressor {
        CompressorState State { get; }
        void SetInput(byte[] input, int offset, int count, BlockFlag flag);
        int Process(byte[] output, int offset, int count);
        int Finish();
    }
}
