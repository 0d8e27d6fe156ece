/*
 * Callback that receives a TlsSocket and the issuer names and returns a CertificateChain.
 */
using SELLERIX.NetPF3;
using SELLERIX.Security.Certificates;

namespace SELLERIX.NetPF3 {
    internal interface ICertificateRequestHandler {
        CertificateChain Request(TlsSocket socket, DistinguishedName[] issuers);
    }
}
