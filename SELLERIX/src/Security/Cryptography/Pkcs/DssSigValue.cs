using System;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Dss-Sig-Value ::= SEQUENCE { r INTEGER, s INTEGER } (RFC 3279, 2.2.2); the raw signature is
	/// r followed by s, each of the same length (20 bytes for a 160-bit q).
	/// </summary>
	internal class DssSigValue : IAsn1Node
	{
		private IntegerNode _r;
		private IntegerNode _s;

		public DssSigValue()
		{
		}

		public DssSigValue(byte[] signature)
		{
			int half = signature.Length / 2;
			byte[] r = new byte[half];
			byte[] s = new byte[half];
			Array.Copy(signature, 0, r, 0, half);
			Array.Copy(signature, half, s, 0, half);
			_r = new IntegerNode(r);
			_s = new IntegerNode(s);
		}

		public byte[] GetSignature()
		{
			byte[] r = _r.ToUnsigned();
			byte[] s = _s.ToUnsigned();
			int half = Math.Max(20, Math.Max(r.Length, s.Length));
			byte[] signature = new byte[2 * half];
			r.CopyTo(signature, half - r.Length);
			s.CopyTo(signature, 2 * half - s.Length);
			return signature;
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			switch (position)
			{
				case 0: return _r = new IntegerNode();
				case 1: return _s = new IntegerNode();
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_r == null || _s == null)
				throw new System.Security.Cryptography.CryptographicException("Invalid DSS signature value.");
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteSequence(_r, _s);
		}
	}
}
