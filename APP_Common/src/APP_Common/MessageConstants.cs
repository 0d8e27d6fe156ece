/*
 * Holds fixed, user-facing message texts as string constants, with no logic or state. Many names
 * match the integer codes in CodeConstants, so a caller can pick a code and a text by the same
 * name; the rest have no numbered counterpart.
 */
namespace APP_Common
{
    /// <summary>
    /// Being const, each value is copied into any calling assembly when it compiles, so changing a
    /// text only takes effect in callers after they are rebuilt.
    /// </summary>
    public static class MessageConstants
    {
        /// <summary>
        /// The messages from InvalidCredentials through DatabaseError share their names with
        /// CodeConstants entries, for example InvalidCredentials with code 101 and DatabaseError
        /// with 903.
        /// </summary>
        public const string InvalidCredentials = "Credentials passed are invalid";
        public const string InvalidToken = "Token passed is invalid";
        public const string InputParameterNull = "Input parameter is null";
        public const string InputParameterInvalid = "Input parameter is invalid";
        public const string InputEnabledValue = "Input value is invalid for enabled";
        public const string InputUserTypeInValid = "User Type is invalid";

        public const string ValidationError = "Validation error occurred";
        public const string ConversionError = "Conversion error occurred";
        public const string ParameterError = "Parameter error occurred";
        public const string AuthorisationError = "Authorization error occurred";
        public const string ConnectionError = "Connection exception occurred";
        public const string SystemError = "System error has occurred";
        public const string DatabaseError = "Database exception occurred";
        /// <summary>
        /// From here to InvalidDomainName and below, most messages have no same-named code in
        /// CodeConstants.
        /// </summary>
        public const string PasswordNoMatchError = "Passwords don't match";
        public const string EmptyUserName = "Username is invalid";
        public const string InvalidDomainName = "Domain Name does not exist";
        public const string EmptyPassword = "Password cannot be empty";
        public const string DomainUnavailable = "Domain does not exist or there are no users in the domain";
        public const string EmailFormatError = "Please enter the Email in the correct format";

        public const string UnknownError = "Unknown error has occurred";
        public const string RecordFound = "Records Found";
        /// <summary>
        /// Same name as CodeConstants.NoRecordFound, code 204, while RecordFound above has no code.
        /// </summary>
        public const string NoRecordFound = "No Record Found";
        public const string AlreadyExists = "Already Exists";
        public const string InsertedSuccessfully = "Inserted Successfully";
        public const string ModifiedSuccessfully = "Modified Successfully";
        public const string DeletedSuccessfully = "Deleted Successfully";
        public const string FetchedSuccessfully = "Fetched Successfully";
        public const string MappedSuccessfully = "Mapped Successfully";
        public const string UnmappedSuccessfully = "Unmapped Successfully";
        public const string OperationSuccessfull = "Operation Successfull";
        /// <summary>
        /// Only message text: no date is parsed here, so any parser using another format makes this
        /// text wrong.
        /// </summary>
        public const string InputDateFormatError = "Date Format is wrong the correct format is MM/DD/YYYY HH:MM:SS";
        public const string InvalidDateError = "Date should be greater than current date.";
        public const string InvalidPassword = "Password is invalid.";
        public const string InValidUserDisplayName = "Invalid User Display Name";
    }
}
