using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Identifies a signer's or recipient's certificate (RFC 5652, 5.3): by issuer and serial
	/// number (big-endian), or by subject key identifier.
	/// </summary>
	internal class SubjectIdentifier
	{
		private readonly SubjectIdentifierType _type;
		private readonly DistinguishedName _issuer;
		private readonly byte[] _serialNumber;
		private readonly byte[] _subjectKeyIdentifier;

		public SubjectIdentifier(DistinguishedName issuer, byte[] serialNumber)
		{
			_type = SubjectIdentifierType.IssuerAndSerialNumber;
			_issuer = issuer;
			_serialNumber = serialNumber;
		}

		public SubjectIdentifier(byte[] subjectKeyIdentifier)
		{
			_type = SubjectIdentifierType.SubjectKeyIdentifier;
			_subjectKeyIdentifier = subjectKeyIdentifier;
		}

		public SubjectIdentifierType Type
		{
			get { return _type; }
		}

		public DistinguishedName Issuer
		{
			get { return _issuer; }
		}

		public byte[] SerialNumber
		{
			get { return _serialNumber; }
		}

		public byte[] SubjectKeyIdentifier
		{
			get { return _subjectKeyIdentifier; }
		}
	}
}
