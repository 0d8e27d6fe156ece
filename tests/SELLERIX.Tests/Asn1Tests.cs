using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using DistributionPointName = Org.BouncyCastle.Asn1.X509.DistributionPointName;
using SELLERIX.NetPF3;
using SELLERIX.Security.Certificates;
using SELLERIX.Security.Cryptography;
using SELLERIX.Security.Cryptography.Pkcs;
using Xunit;

public class Asn1Tests
{
    [Fact]
    public void CrlDistributionPointsEncodeAsDerAndDecodeBack()
    {
        var points = new CrlDistributionPointCollection();
        points.Add(new CrlDistributionPoint("http://127.0.0.1/a.crl"));
        points.Add(new CrlDistributionPoint("ldap://localhost/b"));
        byte[] der = Asn1Encoder.Encode(points);

        // the same structure as BouncyCastle writes it
        var name = new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, "http://127.0.0.1/a.crl")));
        var name2 = new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, "ldap://localhost/b")));
        var expected = new CrlDistPoint(new[] { new DistributionPoint(name, null, null), new DistributionPoint(name2, null, null) }).GetDerEncoded();
        Assert.Equal(expected, der);

        var decoded = new CrlDistributionPointCollection();
        Asn1Decoder.Decode(decoded, der);
        Assert.Equal(2, decoded.Count);
        Assert.Equal("http://127.0.0.1/a.crl", decoded[0].Url);
        Assert.Equal("ldap://localhost/b", decoded[1].Url);
    }

    [Fact]
    public void IndefiniteLengthBerIsDecodedAndDerWrittenBack()
    {
        // SEQUENCE (indefinite) { OCTET STRING AA BB, INTEGER 2048 } end-of-contents
        byte[] ber = { 0x30, 0x80, 0x04, 0x02, 0xAA, 0xBB, 0x02, 0x02, 0x08, 0x00, 0x00, 0x00 };
        var parameter = new PBEParameter();
        Asn1Decoder.Decode(parameter, ber);
        Assert.Equal(new byte[] { 0xAA, 0xBB }, parameter.GetSalt());
        Assert.Equal(2048, parameter.IterationCount);
        Assert.Equal(new byte[] { 0x30, 0x08, 0x04, 0x02, 0xAA, 0xBB, 0x02, 0x02, 0x08, 0x00 }, Asn1Encoder.Encode(parameter));
    }

    [Theory]
    [InlineData(new byte[] { 0x30, 0x05, 0x04, 0x02, 0xAA })]              // length past the end
    [InlineData(new byte[] { 0x30, 0x04, 0x04, 0x02, 0xAA, 0xBB })]        // salt only
    [InlineData(new byte[] { 0x02, 0x01, 0x05 })]                          // INTEGER where a SEQUENCE belongs
    [InlineData(new byte[] { 0x30, 0x80, 0x04, 0x02, 0xAA, 0xBB })]        // no end-of-contents
    public void MalformedOrUnexpectedDataIsRejected(byte[] data)
    {
        Assert.ThrowsAny<CryptographicException>(() => Asn1Decoder.Decode(new PBEParameter(), data));
    }

    [Fact]
    public void GssApiResponseCarriesTheMechanismOid()
    {
        // byte SSH_MSG_USERAUTH_GSSAPI_RESPONSE, string DER of 1.2.840.113554.1.2.2 (Kerberos 5)
        byte[] oid = { 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x12, 0x01, 0x02, 0x02 };
        byte[] packet = new byte[5 + oid.Length];
        packet[0] = DefaultPacket.SSH_MSG_USERAUTH_GSSAPI_RESPONSE;
        packet[4] = (byte)oid.Length;
        oid.CopyTo(packet, 5);

        var response = new UserAuthGssApiResponse(packet, 0, packet.Length, Encoding.ASCII);
        Assert.Equal("1.2.840.113554.1.2.2", response.Mechanism.Value);
        // arcs under 2 take the first octet past 80 and need more than one byte
        Assert.Equal(new byte[] { 0x06, 0x03, 0x88, 0x37, 0x03 }, Asn1Encoder.Encode(new OidNode(new ObjectIdentifier("2.999.3"))));
        Assert.Equal("2.999.3", ObjectIdentifier.Parse(new byte[] { 0x06, 0x03, 0x88, 0x37, 0x03 }).Value);
        Assert.Throws<CryptographicException>(() => new ObjectIdentifier("1.40.2"));
    }

    [Fact]
    public void CertificateExtensionsAreFoundByOid()
    {
        // SEQUENCE { SEQUENCE { basicConstraints, critical TRUE, OCTET STRING { SEQUENCE {} } },
        //            SEQUENCE { keyUsage, OCTET STRING { BIT STRING 05 A0 } } }
        byte[] der =
        {
            0x30, 0x1D,
            0x30, 0x0C, 0x06, 0x03, 0x55, 0x1D, 0x13, 0x01, 0x01, 0xFF, 0x04, 0x02, 0x30, 0x00,
            0x30, 0x0D, 0x06, 0x03, 0x55, 0x1D, 0x0F, 0x04, 0x06, 0x03, 0x04, 0x05, 0xA0, 0x00, 0x00,
        };
        var extensions = new CertificateExtensionCollection(der);
        Assert.Equal(2, extensions.Count);
        Assert.True(extensions["2.5.29.19"].Critical);
        Assert.False(extensions["2.5.29.15"].Critical);
        Assert.Equal(new byte[] { 0x03, 0x04, 0x05, 0xA0, 0x00, 0x00 }, extensions["2.5.29.15"].Value);
        Assert.Null(extensions["2.5.29.17"]);
        Assert.Equal(der, Asn1Encoder.Encode(extensions));
    }
}
