using System.Collections.Generic;
using System.IO;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Any element kept as its complete encoding (tag, length and contents). Decoding rebuilds the
	/// encoding from the callbacks in DER form; Save writes it back unchanged.
	/// </summary>
	internal class RawNode : IAsn1Node
	{
		private byte[] _value;
		private int _classBits;
		private int _number;
		private MemoryStream _contents;
		private List<RawNode> _children;

		public RawNode()
		{
		}

		public RawNode(byte[] value)
		{
			_value = value;
		}

		/// <summary>
		/// The complete encoding; null before decoding.
		/// </summary>
		public byte[] Value
		{
			get { return _value; }
		}

		public void Begin(Asn1Type type, bool constructed, int position)
		{
			_classBits = constructed ? 0x20 : 0;
			if (type == Asn1Type.Tagged)
			{
				switch (position >> 16)
				{
					case 1: _classBits |= 0x80; break;
					case 2: _classBits |= 0x40; break;
					default: _classBits |= 0xC0; break;
				}
				_number = position & 0xFFFF;
			}
			else
			{
				_number = (int)type;
			}
			_contents = new MemoryStream();
			_children = new List<RawNode>();
		}

		public IAsn1Node CreateNode(Asn1Type type, bool constructed, int position)
		{
			RawNode child = new RawNode();
			_children.Add(child);
			return child;
		}

		public void GrowNode(byte[] buffer, int offset, int count)
		{
			_contents.Write(buffer, offset, count);
		}

		public virtual void Finish()
		{
			foreach (RawNode child in _children)
				_contents.Write(child._value, 0, child._value.Length);
			Asn1Encoder encoder = new Asn1Encoder();
			encoder.WriteElement(_classBits, _number, _contents.ToArray());
			_value = encoder.ToArray();
			_contents = null;
			_children = null;
		}

		public void Save(Asn1Encoder output)
		{
			output.WriteRaw(_value);
		}
	}
}
