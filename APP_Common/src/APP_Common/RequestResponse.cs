using System;

namespace APP_Common
{
    /// <summary>
    /// Reply envelope of the API with a typed result.
    /// </summary>
    public class RequestResponseNewApi<T>
    {
        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string Message { get; set; }
        public T Result { get; set; }
    }

    /// <summary>
    /// Reply envelope of the API, with the output format and the program that answered.
    /// </summary>
    public class RequestResponseApi : RequestResponseNewApi<object>
    {
        public string OutputFormat { get; set; }
        public string Program { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Builds the success and failure envelopes.
    /// </summary>
    public class RequestResponseStatus
    {
        public RequestResponseApi ResponseSuccess(bool success, string msg, object result, string output_format, string application_name, string version)
        {
            return new RequestResponseApi { Success = success, Message = msg, Result = result, OutputFormat = output_format, Program = application_name, Version = version };
        }

        public RequestResponseApi ResponseFailed(bool success, Exception ex, string msg, string application_name, string version)
        {
            return new RequestResponseApi { Success = success, ErrorCode = CodeConstants.SystemError.ToString(), ErrorMessage = ex.Message, Message = msg, Program = application_name, Version = version };
        }
    }

    /// <summary>
    /// Codes put into the ErrorCode and Message of the replies.
    /// </summary>
    public enum eLogMessageCodes
    {
        ComponentIdIsEmpty = 103,
        InvalidInputParameter = 104,
        InsertSucessfully = 203,
        NoRecordsFound = 204,
        UnhandledException = 902
    }
}
