using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SELLERIX.NetPF3;
using SELLERIX.Security.Certificates;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Cryptography.Pkcs;
using Xunit;
using System.Collections;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using CertificationRequest = SELLERIX.Security.Cryptography.Pkcs.CertificationRequest;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;
using X509Extension = Org.BouncyCastle.Asn1.X509.X509Extension;
using X509Extensions = Org.BouncyCastle.Asn1.X509.X509Extensions;

public class CertificateTests
{
    private static readonly byte[] Serial = { 0x01, 0x23, 0x45, 0x67, 0x89 };

    private static readonly GeneralNames LocalhostName = new GeneralNames(new GeneralName(GeneralName.DnsName, "localhost"));

    // Mono has no framework CertificateRequest: the certificate and the request are made with BouncyCastle
    private static X509Certificate2 NewCertificate(RSACryptoServiceProvider key)
    {
        var pair = DotNetUtilities.GetRsaKeyPair(key);
        var name = new X509Name("CN=sellerix test, O=Security");
        var generator = new X509V3CertificateGenerator();
        generator.SetSerialNumber(new BigInteger(1, Serial));
        generator.SetIssuerDN(name);
        generator.SetSubjectDN(name);
        generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
        generator.SetNotAfter(DateTime.UtcNow.AddDays(30));
        generator.SetPublicKey(pair.Public);
        generator.AddExtension(X509Extensions.SubjectAlternativeName, false, LocalhostName);
        generator.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(pair.Public));
        var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));
        var pfx = new Pkcs12StoreBuilder().Build();
        pfx.SetKeyEntry("key", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
        using (var stream = new System.IO.MemoryStream())
        {
            pfx.Save(stream, "pw".ToCharArray(), new SecureRandom());
            return new X509Certificate2(stream.ToArray(), "pw", X509KeyStorageFlags.Exportable);
        }
    }

    private static byte[] NewRequest(RSACryptoServiceProvider key, X509Name subject)
    {
        var pair = DotNetUtilities.GetRsaKeyPair(key);
        var extensions = new Hashtable { { X509Extensions.SubjectAlternativeName, new X509Extension(false, new DerOctetString(LocalhostName)) } };
        var attributes = new DerSet(new AttributePkcs(PkcsObjectIdentifiers.Pkcs9AtExtensionRequest, new DerSet(new X509Extensions(extensions))));
        return new Pkcs10CertificationRequest(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private), subject, pair.Public, attributes).GetEncoded();
    }

    [Fact]
    public void CertificateIsReadThroughTheModel()
    {
        using (var key = new RSACryptoServiceProvider(1024))
        {
            var framework = NewCertificate(key);
            var certificate = new Certificate(framework.RawData);

            Assert.Equal(framework.IssuerName.Name, certificate.GetIssuer().ToString());
            Assert.Contains("CN=sellerix test", certificate.GetIssuer().ToString());
            Assert.Equal(Serial, certificate.GetSerialNumber());
            Assert.Equal(framework.GetCertHash(), certificate.GetCertHash());
            var ski = ((X509SubjectKeyIdentifierExtension)framework.Extensions["2.5.29.14"]).SubjectKeyIdentifier;
            Assert.Equal(CryptoTests.Hex(ski), certificate.GetSubjectKeyIdentifier());
            Assert.Equal(key.ExportParameters(false).Modulus, certificate.GetRSAParameters(false, true).Modulus);
            // PublicKeyInfo encodes the same SubjectPublicKeyInfo that the certificate holds
            Assert.True(Contains(framework.RawData, new PublicKeyInfo(certificate.GetRSAParameters(false, true)).Encode()));
        }
    }

    [Fact]
    public void SelfSignedChainIsNotTrustedAndNameIsChecked()
    {
        using (var key = new RSACryptoServiceProvider(1024))
        {
            var chain = new CertificateChain(new[] { new Certificate(NewCertificate(key).RawData) });

            ValidationResult result = chain.Validate("localhost", ValidationOptions.None);
            Assert.False(result.Valid);
            Assert.NotEqual((CertificateVerificationStatus)0, result.Status & CertificateVerificationStatus.RootNotTrusted);
            Assert.Equal((CertificateVerificationStatus)0, result.Status & CertificateVerificationStatus.CNNotMatch);
            Assert.NotEqual((CertificateVerificationStatus)0, chain.Validate("other.example", ValidationOptions.None).Status & CertificateVerificationStatus.CNNotMatch);

            Assert.Equal(TlsCertificateAcceptance.UnknownAuthority, CertificateVerifier.Default.Verify(new TlsSocket(TlsConnectionEnd.Client), "localhost", chain));
            Assert.Equal(TlsCertificateAcceptance.Accept, CertificateVerifier.AcceptAll.Verify(new TlsSocket(TlsConnectionEnd.Client), "localhost", chain));
        }
    }

    [Fact]
    public void CertificationRequestIsParsedAndItsSignatureVerified()
    {
        using (var key = new RSACryptoServiceProvider(1024))
        {
            var subject = new X509Name(new ArrayList { X509Name.CN, X509Name.O }, new ArrayList { " sellerix   request ", "Security" });
            byte[] der = NewRequest(key, subject);
            string pem = "-----BEGIN NEW CERTIFICATE REQUEST-----\r\n" + Convert.ToBase64String(der, Base64FormattingOptions.InsertLineBreaks) + "\r\n-----END NEW CERTIFICATE REQUEST-----\r\n";

            var request = new CertificationRequest(Encoding.ASCII.GetBytes(pem));
            Assert.Equal(new X500DistinguishedName(new X509Name("CN=sellerix request, O=Security").GetEncoded()).Name, request.Subject.ToString());
            Assert.Equal(new[] { "localhost" }, request.GetAlternativeHostnames());
            Assert.Equal(key.ExportParameters(false).Modulus, request.PublicKey.GetRSAParameters().Modulus);
            Assert.True(request.Validate(new DistinguishedName(subject.GetEncoded())));

            der[der.Length - 1] ^= 1;   // last byte of the signature
            Assert.False(new CertificationRequest(der).Validate(new DistinguishedName(subject.GetEncoded())));
            Assert.Throws<CryptographicException>(() => new CertificationRequest(Encoding.ASCII.GetBytes("-----BEGIN CERTIFICATE REQUEST-----\n!!\n-----END CERTIFICATE REQUEST-----")));
        }
    }

    [Fact]
    public void CertificateFinderFindsTheCertificateInAFilledStore()
    {
        using (var key = new RSACryptoServiceProvider(1024))
        {
            var certificate = new Certificate(NewCertificate(key).RawData);
            var store = new CertificateStore(CertificateStoreNameType.AddressBook);
            try
            {
                store.AddCertificate(certificate);
                var byIssuer = new SubjectIdentifier(certificate.GetIssuer(), certificate.GetSerialNumber());
                var byKey = new SubjectIdentifier(certificate.GetSubjectKeyIdentifier());

                Assert.Equal(certificate.GetCertHash(), CertificateFinder.InternalOnly.Find(byIssuer, store)[0].GetCertHash());
                Assert.Equal(certificate.GetCertHash(), CertificateFinder.InternalOnly.Find(byKey, store)[0].GetCertHash());
                Assert.Null(CertificateFinder.InternalOnly.Find(new SubjectIdentifier(certificate.GetIssuer(), new byte[] { 9 }), store));
                // a finder over chains answers from the chain first
                var chain = new CertificateChain(new[] { certificate });
                Assert.Same(chain, CertificateFinder.CreateFinder(chain).Find(byKey, null));
            }
            finally
            {
                using (var x509 = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser))
                {
                    x509.Open(OpenFlags.ReadWrite);
                    x509.Remove(certificate.Handle);
                }
                store.Dispose();
            }
        }
    }

    [Fact]
    public void RsaKeyExchangeMessageIsDecryptedWithTheCertificateKey()
    {
        using (var key = new RSACryptoServiceProvider(1024))
        using (var serverKey = new AsymmetricKeyAlgorithm())
        {
            var certificate = new Certificate(NewCertificate(key));
            serverKey.ImportKey(new PublicKeyInfo(certificate.GetRSAParameters(false, true)));
            var sent = new ClientKeyExchange(0x0301);
            sent.Encrypt(0x0301, serverKey);
            byte[] wire = new byte[sent.Length];
            sent.CopyTo(wire, 0);
            Assert.Equal((byte)HandshakeType.ClientKeyExchange, wire[0]);
            Assert.Equal(wire.Length - 4, (wire[1] << 16) | (wire[2] << 8) | wire[3]);

            var received = new ClientKeyExchange(wire, 0, wire.Length);
            received.Decrypt(0x0301, certificate);
            Assert.Equal(sent.Random, received.Random);
            Assert.Equal(0x0301, received.ProtocolVersion);
        }
    }

    [Fact]
    public void TlsCertificateRequestCarriesTheAuthorityNames()
    {
        var names = new[] { new DistinguishedName(new X509Name("CN=first CA").GetEncoded()), new DistinguishedName(new X509Name("CN=second CA, O=Security").GetEncoded()) };
        var sent = new SELLERIX.NetPF3.CertificateRequest(names);
        byte[] wire = new byte[sent.Length];
        sent.CopyTo(wire, 0);
        Assert.Equal((byte)HandshakeType.CertificateRequest, wire[0]);
        Assert.Equal(wire.Length - 4, (wire[1] << 16) | (wire[2] << 8) | wire[3]);

        var received = new SELLERIX.NetPF3.CertificateRequest(wire, 0, wire.Length);
        Assert.Equal(names[1].ToString(), received.DistinguishedNames[1].ToString());
        Assert.Equal(2, received.DistinguishedNames.Length);
        Assert.Throws<TlsException>(() => new SELLERIX.NetPF3.CertificateRequest(wire, 0, wire.Length - 1));
    }

    private static bool Contains(byte[] data, byte[] part)
    {
        for (int i = 0; i + part.Length <= data.Length; i++)
        {
            int j = 0;
            while (j < part.Length && data[i + j] == part[j])
                j++;
            if (j == part.Length)
                return true;
        }
        return false;
    }
}
