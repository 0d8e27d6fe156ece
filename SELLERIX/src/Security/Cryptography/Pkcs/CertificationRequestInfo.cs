using System.Security.Cryptography;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// CertificationRequestInfo ::= SEQUENCE { version INTEGER, subject Name, subjectPKInfo
	/// SubjectPublicKeyInfo, attributes [0] IMPLICIT SET OF Attribute } (RFC 2986, 4.1).
	/// </summary>
	internal class CertificationRequestInfo : IAsn1Node
	{
		private IntegerNode _version;
		private DistinguishedNameNode _subject;
		private PublicKeyInfo _publicKeyInfo;
		private readonly CryptographicAttributeCollection _attributes = new CryptographicAttributeCollection();

		public DistinguishedName Subject
		{
			get { return _subject.Value; }
		}

		public PublicKeyInfo PublicKeyInfo
		{
			get { return _publicKeyInfo; }
		}

		public CryptographicAttributeCollection Attributes
		{
			get { return _attributes; }
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			switch (position)
			{
				case 0: return _version = new IntegerNode();
				case 1: return _subject = new DistinguishedNameNode();
				case 2: return _publicKeyInfo = new PublicKeyInfo();
				case 0x10000: return new ImplicitNode(_attributes, 0, Asn1Type.Set);
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_version == null || _subject == null || _publicKeyInfo == null)
				throw new CryptographicException("Invalid certification request info.");
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteSequence(_version, _subject, _publicKeyInfo, new ImplicitNode(_attributes, 0, Asn1Type.Set));
		}
	}
}
