/*
 * Wraps a non-generic IEnumerator as an IEnumerator<T>. MoveNext, Reset and Current are forwarded
 * to the wrapped enumerator, and Dispose does nothing.
 */
using System.Collections;
using System.Collections.Generic;

namespace SELLERIX.Collections
{
	internal static class EnumHelper
	{
		public static IEnumerator<T> ToEnumerator<T>(IEnumerator enumerator)
		{
			return new Enumerator<T>(enumerator);
		}

		private class Enumerator<T> : IEnumerator<T>
		{
			private readonly IEnumerator _inner;

			public Enumerator(IEnumerator inner)
			{
				_inner = inner;
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				return _inner.MoveNext();
			}

			public void Reset()
			{
				_inner.Reset();
			}

			public T Current
			{
				// The cast runs on every read of Current. An element that is not a T throws
				// InvalidCastException at that point, not when the wrapper is created.
				get { return (T)_inner.Current; }
			}

			object IEnumerator.Current
			{
				get { return _inner.Current; }
			}
		}
	}
}
