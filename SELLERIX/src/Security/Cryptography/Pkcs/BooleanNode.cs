namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// BOOLEAN; DER writes true as 0xFF.
	/// </summary>
	internal class BooleanNode : PrimitiveNode
	{
		public BooleanNode()
			: base(Asn1Type.Boolean, null)
		{
		}

		public BooleanNode(bool value)
			: base(Asn1Type.Boolean, new byte[] { value ? (byte)0xFF : (byte)0 })
		{
		}

		public bool ToBoolean()
		{
			return Contents.Length > 0 && Contents[0] != 0;
		}
	}
}
