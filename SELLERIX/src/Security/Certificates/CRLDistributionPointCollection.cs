using System;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// Represents a collection of instances 
	/// of <see cref="CrlDistributionPoint"/>.
	/// </summary>
	/// <remarks>
	/// This class is used to manage instances of <see cref="CrlDistributionPoint"/>.
	/// </remarks>
	internal class CrlDistributionPointCollection 
		: CryptographicCollection, 
		  IAsn1Node
	{
		/// <summary>
		/// Initializes a new empty instance of the 
		/// <see cref="CrlDistributionPointCollection"/> class.
		/// </summary>
		public CrlDistributionPointCollection()
			: base(Asn1Type.Sequence)
		{
		}

		IAsn1Node IAsn1Node.CreateNode(
			Asn1Type type, bool constructed, int position)
		{
			// Each element met while decoding becomes a new distribution point, added to the
			// collection before its contents are decoded.
			IAsn1Node node = new CrlDistributionPoint();
			base.Add(node);
			return node;
		}

		/// <summary>
		/// Adds an instance of the <see cref="CrlDistributionPoint"/> to the collection.
		/// </summary>
		/// <param name="distributionPoint">
		/// A <see cref="CrlDistributionPoint"/> to add to the collection.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// distributionPoint is a null reference
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The collection is read-only or has fixed size.
		/// </exception>
		public void Add(CrlDistributionPoint distributionPoint)
		{
			if (distributionPoint == null)
				throw new ArgumentNullException("distributionPoint");

			base.Add(distributionPoint);
		}

		/// <summary>
		/// Removes the specified instance of the <see cref="CrlDistributionPoint"/> from 
		/// the collection.
		/// </summary>
		/// <param name="distributionPoint">
		/// The <see cref="CrlDistributionPoint"/> to remove from the collection.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// distributionPoint is a null reference
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The collection is read-only or has fixed size.
		/// </exception>
		public void Remove(CrlDistributionPoint distributionPoint)
		{
			if (distributionPoint == null)
				throw new ArgumentNullException("distributionPoint");

			base.Remove(distributionPoint);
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
		/// Gets an instance of the <see cref="CrlDistributionPoint"/> at the
		/// specified index in the collection.
		/// </summary>
		/// <value>
		/// The instance of the <see cref="CrlDistributionPoint"/> at the specified index.
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">
		///	index is outside of the valid range of indexes for the collection.
		/// </exception>
		public CrlDistributionPoint this[int index]
		{
			get
			{
				CrlDistributionPoint distributionPoint = 
					(CrlDistributionPoint) base[index];
				return distributionPoint;
			}
		}

		void IAsn1Node.Finish()
		{
		}

		/// <summary>
		/// Copies the elements of the collection to an <see cref="System.Array"/> of 
		/// <see cref="CrlDistributionPoint"/> instances, starting at the 
		/// specified index in the collection.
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
		public void CopyTo(CrlDistributionPoint[] array, int index)
		{
			base.CopyTo(array, index);
		}
	}

	/// <summary>
	/// Represents a X.509 CRL distribution point.
	/// </summary>
	internal class CrlDistributionPoint : IAsn1Node
	{
		DistributionPointName _name;
		RawNode _reasons;
		RawNode _issuer;

		/// <summary>
		/// The url of the crl corresponding to the distribution point
		/// </summary>
		public string Url
		{
			get
			{
				// Url is null when no name was decoded or set.
				if (_name == null)
					return null;
				else
					return _name.Url;
			}
		}

		internal CrlDistributionPoint()
		{
		}

		/// <summary>
		/// Creates a CRL Distribution Point corresponding to an url.
		/// </summary>
		/// <param name="url">The Url of the distribution point.</param>
		public CrlDistributionPoint(string url)
		{
			_name = new DistributionPointName();
			_name.Url = url;
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(
			Asn1Type type, bool constructed, int position)
		{
			// Each position is paired with the same tag number passed to ExplicitNode (0x10000
			// with 0, 0x10001 with 1, 0x10002 with 2). Any other position gets null.
			switch(position)
			{
				case 0x10000: // distributionPoint
				{
					_name = new DistributionPointName();
					return new ExplicitNode(_name, 0);
				}
				case 0x10001: // reasons
				{
					_reasons = new RawNode();
					return new ExplicitNode(_reasons, 1);
				}

				case 0x10002: // issuer
				{
					_issuer = new RawNode();
					return new ExplicitNode(_issuer, 2);
				}

				default:
					return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			// Only the distribution point name is encoded. _reasons and _issuer are kept from
			// decoding but are not written back.
			output.WriteSequence(new IAsn1Node[] { new ExplicitNode(_name, 0) });
		}
	}

	/// <summary>
	/// Represents a X.509 distribution point name.
	/// </summary>
	internal class DistributionPointName : IAsn1Node
	{
		GeneralNameCollection _fullName;
		RawNode _relativeName;
		IAsn1Node _inner;

		/// <summary>
		/// The uri value of the distribution point name.
		/// </summary>
		public string Url
		{
			get
			{
				if (_fullName == null)
					return null;

				// Only the first Uri entry is returned. The result is null when there is no full
				// name or it holds no Uri.
				string[] names = _fullName.GetNames(GeneralNameKind.Uri);
				if (names.Length == 0)
					return null;

				return names[0];
			}
			set
			{
				// The two name forms are alternatives, and Save writes the full name whenever it
				// is set. Clearing the relative name keeps the object in one form.
				_relativeName = null;
				_fullName = new GeneralNameCollection();
				_fullName.Add(value, GeneralNameKind.Uri);
			}
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Tagged, type, constructed);

			// The position picks the form. The inner node is then begun as the universal type the
			// implicit tag replaced: Sequence for a full name, Set for a relative name. Any other
			// position throws.
			switch(position)
			{
				case 0x10000: // fullName
					_inner = _fullName = new GeneralNameCollection();
					type = Asn1Type.Sequence;
					break;

				case 0x10001: // relativeName
					_inner = _relativeName = new RawNode();
					type = Asn1Type.Set;
					break;

				default:
					throw new Exception();
			}

			// CreateNode, GrowNode and Finish all forward to _inner, so they rely on Begin having
			// run first.
			_inner.Begin(type, constructed, position);
		}

		IAsn1Node IAsn1Node.CreateNode(
			Asn1Type type, bool constructed, int position)
		{
			return _inner.CreateNode(type, constructed, position);
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
			_inner.GrowNode(buffer, offset, count);
		}

		void IAsn1Node.Finish()
		{
			_inner.Finish();
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			// The full name takes precedence when it is set.
			if (_fullName != null)
				output.WriteImplicit(0, _fullName);
			else
				output.WriteImplicit(1, _relativeName);
		}
	}
}
