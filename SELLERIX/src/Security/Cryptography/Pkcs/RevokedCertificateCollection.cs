using System;

namespace SELLERIX.Security.Cryptography.Pkcs {
    /// <summary>
    /// Collection of revoked certificates.
    /// </summary>
    /// <remarks>
    /// Collections is a part of CertificateRevocationList. It contains serial numbers of revoked certificates which
    /// are not expired.
    /// </remarks>
    internal class RevokedCertificateCollection : CryptographicCollection, IAsn1Node {

        /// <summary>
        /// Initializes a new instance of the <see cref="RevokedCertificateCollection"/> class.
        /// </summary>
		public RevokedCertificateCollection()
			: base(Asn1Type.Sequence) {
        }

		/// <summary>
		/// Called for each child of the encoded sequence. Every child becomes a RevokedCertificate
		/// whatever its type, and it is added before being filled, so entries keep their encoded
		/// order.
		/// </summary>
		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position) {
			IAsn1Node node = new RevokedCertificate();
			base.Add(node);
			return node;
		}

        /// <summary>
        /// Adds a revoked certificate to the collection.
        /// </summary>
        /// <param name="certificate">An instance of the <see cref="RevokedCertificate"/> class.</param>
        public void Add(RevokedCertificate certificate) {
            if (certificate == null) throw new ArgumentNullException("certificate");

            base.Add(certificate);
        }

        /// <summary>
        /// Removes a revoked certificate from the collection.
        /// </summary>
        /// <param name="certificate">An instance of the <see cref="RevokedCertificate"/> class.</param>
        public void Remove(RevokedCertificate certificate) {
            // A null argument throws rather than reaching the base collection.
            if (certificate == null) throw new ArgumentNullException("certificate");

            base.Remove(certificate);
        }

        /// <summary>
        /// Clears all items from the collection.
        /// </summary>
        public void Clear() {
            this.ClearInternal();
        }

        /// <summary>
        /// Gets revoked certificate in the collection at the specified position.
        /// </summary>
        /// <value>An instance of the <see cref="RevokedCertificate"/> class.</value>
        public RevokedCertificate this[int index] {
            get {
                // This class only ever adds RevokedCertificate instances, so the cast holds for
                // those entries.
                RevokedCertificate cert = (RevokedCertificate)base[index];

                return cert;
            }
        }

        /// <summary>
        /// Copies this collection to the specified array.
        /// </summary>
        /// <param name="array">Array to copy collection to.</param>
        /// <param name="index">Position in array to start copying.</param>
        public new void CopyTo(RevokedCertificate[] array, int index) {
            // Hides the untyped base CopyTo so callers fill a RevokedCertificate array.
            base.CopyTo(array, index);
        }
    }
}
