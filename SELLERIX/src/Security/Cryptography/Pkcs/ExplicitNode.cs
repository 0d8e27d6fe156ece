namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// An explicitly tagged element [tag] around the inner node. A primitive [tag] (an implicitly
	/// tagged value where an explicit one was expected) is handed to the inner node as it is.
	/// </summary>
	internal class ExplicitNode : IAsn1Node
	{
		private readonly IAsn1Node _inner;
		private readonly int _tag;
		private bool _primitive;

		public ExplicitNode(IAsn1Node node, int tag)
		{
			_inner = node;
			_tag = tag;
		}

		public void Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Tagged, type, constructed);
			if (position != 0x10000 + _tag)
				throw new System.Security.Cryptography.CryptographicException(string.Format("Invalid ASN.1 data: tag [{0}] expected.", _tag));
			_primitive = !constructed;
			if (_primitive)
				_inner.Begin(type, constructed, position);
		}

		public IAsn1Node CreateNode(Asn1Type type, bool constructed, int position)
		{
			return _inner;
		}

		public void GrowNode(byte[] buffer, int offset, int count)
		{
			_inner.GrowNode(buffer, offset, count);
		}

		public void Finish()
		{
			if (_primitive)
				_inner.Finish();
		}

		public void Save(Asn1Encoder output)
		{
			output.WriteExplicit(_tag, _inner);
		}
	}
}
