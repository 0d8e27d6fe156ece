using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security
{
    /// <summary>
    /// Holds the list of certificates sent by the SELLERIX.Security.Net.Server.Server instance with current SecureTcpClient instance.
    /// </summary>
    public class CertificateReceivedEventArgs : AsyncEventArgs
    {
        private readonly X509Certificate2Collection _certificates;
        private readonly CertificateVerificationStatus _status;
        /// <summary>
        /// Starts false, so the connection is rejected unless a handler sets Accept or
        /// AddToTrustedRoot to true.
        /// </summary>
        private bool _accept;
        private bool _trusted;
        private readonly int _errorCode;
        
        internal CertificateReceivedEventArgs(AsyncOperation asyncOp, CertificateChain chain, 
            CertificateVerificationStatus status, int errorCode) : base(asyncOp)
        {
            // Each certificate is rebuilt from its raw bytes, so this collection is separate from
            // the chain and keeps the chain's order. An empty chain gives an empty collection.
            this._certificates = new X509Certificate2Collection();
            for(int i=0; i<chain.Count; ++i)
            {
                this._certificates.Add(new X509Certificate2(chain[i].GetRawCertData()));
            }
            this._status = status;
            this._errorCode = errorCode;
        }

        /// <summary>
        /// Certificates installed on the remote server.
        /// </summary>
        public X509Certificate2Collection ServerCertificates
        {
            get
            {
                return this._certificates;
            }
        }

        /// <summary>
        /// Status of the received certificates.
        /// </summary>
        public CertificateVerificationStatus Status
        {
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Status to accept/reject the connection. Setting to true will allow connection to opened
        /// with the Server.
        /// </summary>
        public bool Accept
        {
            get
            {
                return _accept;
            }
            set
            {
                this._accept = value;
            }
        }

        /// <summary>
        /// Error code for NetSecurity.Status.UnknownError
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
        }

        /// <summary>
        /// Adds the Root certificate of the certificate chain sent to the trusted root. It is 
        /// is recommended that you implement a check before setting this value to true.
        /// </summary>
        public bool AddToTrustedRoot
        {
            get
            {
                return this._trusted;
            }
            set
            {
                this._trusted = value;
                // Trusting the root implies accepting the connection. Setting false does not clear
                // Accept, so an earlier acceptance stands.
                if (value)
                    this._accept = true;
            }
        }
    }
}
