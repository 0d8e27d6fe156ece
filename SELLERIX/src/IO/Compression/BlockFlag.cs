/*
 * Flags passed with compressor input; FinalBlock (0x03) also carries the FlushBlock bit.
 */
using System;

namespace SELLERIX.IO.Compression {

    [Flags]
    internal enum BlockFlag {
        None = 0x00,
        FlushBlock = 0x01,
        FinalBlock = FlushBlock | 0x02
    }
}
