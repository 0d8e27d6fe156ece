/*
 * Holds certificates and certificate revocation lists as an ASN.1 node. Decoding fills the two
 * collections through ImplicitNode children chosen by position. Encoding writes a SEQUENCE holding
 * implicitly tagged SETs, [0] for certificates and [1] for CRLs. Both collections are created with
 * the object and exposed directly, so callers add to them in place.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal class OriginatorInfo : IAsn1Node
    {
        private SELLERIX.Security.Certificates.CertificateCollection _certificates = new SELLERIX.Security.Certificates.CertificateCollection();
        private CertificateRevocationListCollection _crls = new CertificateRevocationListCollection();

        public SELLERIX.Security.Certificates.CertificateCollection Certificates {
            get {
                return _certificates;
            }
        }

        public CertificateRevocationListCollection CertificateRevocationLists {
            get {
                return _crls;
            }
        }

        /// <summary>
        /// True when there are no certificates and the CRL collection is null or empty; for
        /// example, zero certificates with two CRLs gives false.
        /// </summary>
        public bool IsEmpty {
            get {
                if (_certificates.Count > 0)
                    return false;

                return _crls == null || _crls.Count == 0;
            }
        }

        /// <summary>
        /// Passes the incoming type to Asn1Decoder.CheckType against a constructed SEQUENCE.
        /// </summary>
        void IAsn1Node.Begin(Asn1Type type, bool constructed, int position) {
            Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
        }

        /// <summary>
        /// Position 0x00010000 feeds the certificates under tag 0 and 0x00010001 feeds the CRLs
        /// under tag 1; any other position returns null.
        /// </summary>
        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) {
            switch (position) {
                case 0x00010000:
                    return new ImplicitNode(_certificates, 0, Asn1Type.Set);
                case 0x00010001:
                    return new ImplicitNode(_crls, 1, Asn1Type.Set);
            }
            return null;            
        }

        /// <summary>
        /// Takes no content bytes of its own; data arrives only through the child nodes.
        /// </summary>
        void IAsn1Node.GrowNode(byte[] buffer, int offset, int count) {}

        void IAsn1Node.Finish() {}

        /// <summary>
        /// Empty collections are left out, so an object holding neither writes an empty SEQUENCE.
        /// </summary>
        void IAsn1Node.Save(Asn1Encoder output) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            if (_certificates != null && _certificates.Count > 0)
                list.Add(new ImplicitNode(_certificates, 0, Asn1Type.Set));

            if (_crls != null && _crls.Count > 0)
                list.Add(new ImplicitNode(_crls, 1, Asn1Type.Set));

            output.WriteConstructed(Asn1Type.Sequence, list);
        }

    }
}
