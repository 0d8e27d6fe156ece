namespace APP_Common
{
    /// <summary>
    /// Result codes are grouped by numeric range, but some constants sit outside the range their
    /// summary names. Callers should test for exact values rather than ranges.
    /// </summary>
    public static class CodeConstants
    {
        /// <summary>
        /// Error code 100 - 199 indicates authentication error or parameter error
        /// </summary>
        public const int InvalidCredentials = 101;
        /// <summary>
        /// Codes 101 to 104 share their names with constants in MessageConstants, which supplies
        /// the matching text.
        /// </summary>
        public const int InvalidToken = 102;
        public const int InputParameterNull = 103;
        public const int InputParameterInvalid = 104;

        /// <summary>
        /// Error code 200 - 299 indicates Input validation error
        /// </summary>
        public const int ValidationError = 201;
        public const int ConversionError = 202;
        public const int ParameterError = 203;
        /// <summary>
        /// 800 falls in none of the documented ranges, so a range check for 100 to 299 or 900 to
        /// 999 will not catch an authorisation error.
        /// </summary>
        public const int AuthorisationError = 800;

        /// <summary>
        /// Error code 900 - 999 indicates Internal database processing error
        /// </summary>
        public const int ConnectionError = 901;
        public const int SystemError = 902;
        public const int DatabaseError = 903;
        /// <summary>
        /// No MessageConstants entry shares this name; InvalidDomainName and DomainUnavailable are
        /// the nearest texts.
        /// </summary>
        public const int DomainNotValid = 904;
        /// <summary>
        /// Error code 1000 - 1999 indicates Un handled or Un known errors
        /// </summary>
        public const int UnknownError = 1001;
        /// <summary>
        /// Although declared after UnknownError, 204 and 205 fall inside the 200 to 299 validation
        /// range. Range checks treat them as validation errors, not unknown errors.
        /// </summary>
        public const int NoRecordFound = 204;
        /// <summary>
        /// No MessageConstants entry shares this name.
        /// </summary>
        public const int InActiveRecord = 205;

    }
}
