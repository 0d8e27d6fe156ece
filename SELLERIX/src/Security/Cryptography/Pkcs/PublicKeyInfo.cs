using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// SubjectPublicKeyInfo ::= SEQUENCE { algorithm AlgorithmIdentifier, subjectPublicKey BIT
	/// STRING } for RSA (RSAPublicKey in the bit string) and DSA (Dss-Parms as parameters, the
	/// INTEGER y in the bit string) keys.
	/// </summary>
	internal class PublicKeyInfo : IAsn1Node
	{
		internal const string RsaOid = "1.2.840.113549.1.1.1";
		internal const string DsaOid = "1.2.840.10040.4.1";

		private AlgorithmIdentifier _algorithm;
		private BitStringNode _key;

		public PublicKeyInfo()
		{
		}

		public PublicKeyInfo(RSAParameters parameters)
		{
			_algorithm = new AlgorithmIdentifier(new ObjectIdentifier(RsaOid), new byte[] { 0x05, 0x00 });
			Asn1Encoder encoder = new Asn1Encoder();
			encoder.WriteSequence(new IntegerNode(parameters.Modulus), new IntegerNode(parameters.Exponent));
			_key = new BitStringNode(encoder.ToArray());
		}

		public ObjectIdentifier Oid
		{
			get { return _algorithm.Oid; }
		}

		public byte[] Encode()
		{
			return Asn1Encoder.Encode(this);
		}

		public SubjectPublicKeyInfo ToSubjectPublicKeyInfo()
		{
			return new SubjectPublicKeyInfo(Encode());
		}

		public RSAParameters GetRSAParameters()
		{
			if (Oid.Value != RsaOid)
				throw new CryptographicException("The public key is not an RSA key.");
			List<IntegerNode> values = IntegerSequence.Decode(_key.Value);
			RSAParameters parameters = new RSAParameters();
			parameters.Modulus = values[0].ToUnsigned();
			parameters.Exponent = values[1].ToUnsigned();
			return parameters;
		}

		public DSAParameters GetDSAParameters()
		{
			if (Oid.Value != DsaOid || _algorithm.Parameters == null)
				throw new CryptographicException("The public key is not a DSA key with parameters.");
			List<IntegerNode> values = IntegerSequence.Decode(_algorithm.Parameters);
			IntegerNode y = new IntegerNode();
			Asn1Decoder.Decode(y, _key.Value);
			DSAParameters parameters = new DSAParameters();
			parameters.P = values[0].ToUnsigned();
			parameters.Q = Pad(values[1].ToUnsigned(), 20);
			parameters.G = Pad(values[2].ToUnsigned(), parameters.P.Length);
			parameters.Y = Pad(y.ToUnsigned(), parameters.P.Length);
			return parameters;
		}

		private static byte[] Pad(byte[] value, int length)
		{
			if (value.Length >= length)
				return value;
			byte[] padded = new byte[length];
			value.CopyTo(padded, length - value.Length);
			return padded;
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			switch (position)
			{
				case 0: return _algorithm = new AlgorithmIdentifier();
				case 1: return _key = new BitStringNode();
				default: return null;
			}
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
			if (_algorithm == null || _key == null)
				throw new CryptographicException("Invalid public key info.");
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteSequence(_algorithm, _key);
		}

		/// <summary>
		/// A SEQUENCE of INTEGERs (RSAPublicKey, Dss-Parms).
		/// </summary>
		private sealed class IntegerSequence : IAsn1Node
		{
			private readonly List<IntegerNode> _values = new List<IntegerNode>();

			public static List<IntegerNode> Decode(byte[] data)
			{
				IntegerSequence sequence = new IntegerSequence();
				Asn1Decoder.Decode(sequence, data);
				return sequence._values;
			}

			public void Begin(Asn1Type type, bool constructed, int position)
			{
				Asn1Decoder.CheckType(Asn1Type.Sequence, type, constructed);
			}

			public IAsn1Node CreateNode(Asn1Type type, bool constructed, int position)
			{
				IntegerNode node = new IntegerNode();
				_values.Add(node);
				return node;
			}

			public void GrowNode(byte[] buffer, int offset, int count)
			{
			}

			public void Finish()
			{
			}

			public void Save(Asn1Encoder output)
			{
				output.WriteConstructed(Asn1Type.Sequence, _values);
			}
		}
	}

	/// <summary>
	/// A DER-encoded SubjectPublicKeyInfo.
	/// </summary>
	internal class SubjectPublicKeyInfo
	{
		private readonly byte[] _rawData;

		internal SubjectPublicKeyInfo(byte[] rawData)
		{
			_rawData = rawData;
		}

		public byte[] RawData
		{
			get { return (byte[])_rawData.Clone(); }
		}
	}
}
