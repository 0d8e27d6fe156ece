namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// OBJECT IDENTIFIER.
	/// </summary>
	internal class OidNode : PrimitiveNode
	{
		private ObjectIdentifier _oid;

		public OidNode()
			: base(Asn1Type.Oid, null)
		{
		}

		public OidNode(ObjectIdentifier oid)
			: base(Asn1Type.Oid, oid.ToContents())
		{
			_oid = oid;
		}

		public ObjectIdentifier Oid
		{
			get { return _oid; }
		}

		public override void Finish()
		{
			base.Finish();
			_oid = ObjectIdentifier.FromContents(Contents);
		}
	}
}
