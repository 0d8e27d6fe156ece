/*
 * Holds a certificate's extensions as an ASN.1 SEQUENCE, either decoded from bytes or filled
 * through Add. During decoding the collection acts as the node for the outer sequence and creates
 * a new CertificateExtension for each child, which the decoder then fills.
 */
using System;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
    internal class CertificateExtensionCollection: CryptographicCollection, IAsn1Node 
    {
        internal CertificateExtensionCollection(): base(Asn1Type.Sequence) 
        {
        }

        public CertificateExtensionCollection(byte[] data): this()
        {
            Asn1Decoder.Decode(this, data);
        }

        IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) 
        {
            // Every child gets an extension whatever its type or position; the extension's own
            // Begin checks that the child is a SEQUENCE.
            IAsn1Node node = new CertificateExtension(); 
            // The empty extension is added before its fields are decoded into it.
            base.Add(node); 
            return node;
        }

        public CertificateExtension this[int index] 
        { 
            get {return (CertificateExtension) base[index];} 
            set 
            { 
                if (value == null) throw new ArgumentNullException("value"); 
                base[index] = value;
            } 
        }

        public CertificateExtension this[string oid] 
        { 
            get 
            { 
                if (oid == null) throw new ArgumentNullException("oid"); 
                // The argument is parsed into an ObjectIdentifier, and its Value is compared with
                // each extension's Oid; the first match in collection order is returned, or null
                // when none matches.
                ObjectIdentifier x = new ObjectIdentifier(oid);
                foreach (CertificateExtension extension in this) 
                {
                    if (extension.Oid == x.Value) return extension; 
                } 
                return null;
            } 
        }

        public void Add(CertificateExtension extension)
        {
            if (extension == null) throw new ArgumentNullException("extension");
            base.Add(extension);
        }

        public void Remove(CertificateExtension extension)
        {
            if (extension == null) throw new ArgumentNullException("extension");
            base.Remove(extension);
        }

        public void CopyTo(CertificateExtension[] array, int index)
        {
            base.CopyTo(array, index);
        }
    }
}
