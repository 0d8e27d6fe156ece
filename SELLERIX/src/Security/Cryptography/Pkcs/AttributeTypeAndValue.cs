/*
 * Models one ASN.1 SEQUENCE of an OID and a value, filled in by the decoder through the IAsn1Node
 * callbacks and written back by Save. The value is never interpreted: it stays as raw encoded
 * bytes, whether it was decoded or built from a node.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal class AttributeTypeAndValue : IAsn1Node
    {
        private readonly OidNode _type;
        private readonly RawNode _value;

        public AttributeTypeAndValue()
        {
            _type = new OidNode();
            _value = new RawNode();
        }

        public AttributeTypeAndValue(ObjectIdentifier oid, IAsn1Node value)
        {
            _type = new OidNode(oid);
            _value = new RawNode(Asn1Encoder.Encode(value));
        }

        public ObjectIdentifier Type
        {
            get
            {
                return _type.Oid;
            }
        }

        public byte[] Value
        {
            get
            {
                return _value.Value;
            }
        }

        #region IAsn1Node members

        void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
        {
            // Rejects anything but a constructed SEQUENCE.
            Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
        }

        /// <summary>
        /// Children are matched by position: the first becomes the OID, the second the raw value,
        /// and any further child gets null.
        /// </summary>
        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
        {
            switch (position)
            {
                case 0: return _type;
                case 1: return _value;
                default: return null;
            }
        }

        void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
        {
        }

        void IAsn1Node.Finish()
        {
        }

        void IAsn1Node.Save(Asn1Encoder output)
        {
            output.WriteSequence(new IAsn1Node[] { _type, _value });
        }
        #endregion // IAsn1Node members
    }
}
