/*
 * Decodes one relative distinguished name as an ASN.1 SET: each child element, regardless of type
 * or position, becomes a new AttributeTypeAndValue added to the collection, which the indexer
 * returns typed.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
    internal class RelativeDistinguishedName : CryptographicCollection, IAsn1Node
    {
        internal RelativeDistinguishedName()
            : base(Asn1Type.Set)
        {
        }

        #region IAsn1Node members

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
        {
            IAsn1Node child = new AttributeTypeAndValue();
            Add(child);
            return child;
        }

        #endregion // IAsn1Node members

        public new AttributeTypeAndValue this[int index]
        {
            get
            {
                return (AttributeTypeAndValue)base[index];
            }
        }
    }
}
