using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security
{
    /// <summary>
    /// Passes the distinguished names sent by the SELLERIX.Security.Net.Server.Server.SecureTcpClient 
    /// instance to indicate all certificates it trusts with current SELLERIX.Security.Net.Server.Server instance.
    /// </summary>
    public class CertificateRequiredEventArgs : AsyncEventArgs
    {
        private X509Certificate2Collection _certificates;

        internal CertificateRequiredEventArgs(AsyncOperation asyncOp, X509Certificate2Collection certs) : base(asyncOp)
        {
            this._certificates = certs;
        }

        /// <summary>
        /// The certificates to send to the remote client instance.
        /// </summary>
        public X509Certificate2Collection Certificates
        {
            get
            {
                return this._certificates;
            }
            set
            {
                this._certificates = value;
            }
        }

        /// <summary>
        /// Returns null when no collection is set. An empty collection still gives a chain, but
        /// with zero certificates.
        /// </summary>
        internal CertificateChain GetCertChain()
        {            
            if (this._certificates == null)
                return null;
            Certificate[] certificates = new Certificate[this._certificates.Count];
            // Certificates are copied from their raw bytes in collection order, so the chain
            // follows the order the handler supplied.
            for (int i = 0; i < this._certificates.Count; ++i)
                certificates[i] = new Certificate(this._certificates[i].RawData);
            return new CertificateChain(certificates);
        }
    }
}
