namespace SELLERIX.NetPF3
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides data for the <see cref="SecureShellConnection.HostKeyVerifying"/> event.
    /// </summary>
    [Serializable]
    public class HostKeyVerifyingEventArgs : AsyncEventArgs
    {
        /// <summary>
        /// False by default, so the key is rejected unless a handler sets Accept to true.
        /// </summary>
        private bool _accept;
        private readonly SecureShellPublicKey _serverKey;
        private readonly string _hostKey;
        private readonly string _hostKeyAlgorithm;
        private readonly byte[] _data;

        internal HostKeyVerifyingEventArgs(AsyncOperation asyncOp, SecureShellPublicKey serverKey, byte[] data, string hostKey, string hostKeyAlgorithm)
            : base(asyncOp)
        {
            _serverKey = serverKey;
            // The array is stored and returned as is, not copied, so changes made through
            // HostKeyData are seen by every reader.
            _data = data;
            _hostKey = hostKey;
            _hostKeyAlgorithm = hostKeyAlgorithm;
        }

        /// <summary>
        /// Gets the server's <see cref="SecureShellPublicKey"/>.
        /// </summary>
        public SecureShellPublicKey ServerKey
        {
            get
            {
                return _serverKey;
            }
        }

        /// <summary>
        /// Gets the raw data sent by the server that provides
        /// the key for the host.
        /// </summary>
        public byte[] HostKeyData
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// Gets the public key component of the host key. This information is also included in the
        /// <see cref="HostKeyData"/>.
        /// </summary>
        public string HostKey
        {
            get
            {
                return _hostKey;
            }
        }

        /// <summary>
        /// Gets the algorithm used to produce the host key.
        /// </summary>
        public string HostKeyAlgorithm
        {
            get
            {
                return _hostKeyAlgorithm;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to accept or reject the key.
        /// </summary>
        public bool Accept
        {
            // Handlers set this to true to trust the host key; leaving it unchanged rejects the
            // connection.
            get { return _accept; }
            set { _accept = value; }
        }
    }
}
