namespace SELLERIX.NetPF3
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides data for keyboard-interactive authentication: the prompts of one round, whose
    /// Response the handler fills in.
    /// </summary>
    [Serializable]
    public class KeyboardInteractiveAuthenticationEventArgs : AsyncEventArgs
    {
        private readonly KeyboardInteractiveRequestCollection _requests;

        internal KeyboardInteractiveAuthenticationEventArgs(AsyncOperation asyncOp, KeyboardInteractiveRequestCollection requests)
            : base(asyncOp)
        {
            _requests = requests;
        }

        public KeyboardInteractiveRequestCollection Requests
        {
            get { return _requests; }
        }
    }
}
