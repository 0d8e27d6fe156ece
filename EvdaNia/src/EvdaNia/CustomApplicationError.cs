/*
 * Holds the details of an application error and the result of an API call as plain data, with no
 * validation or behaviour of its own. CustomApplicationError wraps each text detail in a property
 * over a private field, while APIGenericResponse exposes public fields directly.
 */
using System;

namespace EvdaNia
{
    public class CustomApplicationError
    {
        /// <summary>
        /// Each backing field starts as an empty string, so a getter returns "" rather than null
        /// until set; a setter stores whatever it is given, null included.
        /// </summary>
        private string applicationName = "";
        private string osType = "";
        private string level = "";
        private string errorCode = "";
        private string customMessage = "";
        private string description1 = "";
        private string description2 = "";
        private string description3 = "";
        private string description4 = "";
        private string description5 = "";

        public string ApplicationName
        {
            get
            {

                return applicationName;
            }
            set
            {
                this.applicationName = value;
            }
        }
        public string OSType
        {
            get
            {

                return osType;
            }
            set
            {
                this.osType = value;
            }
        }
        public string Level
        {
            get
            {

                return level;
            }
            set
            {
                this.level = value;
            }
        }
        public string ErrorCode
        {
            get
            {

                return errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }
        public string CustomMessage
        {
            get
            {

                return customMessage;
            }
            set
            {
                this.customMessage = value;
            }
        }

        /// <summary>
        /// Unlike the text properties, this auto-property has no initialiser and stays null until
        /// an exception is assigned.
        /// </summary>
        public Exception exception { get; set; }

        /// <summary>
        /// The five description slots are independent free-text fields; nothing here fills them in
        /// order or requires any of them.
        /// </summary>
        public string Description1
        {
            get
            {

                return description1;
            }
            set
            {
                this.description1 = value;
            }
        }
        public string Description2
        {
            get
            {

                return description2;
            }
            set
            {
                this.description2 = value;
            }
        }
        public string Description3
        {
            get
            {

                return description3;
            }
            set
            {
                this.description3 = value;
            }
        }
        public string Description4
        {
            get
            {

                return description4;
            }
            set
            {
                this.description4 = value;
            }
        }
        public string Description5
        {
            get
            {

                return description5;
            }
            set
            {
                this.description5 = value;
            }
        }
    }


    /// <summary>
    /// None of these fields has an initialiser, so a new response has Success false and both
    /// ErrorCode and ErrorMessage null until the caller sets them.
    /// </summary>
    public class APIGenericResponse
    {
        // stores success / failure flag
        public Boolean Success;
        // stores error code if any

        public string ErrorCode;
        // stores error message if any

        public string ErrorMessage;
    }
}
