/*
 * A typed collection of SmimeCapability items that sits on an ASN.1 sequence and can be looked up
 * by position or by OID string. When asked to create a child node, it appends a new
 * SmimeCapability and returns it to be filled in.
 */
using System;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	public class SmimeCapabilityCollection : CryptographicCollection, IAsn1Node
    {
        internal SmimeCapabilityCollection()
            : base(Asn1Type.Sequence)
        {
        }

        /// <summary>
        /// The type, constructed and position arguments are ignored. Every child becomes a
        /// SmimeCapability and is added to the collection before it is returned.
        /// </summary>
        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
        {
            IAsn1Node node = new SmimeCapability();
            base.Add(node);
            return node;
        }

        public new SmimeCapability this[int index]
        {
            get
            {
                return (SmimeCapability)base[index];
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                base[index] = value;
            }
        }

        public SmimeCapability this[String oid]
        {
            get
            {
                if (oid == null)
                    throw new ArgumentNullException("oid");

                // A linear scan that returns the first capability whose OID value matches the
                // string exactly, with case-sensitive ordinal comparison. It returns null when
                // none matches.
                foreach (SmimeCapability cap in this)
                {
                    if (cap.Oid.Value == oid)
                        return cap;
                }

                return null;
            }
        }

        public void Add(SmimeCapability capability)
        {
            if (capability == null)
                throw new ArgumentNullException("capability");

            base.Add(capability);
        }

        public void Remove(SmimeCapability capability)
        {
            if (capability == null)
                throw new ArgumentNullException("capability");

            base.Remove(capability);
        }

        /// <summary>
        /// Hides the base CopyTo so it takes a typed array. Copying starts at index in the
        /// destination.
        /// </summary>
        public new void CopyTo(SmimeCapability[] array, int index)
        {
            base.CopyTo(array, index);
        }
    }
}
