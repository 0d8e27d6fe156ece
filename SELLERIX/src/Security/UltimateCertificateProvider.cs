/*
 * Supplies a client certificate chain on request by raising a CertificateRequiredEventArgs event
 * and converting whatever certificates the handler sets into a CertificateChain.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using SELLERIX.NetPF3;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security
{
    /// <summary>
    /// Provides certificate to the SELLERIX.Security.Net.Server.Server.SecureTcpClient.
    /// </summary>
    internal class UltimateCertificateProvider : ICertificateRequestHandler
    {
        private AsyncOperation _asyncOp;
        private readonly EventHandler<CertificateRequiredEventArgs> _handler;
        private readonly object _sender;

        public UltimateCertificateProvider(AsyncOperation asyncOp, object sender, EventHandler<CertificateRequiredEventArgs> handler)
        {
            this._asyncOp = asyncOp;
            this._sender = sender;
            this._handler = handler;
        }
        #region ICertificateRequestHandler Members
        
        CertificateChain ICertificateRequestHandler.Request(TlsSocket socket, DistinguishedName[] issuers)
        {
            // Without a handler no certificate is offered.
            if (this._handler == null)
                return null;
            // The args start with no certificates, so the handler must set Certificates; leaving
            // it null or empty makes Request return null.
            CertificateRequiredEventArgs e = new CertificateRequiredEventArgs(this._asyncOp, null);
            this._handler(this._sender, e);
            // GetCertChain copies each certificate's raw bytes into a new Certificate, keeping
            // collection order.
            CertificateChain chain = e.GetCertChain();
            if (chain != null && chain.Count > 0)
                return chain;
            return null;            
        }

        #endregion
    }
}
