/*
 * Decodes an RDN sequence: every child element, whatever its type or position, becomes a new
 * RelativeDistinguishedName appended to the collection, and the indexer returns items as that
 * type.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal class RdnSequence : CryptographicCollection, IAsn1Node
    {
        internal RdnSequence()
            : base(Asn1Type.Sequence)
        {
        }

        #region IAsn1Node members

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
        {
            IAsn1Node child = new RelativeDistinguishedName();
            Add(child);
            return child;
        }
        #endregion

        public new RelativeDistinguishedName this[int index]
        {
            get
            {
                return (RelativeDistinguishedName)base[index];
            }
        }
    }
}
