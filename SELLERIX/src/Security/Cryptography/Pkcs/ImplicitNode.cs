namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// An implicitly tagged element: [tag] replaces the universal tag of type, so the inner node
	/// is decoded as that type.
	/// </summary>
	internal class ImplicitNode : IAsn1Node
	{
		private readonly IAsn1Node _inner;
		private readonly int _tag;
		private readonly Asn1Type _type;

		public ImplicitNode(IAsn1Node node, int tag, Asn1Type type)
		{
			_inner = node;
			_tag = tag;
			_type = type;
		}

		public void Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Tagged, type, constructed);
			_inner.Begin(_type, constructed, position);
		}

		public IAsn1Node CreateNode(Asn1Type type, bool constructed, int position)
		{
			return _inner.CreateNode(type, constructed, position);
		}

		public void GrowNode(byte[] buffer, int offset, int count)
		{
			_inner.GrowNode(buffer, offset, count);
		}

		public void Finish()
		{
			_inner.Finish();
		}

		public void Save(Asn1Encoder output)
		{
			output.WriteImplicit(_tag, _inner);
		}
	}
}
