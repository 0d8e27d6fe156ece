namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// OCTET STRING.
	/// </summary>
	internal class OctetStringNode : PrimitiveNode
	{
		public OctetStringNode()
			: base(Asn1Type.OctetString, null)
		{
		}

		public OctetStringNode(byte[] value)
			: base(Asn1Type.OctetString, value)
		{
		}

		/// <summary>
		/// With copy set the node keeps its own copy of value.
		/// </summary>
		public OctetStringNode(byte[] value, bool copy)
			: base(Asn1Type.OctetString, copy ? (byte[])value.Clone() : value)
		{
		}

		public byte[] Value
		{
			get { return Contents; }
		}
	}
}
