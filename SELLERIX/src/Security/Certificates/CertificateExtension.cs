/*
 * Represents one certificate extension as an ASN.1 SEQUENCE of an object identifier, an optional
 * BOOLEAN critical flag and an OCTET STRING value. Decoding builds the child nodes by position
 * through CreateNode, and Save writes them back, leaving out the flag when it is absent.
 */
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
    internal class CertificateExtension: IAsn1Node
    {
        private OidNode _oid;
        private BooleanNode _critical;
        private OctetStringNode _value;
        private byte[] _valueClone;

        public CertificateExtension(string oid, bool critical, byte[] data): this(new ObjectIdentifier(oid), critical, data) {}

        internal CertificateExtension(ObjectIdentifier oid, bool critical, byte[] data)
        {
            _oid = new OidNode(oid);
            // A false flag leaves _critical null, so Critical still reads false and Save writes
            // only the identifier and the value.
            if (critical) _critical = new BooleanNode(critical);
            _value = new OctetStringNode(data);
        }

        internal CertificateExtension() {}

        public string Oid {get {return _oid.Oid.Value;}}

        public bool Critical {get {if (_critical == null) return false; else return _critical.ToBoolean();}}

        /// <summary>
        /// The copy is made once and cached, so later reads return that same array, and changes to
        /// it do not reach _value.
        /// </summary>
        public byte[] Value {get {if (_valueClone == null) _valueClone = (byte[]) _value.Value.Clone(); return _valueClone;}}

        void IAsn1Node.Begin(Asn1Type type, bool constructed, int position) 
        {
            Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
        }

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) 
        {
            switch (position)
            {
                case 0: _oid = new OidNode(); return _oid;
                // The second element is the flag only when it is a BOOLEAN; otherwise the flag was
                // omitted and this element is the value.
                case 1: 
                    if (type == Asn1Type.Boolean) 
                    {
                        _critical = new BooleanNode(); 
                        return _critical;
                    } 
                    _value = new OctetStringNode(); 
                    return _value;
                case 2: 
                    // A third element is taken as the value only when position 1 held the flag.
                    if (_value != null) return null; 
                    _value = new OctetStringNode(); 
                    return _value;
                default: return null;
            }
        }

        void IAsn1Node.GrowNode(byte[] buffer, int offset, int count) {}

        void IAsn1Node.Finish() {}

        void IAsn1Node.Save(Asn1Encoder output)
        {
            if (_critical != null) output.WriteSequence(_oid, _critical, _value);
            else output.WriteSequence(_oid, _value);
        }
    }
}
