using System;
using System.Runtime.InteropServices;

namespace SELLERIX.Security
{
	/// <summary>
	/// A zero-filled block of unmanaged memory, freed on Dispose or by the finalizer.
	/// </summary>
	internal class UnmanagedBlock : IDisposable
	{
		private IntPtr _pointer;
		private readonly int _size;

		public UnmanagedBlock(int size)
		{
			if (size < 0)
				throw new ArgumentOutOfRangeException("size");
			_size = size;
			_pointer = Marshal.AllocHGlobal(Math.Max(size, 1));
			Marshal.Copy(new byte[size], 0, _pointer, size);
		}

		~UnmanagedBlock()
		{
			Dispose(false);
		}

		public static UnmanagedBlock FromArray(byte[] data)
		{
			UnmanagedBlock block = new UnmanagedBlock(data.Length);
			Marshal.Copy(data, 0, block._pointer, data.Length);
			return block;
		}

		public IntPtr ToIntPtr()
		{
			return _pointer;
		}

		public int ReadInt32(int offset)
		{
			Check(offset, 4);
			return Marshal.ReadInt32(_pointer, offset);
		}

		public void WriteInt32(int offset, int value)
		{
			Check(offset, 4);
			Marshal.WriteInt32(_pointer, offset, value);
		}

		public IntPtr ReadIntPtr(int offset)
		{
			Check(offset, IntPtr.Size);
			return Marshal.ReadIntPtr(_pointer, offset);
		}

		public void WriteIntPtr(int offset, IntPtr value)
		{
			Check(offset, IntPtr.Size);
			Marshal.WriteIntPtr(_pointer, offset, value);
		}

		private void Check(int offset, int count)
		{
			if (_pointer == IntPtr.Zero)
				throw new ObjectDisposedException(GetType().Name);
			if (offset < 0 || offset + count > _size)
				throw new ArgumentOutOfRangeException("offset");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_pointer != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_pointer);
				_pointer = IntPtr.Zero;
			}
		}
	}
}
