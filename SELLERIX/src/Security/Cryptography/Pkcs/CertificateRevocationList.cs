using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// CertificateList ::= SEQUENCE { tbsCertList TBSCertList, signatureAlgorithm
	/// AlgorithmIdentifier, signatureValue BIT STRING } (RFC 5280, 5.1). The signed part is kept
	/// as received and its revoked certificates are read from it.
	/// </summary>
	internal class CertificateRevocationList : IAsn1Node
	{
		private RawNode _tbsCertList;
		private AlgorithmIdentifier _signatureAlgorithm;
		private BitStringNode _signature;
		private RevokedCertificateCollection _revokedCertificates = new RevokedCertificateCollection();

		/// <summary>
		/// The revoked certificates can no longer be changed.
		/// </summary>
		public void SetReadOnly()
		{
			_revokedCertificates.SetReadOnly();
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			switch (position)
			{
				case 0: return _tbsCertList = new RawNode();
				case 1: return _signatureAlgorithm = new AlgorithmIdentifier();
				case 2: return _signature = new BitStringNode();
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_tbsCertList == null || _signatureAlgorithm == null || _signature == null)
				throw new CryptographicException("Invalid certificate revocation list.");
			Asn1Decoder.Decode(new TbsCertList(this), _tbsCertList.Value);
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteSequence(_tbsCertList, _signatureAlgorithm, _signature);
		}

		/// <summary>
		/// TBSCertList: version INTEGER OPTIONAL, signature, issuer, thisUpdate, nextUpdate
		/// OPTIONAL, revokedCertificates SEQUENCE OF OPTIONAL, crlExtensions [0] OPTIONAL. The
		/// third SEQUENCE is the list of revoked certificates.
		/// </summary>
		private sealed class TbsCertList : IAsn1Node
		{
			private readonly CertificateRevocationList _owner;
			private int _sequences;

			public TbsCertList(CertificateRevocationList owner)
			{
				_owner = owner;
			}

			public void Begin(Asn1Type type, bool constructed, int position)
			{
				Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
			}

			public IAsn1Node CreateNode(Asn1Type type, bool constructed, int position)
			{
				if (type == Asn1Type.Sequence && ++_sequences == 3)
					return _owner._revokedCertificates;
				return null;
			}

			public void GrowNode(byte[] buffer, int offset, int count)
			{
			}

			public void Finish()
			{
				if (_sequences < 2)
					throw new CryptographicException("Invalid certificate revocation list.");
			}

			public void Save(Asn1Encoder output)
			{
			}
		}
	}
}
