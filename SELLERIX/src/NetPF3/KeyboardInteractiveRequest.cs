namespace SELLERIX.NetPF3
{
    using System;

    /// <summary>
    /// Represents an individual keyboard-interactive request.
    /// </summary>
    [Serializable]
    public class KeyboardInteractiveRequest
    {
        private string _prompt;
        /// <summary>
        /// Null until the caller sets it; the collection sends an empty string in place of null.
        /// </summary>
        private string _response;
        /// <summary>
        /// When false, the client should hide the typed response, as for a password.
        /// </summary>
        private bool _echo;

        /// <summary>
        /// Creates a new instance of the <see cref="KeyboardInteractiveRequest"/> class.
        /// </summary>
        /// <param name="prompt">The prompt.</param>
        /// <param name="echo">A value indiciating to echo the response.</param>
        internal KeyboardInteractiveRequest(string prompt, bool echo)
        {
            _prompt = prompt;
            _echo = echo;
        }

        /// <summary>
        /// Gets the prompt.
        /// </summary>
        public string Prompt
        {
            get
            {
                return _prompt;
            }
        }

        /// <summary>
        /// Gets or sets the response.
        /// </summary>
        public string Response
        {
            get
            {
                return _response;
            }
            set
            {
                _response = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to <i>echo</i> the response.
        /// </summary>
        public bool Echo
        {
            get
            {
                return _echo;
            }
        }
    }
}
