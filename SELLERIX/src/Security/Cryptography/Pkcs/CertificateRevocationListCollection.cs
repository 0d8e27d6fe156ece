/*
 * Collects certificate revocation lists as an ASN.1 SET. While parsing, each CreateNode call
 * appends a new CertificateRevocationList for the decoder to fill, and Finish marks every list
 * read-only.
 */
namespace SELLERIX.Security.Cryptography.Pkcs {
    internal class CertificateRevocationListCollection : CryptographicCollection, IAsn1Node {
		internal CertificateRevocationListCollection()
			: base(Asn1Type.Set) {
        }

		/// <summary>
		/// Type, constructed flag and position are ignored, so every child node becomes a
		/// CertificateRevocationList.
		/// </summary>
		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) {
			IAsn1Node node = new CertificateRevocationList();
			Add(node);
			return node;
		}

		public new CertificateRevocationList this[int index] {
			get {
				return (CertificateRevocationList)base[index];
			}
		}

		/// <summary>
		/// Builds a new collection holding the same lists in the same order.
		/// </summary>
		internal CertificateRevocationListCollection Clone() {
			CertificateRevocationListCollection copy = new CertificateRevocationListCollection();
			for (int i = 0; i < Count; i++) {
				CertificateRevocationList crl = (this[i]);
				copy.Add(crl);
			}

			return copy;
		}

    	void IAsn1Node.Finish() {
			for (int i = 0; i < Count; ++i) {
				CertificateRevocationList crl = (this[i]);
				crl.SetReadOnly();
			}
    	}
    }
}
