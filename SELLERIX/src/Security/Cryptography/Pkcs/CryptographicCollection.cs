using System;
using System.Collections;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Base of the SEQUENCE OF / SET OF collections. IAsn1Node is implemented explicitly, so a
	/// subclass that implements it again (to supply CreateNode) keeps these members for the rest.
	/// </summary>
	public abstract class CryptographicCollection : IAsn1Node, IEnumerable
	{
		private readonly Asn1Type _type;
		private readonly ArrayList _items = new ArrayList();
		private bool _readOnly;

		internal CryptographicCollection(Asn1Type type)
		{
			_type = type;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		internal object this[int index]
		{
			get { return _items[index]; }
			set
			{
				CheckWritable();
				_items[index] = value;
			}
		}

		internal void Add(object item)
		{
			CheckWritable();
			_items.Add(item);
		}

		internal void Remove(object item)
		{
			CheckWritable();
			_items.Remove(item);
		}

		internal void ClearInternal()
		{
			CheckWritable();
			_items.Clear();
		}

		internal void RemoveAtInternal(int index)
		{
			CheckWritable();
			_items.RemoveAt(index);
		}

		/// <summary>
		/// From now on Add, Remove, the clear methods and the indexer setter throw
		/// NotSupportedException.
		/// </summary>
		internal void SetReadOnly()
		{
			_readOnly = true;
		}

		public void CopyTo(Array array, int index)
		{
			_items.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		private void CheckWritable()
		{
			if (_readOnly)
				throw new NotSupportedException("The collection is read-only.");
		}

		void IAsn1Node.Begin(Asn1Type type, bool constructed, int position)
		{
			Asn1Decoder.CheckType(_type, type, constructed);
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			return null;
		}

		void IAsn1Node.GrowNode(byte[] buffer, int offset, int count)
		{
		}

		void IAsn1Node.Finish()
		{
		}

		void IAsn1Node.Save(Asn1Encoder output)
		{
			output.WriteConstructed(_type, _items);
		}
	}
}
