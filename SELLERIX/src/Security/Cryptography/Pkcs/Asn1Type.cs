namespace SELLERIX.Security.Cryptography.Pkcs
{
	
	/// <summary>
	/// Non-negative values equal the ASN.1 universal tag numbers, so a tag byte's low five bits map
	/// straight to a member. For example, 0x30 (constructed SEQUENCE) masked with 0x1F gives 16.
	/// Negative values are internal markers, not tags. Utf8String (12) is declared last, out of
	/// numeric order.
	/// </summary>
	internal enum Asn1Type
	{
		/// <summary>
		/// Type that can hold any <see cref="string"/> type (UTF16, UTF8, etc).
		/// </summary>
		AnyString = -4,
		/// <summary>
		/// Type that can hold any time-related type (UtcTime, GeneralizedTime).
		/// </summary>
		AnyTime = -3,
		/// <summary>
		/// Unknown/undefined type.
		/// </summary>
		Unknown = -2,
		/// <summary>
		/// Reserved; not an ASN.1 type.
		/// </summary>
		Tagged = -1,
		/// <summary>
		/// A Boolean value.
		/// </summary>
		Boolean = 1,
		/// <summary>
		/// Integer.
		/// </summary>
		Integer = 2,
		/// <summary>
		/// A sequence of zero or more bits. Often used to represent a bit set.
		/// </summary>
		BitString = 3,
		/// <summary>
		/// A sequence of zero or more octets (8-bit bytes).
		/// </summary>
		OctetString = 4,
		/// <summary>
		/// NULL value.
		/// </summary>
		Null = 5,
		/// <summary>
		/// Oid
		/// </summary>
		Oid = 6,
		/// <summary>
		/// Enumerated.
		/// </summary>
		Enumerated = 10,
		/// <summary>
		/// SEQUENCE or SEQUENCE OF.
		/// </summary>
		Sequence = 16,
		/// <summary>
		/// SET or SET OF. 
		/// </summary>
		Set = 17,
		/// <summary>
		/// Printable character set (a subset of ASCII).
		/// </summary>
		PrintableString = 19,
		/// <summary>
		/// Teletext character set (ISO 2022).
		/// </summary>
		T61String = 20,
		/// <summary>
		/// 7-bit character set (ASCII).
		/// </summary>
		IA5String = 22,
		/// <summary>
		/// UTC time; a time with resolution of one second.
		/// </summary>
		UtcTime = 23,
		/// <summary>
		/// An arbitrary time.
		/// </summary>
		GeneralizedTime = 24,
		/// <summary>
		/// Graphics character set (ISO 2022 et al.).
		/// </summary>
		GraphicString = 25,
		/// <summary>
		/// Printable character set (ISO 646 = ASCII). Same as ASCII here.
		/// </summary>
		VisibleString = 26,
		/// <summary>
		/// Printable and control character set (ISO 2022 and ISO 6630).
		/// </summary>
		GeneralString = 27,
		/// <summary>
		/// Multi-byte (4-byte) character set (ISO 10646); aka 
		/// <c>ISO10646String</c>.
		/// </summary>
		UniversalString = 28,
		/// <summary>
		/// BMP character set (ISO 10646). 16-bit character set based on ISO 
		/// 10646.
		/// </summary>
		BmpString = 30,
		/// <summary>
		/// UTF-8 character set.
		/// </summary>
		Utf8String = 12,
	}

}
