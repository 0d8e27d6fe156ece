namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// SMIMECapability ::= SEQUENCE { capabilityID OBJECT IDENTIFIER, parameters ANY OPTIONAL }
	/// (RFC 5751, 2.5.2), the shape of an AlgorithmIdentifier.
	/// </summary>
	public class SmimeCapability : IAsn1Node
	{
		private readonly IAsn1Node _capability = new AlgorithmIdentifier();

		internal SmimeCapability()
		{
		}

		internal ObjectIdentifier Oid
		{
			get { return ((AlgorithmIdentifier)_capability).Oid; }
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			_capability.Begin(type, constructed, position);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			return _capability.CreateNode(type, constructed, position);
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
			_capability.GrowNode(buffer, offset, count);
		}

		void IAsn1Node.Finish()
		{
			_capability.Finish();
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			_capability.Save(output);
		}
	}
}
