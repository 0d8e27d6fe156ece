using SELLERIX.Security.Certificates;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// An entry of a CRL (RFC 5280, 5.1): SEQUENCE { userCertificate CertificateSerialNumber,
	/// revocationDate Time, crlEntryExtensions Extensions OPTIONAL }.
	/// </summary>
	internal class RevokedCertificate : IAsn1Node
	{
		private IntegerNode _serialNumber;
		private RawNode _revocationDate;
		private CertificateExtensionCollection _extensions;

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			switch (position)
			{
				case 0: return _serialNumber = new IntegerNode();
				case 1:
					Asn1Decoder.CheckType(Asn1Type.AnyTime, type, constructed);
					return _revocationDate = new RawNode();
				case 2: return _extensions = new CertificateExtensionCollection();
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_serialNumber == null || _revocationDate == null)
				throw new System.Security.Cryptography.CryptographicException("Invalid revoked certificate entry.");
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			if (_extensions != null)
				output.WriteSequence(_serialNumber, _revocationDate, _extensions);
			else
				output.WriteSequence(_serialNumber, _revocationDate);
		}
	}
}
