using System;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Cryptography.Pkcs;


namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// Represents a collection of instances of <see cref="Certificate"/>.
	/// </summary>
	/// <remarks>
	/// This class is used to manage instances of <see cref="Certificate"/>.
	/// </remarks>
	internal class CertificateCollection 
		: CryptographicCollection, 
		  IAsn1Node
	{
		/// <summary>
		/// Initializes a new empty instance of the <see cref="CertificateCollection"/>
		/// class.
		/// </summary>
		public CertificateCollection()
            : base(Asn1Type.Set)
		{
		}

		IAsn1Node IAsn1Node.CreateNode(
			Asn1Type type, bool constructed, int position)
		{
			// Each decoded element becomes a new Certificate, added before its contents are
			// decoded.
			IAsn1Node node = new Certificate();
            base.Add(node);
            return node;
		}

		/// <summary>
		/// Adds an instance of the <see cref="Certificate"/> to the collection.
		/// </summary>
		/// <param name="certificate">
		/// A <see cref="Certificate"/> to add to the collection.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// certificate is a null reference
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The collection is read-only or has fixed size.
		/// </exception>
		public void Add(Certificate certificate)
		{
            if (certificate == null)
                throw new ArgumentNullException("certificate");

			base.Add(certificate);
		}

		/// <summary>
		/// Removes the specified instance of the <see cref="Certificate"/> from the collection.
		/// </summary>
		/// <param name="certificate">
		/// The <see cref="Certificate"/> to remove from the collection.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// certificate is a null reference
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The collection is read-only or has fixed size.
		/// </exception>
		public void Remove(Certificate certificate)
		{
            if (certificate == null)
                throw new ArgumentNullException("certificate");

			base.Remove(certificate);
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		/// <exception cref="NotSupportedException">
		/// The collection is read-only or has fixed size.
		/// </exception>
		public void Clear()
		{
			ClearInternal();
		}

		/// <summary>
		/// Gets an instance of the <see cref="Certificate"/> at the specified
		/// index in the collection.
		/// </summary>
		/// <remarks>
		/// This is the default index.
		/// </remarks>
		/// <value>
		/// The instance of the <see cref="Certificate"/> at the specified index.
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">
		///	index is outside of the valid range of indexes for the collection.
		/// </exception>
		public Certificate this[int index]
		{
			get
			{
                // The cast holds because every path in this class that adds an element adds a
                // Certificate.
                Certificate certificate = (Certificate)base[index];
				return certificate;
			}
		}

        /// <summary>
        /// A null argument throws here rather than returning false.
        /// </summary>
        internal bool Contains(Certificate certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");

            // Membership is decided by comparing raw certificate data with IntegerNode.Compare,
            // not by reference. An instance found equal this way counts as contained. The
            // argument's data is read once, before the linear scan.
            byte[] certData = certificate.GetRawCertData();

            for (int i = 0; i < this.Count; i++)
            {
                if (IntegerNode.Compare(certData, this[i].GetRawCertData()))
                    return true;
            }

            return false;
        }

		/// <summary>
		/// Copies the elements of the collection to an <see cref="System.Array"/> of 
		/// <see cref="Certificate"/> instances, starting at the specified index in the 
		/// collection.
		/// </summary>
		/// <param name="array">
		/// The one-dimensional <see cref="System.Array"/> that is the destination of 
		/// the elements copied from the collection. The <see cref="System.Array"/> must 
		/// have zero-based indexing.
		/// </param>
		/// <param name="index">
		/// The position in the collection at which the copying begins.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// array is a null reference.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		///	index is outside of the valid range of indexes for the collection.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// The number of elements in the collection is greater than the available 
		/// space between index and the end of array.
		/// </exception>
		public void CopyTo(Certificate[] array, int index)
		{
			base.CopyTo(array, index);
		}
	}
}
