namespace SELLERIX.Security.Authentication
{
#region Using Directives
    using System;
    using System.Security.Principal;
    using SELLERIX.Security.Authentication;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
#endregion

#region AuthIdentity
    ///-------------------------------------------------------------------------
    /// <summary>   Umanaged Structure. </summary>
    ///-------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct AuthIdentity
	{
        /// <summary>   Name of the user. </summary>
		[MarshalAs(UnmanagedType.LPWStr)]
		internal string UserName;
        /// <summary>   Length of the user name. </summary>
		internal int UserNameLength;
        /// <summary>   Domain name. </summary>
		[MarshalAs(UnmanagedType.LPWStr)]
		internal string Domain;
        /// <summary>   Length of the domain. </summary>
		internal int DomainLength;
        /// <summary>   The password. </summary>
		[MarshalAs(UnmanagedType.LPWStr)]
		internal string Password;
        /// <summary>   Length of the password. </summary>
		internal int PasswordLength;
        /// <summary>   The flags. </summary>
		internal int Flags;

        ///-------------------------------------------------------------------------
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="userName"> Name of the user.</param>
        /// <param name="password"> The password.</param>
        /// <param name="domain">   Domain name.</param>
        ///-------------------------------------------------------------------------
        internal AuthIdentity(string userName, string password, string domain)
		{
			UserName = userName;
			// Lengths are in characters, not bytes, and are 0 for a null string. The Unicode flag
			// must agree with CharSet.Unicode on the struct.
			UserNameLength = (userName == null ? 0 : userName.Length);
			Password= password;
			PasswordLength = (password == null ? 0 : password.Length);
			Domain = domain;
			DomainLength = (domain == null ? 0 : domain.Length);
			Flags = 0x02; // Unicode
		}
	}
#endregion

#region SspiHandle
    ///-------------------------------------------------------------------------
    /// <summary>   Base class to all SSPI handles. </summary>
    ///-------------------------------------------------------------------------
    internal abstract class SspiHandle : UnmanagedBlock
	{
        ///-------------------------------------------------------------------------
        /// <summary>   Constructor. </summary>
        ///-------------------------------------------------------------------------
        public SspiHandle()
			:base(IntPtr.Size * 2)
		{
			// Set to invalid
			SetToInvalid();
		}

        ///-------------------------------------------------------------------------
        /// <summary>   Gets a value indicating whether both handle parts are zero. </summary>
        ///
        /// <value> True if the handle is zero. </value>
        ///-------------------------------------------------------------------------
        public bool IsZero
		{
			get
			{
				// The handle has two pointer-sized parts, 16 bytes on 64-bit. It counts as empty
				// only when both parts are zero.
				IntPtr pos1 = this.ReadIntPtr(0);
				IntPtr pos2 = this.ReadIntPtr(IntPtr.Size);
				return (pos1 == IntPtr.Zero && pos2 == IntPtr.Zero);
			}
		}

        ///-------------------------------------------------------------------------
        /// <summary>   Sets to invalid. </summary>
        ///-------------------------------------------------------------------------
        public void SetToInvalid()
		{
			// Zeroing both parts makes IsZero true, and the Dispose overrides check IsZero before
			// releasing.
			this.WriteIntPtr(0, IntPtr.Zero);
			this.WriteIntPtr(IntPtr.Size, IntPtr.Zero);
		}
	}
#endregion

#region CredentialHandle
    ///-------------------------------------------------------------------------
    /// <summary>   A credential handle. </summary>
    ///-------------------------------------------------------------------------
    internal class CredentialHandle : SspiHandle
	{
        ///-------------------------------------------------------------------------
        /// <summary>   Releases unmanaged and - optionally - managed resources </summary>
        ///
        /// <param name="disposing">    True to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.</param>
        ///-------------------------------------------------------------------------
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected override void Dispose(bool disposing)
		{
			// There is nothing to free when the block pointer is zero or both handle parts are
			// zero.
			if (this.ToIntPtr() != IntPtr.Zero && !this.IsZero)
			{
				SspiAuthentication.FreeCredentialsHandle(this.ToIntPtr());
				// The handle is zeroed after release so a repeated Dispose skips the native call.
				this.SetToInvalid();
			}
            // base.Dispose runs whether or not a handle was released.
            base.Dispose(disposing);
		}
	}
#endregion

#region Context
    ///-------------------------------------------------------------------------
    /// <summary>   A context handle. </summary>
    ///-------------------------------------------------------------------------
    internal class ContextHandle : SspiHandle
	{
        ///-------------------------------------------------------------------------
        /// <summary>   Releases unmanaged and - optionally - managed resources </summary>
        ///
        /// <param name="disposing">    True to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.</param>
        ///-------------------------------------------------------------------------
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected override void Dispose(bool disposing)
		{
			// Same order as CredentialHandle: delete the context, zero the handle, then dispose
			// the block.
			if (this.ToIntPtr() != IntPtr.Zero && !this.IsZero)
			{
				SspiAuthentication.DeleteSecurityContext(this.ToIntPtr());
				this.SetToInvalid();
			}

            base.Dispose(disposing);
		}
	}
#endregion

#region SecurityBuffer
    ///-------------------------------------------------------------------------
    /// <summary>   Security buffer descriptor. </summary>
    ///-------------------------------------------------------------------------
    [StructLayoutAttribute(LayoutKind.Sequential)]
	internal struct SecBufferDesc
	{
        /// <summary>   The variable 'version' is not used. </summary>
        private int _version;

        /// <summary>   Buffer count. </summary>
		private int _count;

        /// <summary>   The buffers. </summary>
		private IntPtr _buffers;

        ///-------------------------------------------------------------------------
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="buffer">   The buffer.</param>
        /// <param name="count">    Number of buffers.</param>
        ///-------------------------------------------------------------------------
        public SecBufferDesc(IntPtr buffer, int count)
        {
            // The fields follow the native descriptor order: version, buffer count, then a pointer
            // to the first entry. The sequential layout keeps that order.
            this._version = 0; // Not used
            this._count = count;
            this._buffers = buffer;
        }
    }
#endregion

#region SecurityBuffers
    ///-------------------------------------------------------------------------
    /// <summary>
    /// A collection security buffers used in unmanaged structs.
    /// </summary>
    ///-------------------------------------------------------------------------
    [StructLayoutAttribute(LayoutKind.Sequential)]
	internal class SecurityBuffers
	{
        /// <summary>   The headers. </summary>
        private readonly UnmanagedBlock _headers;

        /// <summary>   The data. </summary>
        private readonly UnmanagedBlock[] _data;

        /// <summary>   Size of the header. </summary>
        private int _headerSize;

        ///-------------------------------------------------------------------------
        /// <summary>   Constructor. </summary>
        ///-------------------------------------------------------------------------
        private SecurityBuffers()
        {
            // No unmanaged memory is allocated, so ToIntPtr returns zero and every index is out of
            // range for SetBuffer and GetBuffer.
            this._headers = null;
            this._data = new UnmanagedBlock[0];
        }

        ///-------------------------------------------------------------------------
        /// <summary>   Gets an empty set of security buffers. </summary>
        ///
        /// <value> Security buffers without any buffer. </value>
        ///-------------------------------------------------------------------------
        public static SecurityBuffers Null
        {
            get
            {
                // Each read returns a new instance, and none is shared.
                return new SecurityBuffers();
            }
        }

        ///-------------------------------------------------------------------------
        /// <summary>   Constructor. </summary>
        ///
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when an
        /// index is out of range.</exception>
        ///
        /// <param name="count">    Number of buffers.</param>
        ///-------------------------------------------------------------------------
        public SecurityBuffers(int count)
        {
            if (count < 1)
                throw new ArgumentOutOfRangeException("count");
            else
            {
                // The descriptor and each entry take 8 + IntPtr.Size bytes: two 32-bit fields and
                // a pointer. On 64-bit that is 16, so 2 buffers need 16 + 2 * 16 = 48 bytes.
                this._headerSize = 8 + IntPtr.Size;
                this._headers = new UnmanagedBlock(_headerSize + count * _headerSize);
                this._headers.WriteInt32(0, 0);
                this._headers.WriteInt32(4, count);
                // The descriptor's pointer addresses the first entry, which comes right after the
                // descriptor in the same block.
                this._headers.WriteIntPtr(8, new IntPtr(((IntPtr) _headers.ToIntPtr()).ToInt64() + _headerSize));
                this._data = new UnmanagedBlock[count];

                // Each entry starts with size 0, type 0 and a null pointer until SetBuffer fills
                // it.
                for (int i=0; i<count; i++)
                {
                    // Entry i comes after the descriptor, so on 64-bit entry 1 starts at 16 + 16 =
                    // 32.
                    int pos = _headerSize + _headerSize * i;
                    this._headers.WriteInt32(pos + 0, 0);
                    this._headers.WriteInt32(pos + 4, 0);
                    this._headers.WriteIntPtr(pos + 8, IntPtr.Zero);
                }
            }
        }

        ///-------------------------------------------------------------------------
        /// <summary>   Returns a pointer to an UnmanagedStructur. </summary>
        ///
        /// <returns>   Zero or a pointer to UnmanagedStructur. </returns>
        ///-------------------------------------------------------------------------
        public IntPtr ToIntPtr()
        {
            if (_headers==null)
                return IntPtr.Zero;
            
            return this._headers.ToIntPtr();
        }

        ///-------------------------------------------------------------------------
        /// <summary>   Sets a buffer. </summary>
        ///
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when an
        /// index is out of range.</exception>
        ///
        /// <param name="index">    Zero-based index of the buffer.</param>
        /// <param name="type"> The security buffer type.</param>
        /// <param name="data"> The data.</param>
        ///-------------------------------------------------------------------------
        public void SetBuffer(int index, int type, byte[] data)
        {
            if (index < 0 || index >= _data.Length)
                throw new ArgumentOutOfRangeException("index");
            else
            {
                int count;
                IntPtr dataPointer;
                UnmanagedBlock dataBlock;

                // The unmanaged copy is kept in _data so it stays referenced while the entry
                // points at it.
                if (data != null)
                {
                    count = data.Length;
                    dataBlock = UnmanagedBlock.FromArray(data);
                    this._data[index] = dataBlock;
                    dataPointer = dataBlock.ToIntPtr();
                }
                else
                {
                    // A null array stores size 0 and a null pointer, which GetBuffer turns back
                    // into null.
                    count = 0;
                    this._data[index] = null;
                    dataPointer = IntPtr.Zero;
                }
            
                int pos = _headerSize + _headerSize * index;
                // The entry layout matches the constructor: size at 0, type at 4 and pointer at 8.
                _headers.WriteInt32(pos + 0, count);
                _headers.WriteInt32(pos + 4, type);
                _headers.WriteIntPtr(pos + 8, dataPointer);
            }
        }

        ///-------------------------------------------------------------------------
        /// <summary>   Gets a buffer. </summary>
        ///
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when an
        /// index is out of range.</exception>
        ///
        /// <param name="index">    Zero-based index of the security buffer.</param>
        ///
        /// <returns>   The buffer. </returns>
        ///-------------------------------------------------------------------------
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
        public byte[] GetBuffer(int index)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index");
            else if (index >= this._data.Length) throw new ArgumentOutOfRangeException("index");
            else
            {
                int pos = _headerSize + _headerSize * index;
                // Size and pointer are read from unmanaged memory, so anything written there after
                // SetBuffer is returned instead of the original array.
                int size = _headers.ReadInt32(pos + 0); // Buffer Size
                IntPtr dataPtr = _headers.ReadIntPtr(pos + 8); // Data Pointer
                // A null pointer gives null, whatever size the entry records.
                if (dataPtr == IntPtr.Zero)
                    return null;
                else
                {
                    byte[] data = new byte[size];
                    Marshal.Copy(dataPtr, data, 0, size);
                    return data;
                }
            }
        }
    }
#endregion
    /// <summary>   A security Exception. </summary>
    public class SspiException: ExternalException
	{
        /// <summary>   Constructor. </summary>
        /// <param name="message">the message</param>
        /// <param name="errorCode">Exception number</param>
		internal SspiException(string message, int errorCode)
			:base(message, errorCode)
		{}
	}
}
