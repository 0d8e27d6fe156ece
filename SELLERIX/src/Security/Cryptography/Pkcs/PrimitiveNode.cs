using System.IO;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Base of the nodes for one primitive universal type: decoding collects the contents octets,
	/// Save writes them back under the type's tag.
	/// </summary>
	internal abstract class PrimitiveNode : IAsn1Node
	{
		private readonly Asn1Type _type;
		private MemoryStream _buffer;
		private byte[] _contents;

		protected PrimitiveNode(Asn1Type type, byte[] contents)
		{
			_type = type;
			_contents = contents;
		}

		/// <summary>
		/// The contents octets; null before decoding.
		/// </summary>
		protected byte[] Contents
		{
			get { return _contents; }
		}

		public void Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(_type, type, constructed);
			_buffer = new MemoryStream();
		}

		public IAsn1Node CreateNode(Asn1Type type, bool constructed, int position)
		{
			return null;
		}

		public void GrowNode(byte[] buffer, int offset, int count)
		{
			_buffer.Write(buffer, offset, count);
		}

		public virtual void Finish()
		{
			_contents = _buffer.ToArray();
			_buffer = null;
		}

		public void Save(Asn1Encoder output)
		{
			output.WritePrimitive(_type, _contents);
		}
	}
}
