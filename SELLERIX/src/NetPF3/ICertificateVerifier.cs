/*
 * Callback that returns a TlsCertificateAcceptance for a socket, given a common name and a
 * certificate chain.
 */
using SELLERIX.NetPF3;
using SELLERIX.Security.Certificates;

namespace SELLERIX.NetPF3 {
    internal interface ICertificateVerifier {
        TlsCertificateAcceptance Verify(TlsSocket socket, string commonName,
            CertificateChain certificateChain);
    }
}
