/*
 * Decides whether a peer's certificate chain is accepted: it first checks a process-wide cache of
 * accepted leaf certificates, then validates the chain and, only when validation fails, raises an
 * event so the application can accept the chain or add its root to the trusted store. Rejections
 * are mapped to a TLS acceptance code from the validation status flags.
 */
using System;
using System.ComponentModel;
using System.Collections;
using SELLERIX.NetPF3;
using SELLERIX.Security.Certificates;

namespace SELLERIX.Security
{
    /// <summary>
    /// Validates the certificates sent by the remote end and lets the application decide on invalid ones.
    /// </summary>
    internal class UltimateCertificateValidator : ICertificateVerifier
    {
        /// <summary>
        /// Shared by every validator instance; keys are Base64 leaf-certificate hashes, so once a
        /// certificate is accepted any later connection presenting it skips validation and the
        /// event.
        /// </summary>
        private static readonly Hashtable AcceptedCertificates = new Hashtable();

        private AsyncOperation _asyncOp;
        private readonly object _sender;
        private readonly EventHandler<CertificateReceivedEventArgs> _handler;

        internal UltimateCertificateValidator(AsyncOperation asyncOp, object sender, 
            EventHandler<CertificateReceivedEventArgs> handler)
        {
            this._asyncOp = asyncOp;
            this._sender = sender;
            this._handler = handler;
        }
        
        #region ICertificateVerifier Members

        TlsCertificateAcceptance ICertificateVerifier.Verify(TlsSocket socket, 
            string commonName, CertificateChain certificateChain)
        {
            if (SecuritySettings.MediumTrust)
                return TlsCertificateAcceptance.Accept;

            // Index 0 is treated as the peer's own certificate and the last index as the root.
            Certificate serverCertificate = certificateChain[0];

            string stringHash = Convert.ToBase64String(serverCertificate.GetCertHash());
            if (AcceptedCertificates.Contains(stringHash))
                return TlsCertificateAcceptance.Accept;

            if (socket.Parameters.Entity == TlsConnectionEnd.Server)
            {
                // When this socket is the server end, the chain came from a client, so no common
                // name is passed to Validate.
                commonName = null;
            }

            ValidationResult result = certificateChain.Validate(commonName, ValidationOptions.None);
            CertificateReceivedEventArgs e = new CertificateReceivedEventArgs(this._asyncOp, 
                certificateChain, result.Status, result.ErrorCode);

            if (!result.Valid)
            {
                if (this._handler != null)
                    this._handler(this._sender, e);

                // Setting AddToTrustedRoot also sets Accept, so a chain whose root is added to the
                // store is also accepted and cached below.
                if (e.AddToTrustedRoot)
                {
                    CertificateStore CA = new CertificateStore(CertificateStoreNameType.Root);

                    Certificate rootCertificate = certificateChain[certificateChain.Count - 1];
                    CA.AddCertificate(rootCertificate);
                }

                if (e.Accept)
                {
                    AcceptedCertificates.Add(stringHash, true);
                    return TlsCertificateAcceptance.Accept;
                }
                else
                {
                    // Flags are tested in this order, so a status with both TimeNotValid and
                    // Revoked yields Expired; an invalid status with none of the listed flags
                    // falls back to UnknownAuthority.
                    if ((result.Status & CertificateVerificationStatus.TimeNotValid) != 0)
                        return TlsCertificateAcceptance.Expired;
                    else if ((result.Status & CertificateVerificationStatus.Revoked) != 0)
                        return TlsCertificateAcceptance.Revoked;
                    else if ((result.Status & (CertificateVerificationStatus.RootNotTrusted 
                        | CertificateVerificationStatus.IncompleteChain 
                        | CertificateVerificationStatus.UnknownCA)) != 0)
                        return TlsCertificateAcceptance.UnknownAuthority;
                    else if ((result.Status & (CertificateVerificationStatus.UnknownError 
                        | CertificateVerificationStatus.Malformed)) != 0)
                        return TlsCertificateAcceptance.Other;
                    else
                        return TlsCertificateAcceptance.UnknownAuthority;
                }
            }
            else
            {
                return TlsCertificateAcceptance.Accept;
            }
        }

        #endregion
    }
}
