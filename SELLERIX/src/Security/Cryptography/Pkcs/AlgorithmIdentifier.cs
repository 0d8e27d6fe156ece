using System.Security.Cryptography;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// AlgorithmIdentifier ::= SEQUENCE { algorithm OBJECT IDENTIFIER, parameters ANY OPTIONAL };
	/// the parameters are kept encoded.
	/// </summary>
	internal class AlgorithmIdentifier : IAsn1Node
	{
		// digest or signature algorithm OID, the digest it implies, and whether it is the digest itself
		private static readonly object[][] Digests =
		{
			new object[] { "1.2.840.113549.2.5", HashAlgorithmType.MD5, true },
			new object[] { "1.3.14.3.2.26", HashAlgorithmType.SHA1, true },
			new object[] { "2.16.840.1.101.3.4.2.1", HashAlgorithmType.SHA256, true },
			new object[] { "2.16.840.1.101.3.4.2.2", HashAlgorithmType.SHA384, true },
			new object[] { "2.16.840.1.101.3.4.2.3", HashAlgorithmType.SHA512, true },
			new object[] { "1.2.840.113549.1.1.4", HashAlgorithmType.MD5, false },
			new object[] { "1.2.840.113549.1.1.5", HashAlgorithmType.SHA1, false },
			new object[] { "1.3.14.3.2.29", HashAlgorithmType.SHA1, false },
			new object[] { "1.2.840.10040.4.3", HashAlgorithmType.SHA1, false },
			new object[] { "1.2.840.113549.1.1.11", HashAlgorithmType.SHA256, false },
			new object[] { "2.16.840.1.101.3.4.3.2", HashAlgorithmType.SHA256, false },
			new object[] { "1.2.840.113549.1.1.12", HashAlgorithmType.SHA384, false },
			new object[] { "1.2.840.113549.1.1.13", HashAlgorithmType.SHA512, false },
		};

		private static readonly byte[] NullParameters = { 0x05, 0x00 };

		private OidNode _oid;
		private RawNode _parameters;

		public AlgorithmIdentifier()
		{
		}

		/// <summary>
		/// parameters is an encoded element, or null to leave the field out.
		/// </summary>
		public AlgorithmIdentifier(ObjectIdentifier oid, byte[] parameters)
		{
			_oid = new OidNode(oid);
			if (parameters != null)
				_parameters = new RawNode(parameters);
		}

		public ObjectIdentifier Oid
		{
			get { return _oid == null ? null : _oid.Oid; }
		}

		/// <summary>
		/// The encoded parameters, or null when absent.
		/// </summary>
		public byte[] Parameters
		{
			get { return _parameters == null ? null : _parameters.Value; }
		}

		/// <summary>
		/// The digest of a digest or signature algorithm; Unsupported for any other.
		/// </summary>
		public HashAlgorithmType ToDigestAlgorithm()
		{
			if (_oid != null)
			{
				foreach (object[] entry in Digests)
				{
					if ((string)entry[0] == _oid.Oid.Value)
						return (HashAlgorithmType)entry[1];
				}
			}
			return HashAlgorithmType.Unsupported;
		}

		/// <summary>
		/// The identifier of the digest itself (with NULL parameters); an empty identifier, whose
		/// GetHashAlgorithm is null, for a digest without one.
		/// </summary>
		public static AlgorithmIdentifier FromDigestAlgorithm(HashAlgorithmType digestAlgorithm)
		{
			foreach (object[] entry in Digests)
			{
				if ((bool)entry[2] && (HashAlgorithmType)entry[1] == digestAlgorithm)
					return new AlgorithmIdentifier(new ObjectIdentifier((string)entry[0]), NullParameters);
			}
			return new AlgorithmIdentifier();
		}

		/// <summary>
		/// The hash algorithm of a digest identifier; null for any other.
		/// </summary>
		public HashingAlgorithm GetHashAlgorithm()
		{
			if (_oid == null)
				return null;
			foreach (object[] entry in Digests)
			{
				if ((bool)entry[2] && (string)entry[0] == _oid.Oid.Value)
				{
					switch ((HashAlgorithmType)entry[1])
					{
						case HashAlgorithmType.MD5: return new HashingAlgorithm(HashingAlgorithmId.MD5);
						case HashAlgorithmType.SHA1: return new HashingAlgorithm(HashingAlgorithmId.SHA1);
						case HashAlgorithmType.SHA256: return new HashingAlgorithm(HashingAlgorithmId.SHA256);
						case HashAlgorithmType.SHA384: return new HashingAlgorithm(HashingAlgorithmId.SHA384);
						default: return new HashingAlgorithm(HashingAlgorithmId.SHA512);
					}
				}
			}
			return null;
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
				case 1: return _parameters = new RawNode();
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_oid == null)
				throw new CryptographicException("Invalid algorithm identifier.");
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			if (_parameters != null)
				output.WriteSequence(_oid, _parameters);
			else
				output.WriteSequence(_oid);
		}
	}
}
