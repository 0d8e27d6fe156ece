using System;

namespace EvdaNia
{
    /// <summary>
    /// Payload for one screenshot or command log upload, serialized whole to JSON.
    /// </summary>
    public class ImageSessionLog
    {
        public string SessionID = "";
        public string CommandTyped = "";
        public string CommandResponse = "";
        public bool IsCommandLogData = true;
        public byte[] ImageLog = null;
        public string LogNo = "";
        public bool IsCustomLogDateTime = false;
        /// <summary>
        /// Captured when the object is created, not when it is sent.
        /// </summary>
        public DateTime LogDateTime = DateTime.Now;
        public bool ParameterEncryption = true;
        /// <summary>
        /// Set when ImageLog holds GZip-compressed bytes; the receiving API decompresses them.
        /// </summary>
        public bool ImageCompressionEnable = false;
        /// <summary>
        /// Capture time in milliseconds since the Unix epoch; zero when not given.
        /// </summary>
        public long Epcho = 0;
    }
    /// <summary>
    /// Reply envelope shared by the service calls; Result carries the payload.
    /// </summary>
    public class GenericResponse<T>
    {

        public bool Success;
        public string ErrorCode;
        public string ErrorMessage;
        public string Message;
        public string Program = "SELLERIX PAM API";
        public string Version = "1.0";
        /// <summary>
        /// The pattern uses "yyy", which formats the year with at least three digits.
        /// </summary>
        public string DateTime = System.DateTime.Now.ToString("dd/MMM/yyy hh:mm:ss");
        public T Result;
    }
}
