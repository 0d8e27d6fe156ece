/*
 * Defines the exception type that certificate code raises, deriving from CryptographicException so
 * callers catching cryptographic failures also catch it.
 */
namespace SELLERIX.Security.Certificates
{
	using System;
	using System.Runtime.Serialization;
    using System.Security.Cryptography;

	/// <summary>
	/// The serialization constructor forwards to the base, letting instances survive serialization.
	/// </summary>
	[Serializable()]
	public class CertificateException : CryptographicException
	{

		// Constructor.

		public CertificateException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{

			// No fields to process for an CertificateException class.

		}

		public CertificateException(string message) : base(message) {}

		public CertificateException(string message, System.Exception innerException) :
			base(message, innerException) {}

	}
}
