using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// SET OF Attribute.
	/// </summary>
	internal class CryptographicAttributeCollection : CryptographicCollection, IAsn1Node
	{
		public CryptographicAttributeCollection()
			: base(Asn1Type.Set)
		{
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			IAsn1Node node = new CryptographicAttributeNode();
			Add(node);
			return node;
		}
	}

	/// <summary>
	/// Attribute ::= SEQUENCE { type OBJECT IDENTIFIER, values SET OF AttributeValue }; the
	/// values are kept encoded.
	/// </summary>
	internal class CryptographicAttributeNode : IAsn1Node
	{
		private OidNode _oid;
		private readonly CryptographicAttributeValueCollection _values = new CryptographicAttributeValueCollection();

		public ObjectIdentifier Oid
		{
			get { return _oid.Oid; }
		}

		public CryptographicAttributeValueCollection Values
		{
			get { return _values; }
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			switch (position)
			{
				case 0: return _oid = new OidNode();
				case 1: return _values;
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_oid == null)
				throw new CryptographicException("Invalid attribute.");
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteSequence(_oid, _values);
		}
	}

	/// <summary>
	/// The encoded values of an attribute.
	/// </summary>
	internal class CryptographicAttributeValueCollection : CryptographicCollection, IAsn1Node
	{
		public CryptographicAttributeValueCollection()
			: base(Asn1Type.Set)
		{
		}

		public new byte[] this[int index]
		{
			get { return ((RawNode)base[index]).Value; }
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			RawNode node = new RawNode();
			Add(node);
			return node;
		}
	}
}
