namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Provides <see cref="int"/> access to the exit code for
    /// the remote shell command.
    /// </summary>
    public class SecureShellExitStatus
    {
        /// <summary>
        /// Fields are left at defaults until a set method runs: code 0, null signal and message, no
        /// core dump.
        /// </summary>
        private int _exitCode;
        private string _signalName;
        private bool _coreDumped;
        private string _errorMessage;

        internal SecureShellExitStatus()
        {
        }

        /// <summary>
        /// Gets the exit code for the remote shell
        /// command.
        /// </summary>
        public long ExitCode
        {
            get
            {
                return this._exitCode;
            }
        }

        /// <summary>
        /// Gets the exit signal if the remote shell has
        /// been killed.
        /// </summary>
        public string SignalName
        {
            get
            {
                return this._signalName;
            }
        }

        /// <summary>
        /// Determines whether the remote shell has core dumped.
        /// </summary>
        public bool CoreDumped
        {
            get
            {
                return this._coreDumped;
            }
        }

        /// <summary>
        /// Occasionally, a server might provide a text line explaining the
        /// exit status.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }
        }

        internal void SetExitCode(uint exitCode)
        {
            // The unsigned code is cast to int, so values above Int32.MaxValue come out negative,
            // e.g. 4294967295 reads as -1.
            _exitCode = (int)exitCode;
        }

        /// <summary>
        /// Sets the signal fields only; the exit code keeps whatever value it had before.
        /// </summary>
        internal void SetExitSignal(string signalName, bool coreDumped, string errorMessage)
        {
            _signalName = signalName;
            _coreDumped = coreDumped;
            _errorMessage = errorMessage;
        }
    }
}
