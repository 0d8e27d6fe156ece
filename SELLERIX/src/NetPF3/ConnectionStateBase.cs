/*
 * Declares the abstract contract for one direction of a connection's packet processing: a Sequence
 * value, header and packet decoding, packet encoding, and the minimum block and MAC sizes. Clear
 * and StartCompression are overridable no-ops, so derived states override only what they need.
 */
using System.Security.Cryptography;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Certificates;
using SELLERIX.Helpers;
using IC = SELLERIX.IO.Compression;

namespace SELLERIX.NetPF3
{
    internal abstract class ConnectionStateBase
    {
        public virtual void Clear()
        {
            // Default implementation
        }

        public virtual void StartCompression()
        {
            // Default implementation
        }

        public abstract uint Sequence
        {
            get;
        }

        public abstract int DecodeHeader(byte[] source);

        public abstract int DecodePacket(byte[] source, out byte[] destination);

        public abstract int EncodePacket(byte[] source, int count, byte[] destination);

        public abstract int MinBlockSize
        {
            get;
        }

        public abstract int MacSize
        {
            get;
        }
    }
}
