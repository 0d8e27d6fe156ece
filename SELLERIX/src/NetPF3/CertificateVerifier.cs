using SELLERIX.Security.Certificates;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Only a container for the two shared verifiers below; it is never instantiated.
    /// </summary>
    internal abstract class CertificateVerifier
    {
        #region Public fields

        /// <summary>
        /// Gets an implementation of the <see cref="ICertificateVerifier"/> interface that
        /// accepts any certificate chain, even if it has errors.
        /// </summary>
        public static readonly ICertificateVerifier AcceptAll = new VerifierAcceptAll();

        /// <summary>
        /// Gets an implementation of the <see cref="ICertificateVerifier"/> interface that behaves in default way.
        /// </summary>
        public static readonly ICertificateVerifier Default = new VerifierDefault();

        #endregion

        #region Constructors

        private CertificateVerifier()
        {
            // This method is private to prevent this class from being derived from.
        }

        #endregion

        private sealed class VerifierAcceptAll : ICertificateVerifier
        {
            /// <summary>
            /// Ignores the socket, name and chain and always accepts.
            /// </summary>
            public TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain)
            {
                return TlsCertificateAcceptance.Accept;
            }
        }

        private sealed class VerifierDefault : ICertificateVerifier
        {
            public TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain)
            {
                // We cannot verify the common name on the server side
                if (socket.Parameters.Entity == TlsConnectionEnd.Server)
                    commonName = null;

                ValidationResult result = certificateChain.Validate(commonName, ValidationOptions.None);

                // Status is a flag set and the checks run in this order, so the first matching
                // flag decides. A chain that is both expired and untrusted reports Expired, and a
                // name mismatch is reported only when no time, revocation, trust or format flag is
                // set. Flags not listed map to Other.
                if (result.Valid)
                    return TlsCertificateAcceptance.Accept;
                else if ((result.Status & CertificateVerificationStatus.TimeNotValid) != 0)
                    return TlsCertificateAcceptance.Expired;
                else if ((result.Status & CertificateVerificationStatus.Revoked) != 0)
                    return TlsCertificateAcceptance.Revoked;
                else if ((result.Status & (CertificateVerificationStatus.RootNotTrusted | CertificateVerificationStatus.IncompleteChain | CertificateVerificationStatus.UnknownCA)) != 0)
                    return TlsCertificateAcceptance.UnknownAuthority;
                else if ((result.Status & (CertificateVerificationStatus.UnknownError | CertificateVerificationStatus.Malformed)) != 0)
                    return TlsCertificateAcceptance.Other;
                else if ((result.Status & CertificateVerificationStatus.CNNotMatch) != 0)
                    return TlsCertificateAcceptance.CommonNameMismatch;
                else if ((result.Status & (CertificateVerificationStatus.UnknownRev | CertificateVerificationStatus.OfflineRev)) != 0)
                    return TlsCertificateAcceptance.RevocationCheckFailed;
                else
                    return TlsCertificateAcceptance.Other;
            }
        }
    }
}
