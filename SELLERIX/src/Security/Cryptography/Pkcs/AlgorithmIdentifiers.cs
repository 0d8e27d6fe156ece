/*
 * Keeps an ordered collection of AlgorithmIdentifier entries encoded as an ASN.1 SET; while
 * decoding, each child the decoder requests is created empty, appended, then filled in.
 */
namespace SELLERIX.Security.Cryptography.Pkcs {
    internal class AlgorithmIdentifiers : CryptographicCollection, IAsn1Node {
        public AlgorithmIdentifiers()
            : base(Asn1Type.Set) {
        }

        /// <summary>
        /// The type and position are ignored, so any child tag becomes an AlgorithmIdentifier.
        /// </summary>
        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) {
            IAsn1Node node = new AlgorithmIdentifier();
            base.Add(node);
            return node;
        }

        public AlgorithmIdentifier this[int index] {
            get {
                return (AlgorithmIdentifier)base[index];
            }
        }

        public void Add(AlgorithmIdentifier value) {
            base.Add(value);
        }

        public void RemoveAt(int index) {
            RemoveAtInternal(index);
        }
    }
}
