/*
 * Models a PBE parameter, a sequence of a salt octet string and an integer iteration count. A
 * decoder fills its two child nodes through the IAsn1Node callbacks, then calls Finish. Save
 * writes the same two nodes back as a sequence.
 */
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal class PBEParameter : IAsn1Node
    {
        private bool _ok;

        private readonly OctetStringNode _salt = new OctetStringNode();
        private readonly IntegerNode _iterationCount = new IntegerNode();

        public PBEParameter()
        {
        }

        public PBEParameter(byte[] salt, int iterationCount)
        {
            _salt = new OctetStringNode(salt);
            _iterationCount = new IntegerNode(iterationCount);
        }

        public byte[] GetSalt()
        {
            // The clone keeps callers from changing the stored salt bytes.
            return (byte[])_salt.Value.Clone();
        }

        public int IterationCount
        {
            get { return _iterationCount.ToInt32(); }
        }

        void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
        {
            Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
        }

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
        {
            // The element index picks the child node: 0 is the salt, 1 the iteration count, and
            // any other index gets null.
            switch (position)
            {
                case 0: return _salt;
                case 1:
                    // Records that a second element was reached, which Finish checks.
                    _ok = true;
                    return _iterationCount;
            }

            return null;
        }

        void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
        {
        }

        void IAsn1Node.Finish()
        {
            // Fails when the sequence ended before its iteration count element, for example when
            // it held only a salt.
            if (!_ok) throw new CryptographicException("Invalid PBEParameter.");
        }

        void IAsn1Node.Save(Asn1Encoder output)
        {
            output.WriteSequence(_salt, _iterationCount);
        }
    }
}
