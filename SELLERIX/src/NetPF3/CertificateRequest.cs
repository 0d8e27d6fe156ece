/*
 * Builds or parses a TLS CertificateRequest handshake message, which lists the accepted
 * certificate type bytes and the accepted certificate authority distinguished names. One
 * constructor takes names to send and fixes the type list. The other decodes a received buffer and
 * throws a DecodeError TlsException whenever a field would run past offset + length. Length and
 * CopyTo must agree byte for byte, because CopyTo writes exactly the layout that Length counts.
 */
namespace SELLERIX.NetPF3
{
#region Using Directives
	using System;
	using System.Collections;
	using SELLERIX.Helpers;
	using SELLERIX.Security.Certificates;
	using SELLERIX.Security.Cryptography;
#endregion
	internal class CertificateRequest : Handshake
	{
#region Private Members
		private byte[] _types;
		private SELLERIX.Security.Certificates.DistinguishedName[] _names;

		public SELLERIX.Security.Certificates.DistinguishedName[] DistinguishedNames
		{
			get
			{
				return _names;
			}
		}
#endregion

#region IHandshakeMessage Members
		public override int Length
		{
			get
			{
				// 7 is the 4 header bytes, plus 1 type-count byte, plus 2 bytes for the total
				// names length; each name then adds its encoded bytes plus its own 2-byte length.
				int length = 7 + _types.Length;
				for (int i = 0; i < _names.Length; i++)
					length += _names[i].ToArray().Length + 2;

				return length;
			}
		}

		public override void CopyTo(byte[] array, int index)
		{
			base.CopyTo(array, index);

			// The first four bytes are left to base.CopyTo; the type count must fit in one byte.
			index += 4;
			array[index] = (byte) _types.Length;
			index++;
			_types.CopyTo(array, index);
			index += _types.Length;

			// Two bytes are reserved here for the names total, which is only known after the loop
			// and is back-filled at nstart - 2.
			index += 2;
			int nstart = index;
			for (int i = 0; i < _names.Length; i++)
			{
				byte[] data = _names[i].ToArray();
				array[index] = (byte) ((data.Length >> 8) & 0xff);
				array[index + 1] = (byte) (data.Length & 0xff);
				index += 2;
				data.CopyTo(array, index);
				index += data.Length;
			}
			// Example: names of 10 and 20 bytes give 12 + 22 = 34, written as 0x00, 0x22.
			index -= nstart;
			array[nstart - 2] = (byte) ((index >> 8) & 0xff);
			array[nstart - 1] = (byte) (index & 0xff);
		}
#endregion

#region Constructors
		public CertificateRequest(SELLERIX.Security.Certificates.DistinguishedName[] names)
			: base(HandshakeType.CertificateRequest)
		{
			_names = names;
			// The type list is always a single byte of value 1.
			this._types = new byte[1] {1};
		}

		public CertificateRequest(byte[] buffer, int offset, int length)
			: base(HandshakeType.CertificateRequest)
		{
			int pos = offset + 4; // Set position past the handshake header
			int len = 0;

		// Read out the Certificate Type
			if ((offset + length) < (pos + 1))
				throw new TlsException(AlertDescription.DecodeError, String.Format("Invalid {0} message.", "CertificateRequest"));
			// Reads the one-byte type count, then checks that the whole type list fits before
			// copying it.
			len = (int) buffer[pos++];
			if ((offset + length) < (pos + len))
				throw new TlsException(AlertDescription.DecodeError,  String.Format("Invalid {0} message.", "CertificateRequest"));

			this._types = new byte[len];
			Array.Copy(buffer, pos, _types, 0, len);
			pos += len;

		// Read out Certificate Authorities
			if ((offset + length) < (pos + 2))
				throw new TlsException(AlertDescription.DecodeError,  String.Format("Invalid {0} message.", "CertificateRequest"));
			// Big-endian 16-bit total length of the authorities list; pos2 marks where that list
			// ends.
			len = (int) buffer[pos] << 8 | buffer[pos + 1];
			pos += 2;
			int pos2 = pos + len;

			ArrayList names = new ArrayList();
			while (pos < pos2)
			{
				// Each entry is checked twice: first that its 2-byte length prefix fits, then that
				// its body fits.
				if ((offset + length) < (pos + 2))
					throw new TlsException(AlertDescription.DecodeError,  String.Format("Invalid {0} message.", "CertificateRequest"));
				len = (int) buffer[pos] << 8 | buffer[pos + 1];

				if ((offset + length) < (pos + 2 + len))
					throw new TlsException(AlertDescription.DecodeError,  String.Format("Invalid {0} message.", "CertificateRequest"));

				byte[] distinguishedName = new byte[len];
				Array.Copy(buffer, pos + 2, distinguishedName, 0, len);
				SELLERIX.Security.Certificates.DistinguishedName name = new SELLERIX.Security.Certificates.DistinguishedName(distinguishedName);

				names.Add(name);
				pos += 2 + len;
			}
			this._names = (SELLERIX.Security.Certificates.DistinguishedName[]) names.ToArray(typeof(SELLERIX.Security.Certificates.DistinguishedName));
		}
#endregion
	}
}
