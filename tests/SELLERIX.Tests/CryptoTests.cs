using System;
using System.Security.Cryptography;
using System.Text;
using SELLERIX.Security.Cryptography;
using Xunit;

public class CryptoTests
{
    [Fact]
    public void DiffieHellmanOakleyGroupAgreesOnOneSecret()
    {
        using (var client = new AsymmetricKeyAlgorithm())
        using (var server = new AsymmetricKeyAlgorithm())
        {
            client.GenerateKey(AsymmetricKeyAlgorithmId.DiffieHellman, 2048);
            var group = ((DiffieHellman)client.Asymmetric).ExportParameters(false);
            Assert.Equal(256, group.P.Length);
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xC9, 0x0F, 0xDA, 0xA2 }, Head(group.P, 4, 8));
            server.ImportKey(new DiffieHellmanParameters { P = group.P, G = group.G });

            byte[] e = client.Encrypt(new byte[0]);
            byte[] f = server.Encrypt(new byte[0]);
            Assert.NotEqual(e, f);
            Assert.Equal(client.Decrypt(f), server.Decrypt(e));
        }
    }

    [Fact]
    public void DiffieHellmanRejectsPublicValueOutOfRange()
    {
        using (var client = new AsymmetricKeyAlgorithm())
        {
            client.GenerateKey(AsymmetricKeyAlgorithmId.DiffieHellman, 1024);
            Assert.Throws<CryptographicException>(() => client.Decrypt(new byte[] { 1 }));
            Assert.Throws<CryptographicException>(() => client.GenerateKey(AsymmetricKeyAlgorithmId.DiffieHellman, 1000));
        }
    }

    [Theory]
    // published test vectors: Blowfish (Schneier), Twofish (zero key/block), RC4 ("Key"/"Plaintext")
    [InlineData("Blowfish", "0000000000000000", "0000000000000000", "4EF997456198DD78")]
    [InlineData("Twofish", "00000000000000000000000000000000", "00000000000000000000000000000000", "9F589F5CF6122C32B6BFEC2F2AE8C35A")]
    [InlineData("RC4", "4B6579", "506C61696E74657874", "BBF316E8D940AF0AD3")]
    public void ManagedCiphersMatchKnownVectors(string name, string key, string plain, string cipher)
    {
        using (var alg = CryptoHelper.CreateSymmetricAlgorithm(name, CipherMode.ECB, PaddingMode.None))
        {
            byte[] k = Hex(key), p = Hex(plain);
            var enc = alg.CreateEncryptor(k, null);
            byte[] c = new byte[p.Length];
            Assert.Equal(p.Length, enc.TransformBlock(p, 0, p.Length, c, 0));
            Assert.Equal(Hex(cipher), c);
            Assert.Equal(p, alg.CreateDecryptor(k, null).TransformFinalBlock(c, 0, c.Length));
        }
    }

    [Fact]
    public void BlowfishCbcWithPkcs7PaddingRoundTripsAndRejectsBadPadding()
    {
        using (var alg = CryptoHelper.CreateSymmetricAlgorithm("Blowfish", CipherMode.CBC, PaddingMode.PKCS7))
        {
            alg.GenerateKey();
            alg.GenerateIV();
            byte[] data = Encoding.ASCII.GetBytes("thirteen char");
            byte[] c = alg.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
            Assert.Equal(16, c.Length);
            Assert.Equal(data, alg.CreateDecryptor().TransformFinalBlock(c, 0, c.Length));
            c[15] ^= 0xFF;
            Assert.Throws<CryptographicException>(() => alg.CreateDecryptor().TransformFinalBlock(c, 0, c.Length));
        }
    }

    [Fact]
    public void Md4HashAndAesSupport()
    {
        var md4 = CryptoHelper.CreateHashAlgorithm("MD4");
        Assert.Equal(Hex("A448017AAF21D8525FC10AE87AA6729D"), md4.ComputeHash(Encoding.ASCII.GetBytes("abc")));
        Assert.True(SymmetricKeyAlgorithm.IsSupported(SymmetricKeyAlgorithmId.AES));
        Assert.True(SymmetricKeyAlgorithm.IsSupported(SymmetricKeyAlgorithmId.ArcFour));
    }

    [Fact]
    public void Md5Sha1SignatureOfTlsIsVerifiedAndTamperingDetected()
    {
        var key = new RSAManaged(1024);
        byte[] hash = new byte[36];
        new Random(1).NextBytes(hash);
        byte[] signature = RSAManaged.SignHash(key, hash, "MD5SHA1");

        var rsa = (RSA)CryptoHelper.CreateAsymmetricAlgorithm("RSA");
        rsa.ImportParameters(key.ExportParameters(false));
        Assert.True(CryptoHelper.VerifyHash(rsa, hash, "MD5SHA1", signature));
        signature[5] ^= 1;
        Assert.False(CryptoHelper.VerifyHash(rsa, hash, "MD5SHA1", signature));
    }

    [Fact]
    public void RsaSha256SignatureMatchesFrameworkProvider()
    {
        var key = new RSAManaged(1024);
        byte[] hash = SHA256.Create().ComputeHash(new byte[] { 1, 2, 3 });
        byte[] signature = CryptoHelper.SignHash(key, hash, "SHA256", true);
        var csp = new RSACryptoServiceProvider();
        csp.ImportParameters(key.ExportParameters(false));
        Assert.True(csp.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA256"), signature));
        Assert.True(CryptoHelper.VerifyHash(csp, hash, "SHA256", signature));
    }

    [Fact]
    public void TlsPrfIsMd5AndSha1PHashXored()
    {
        byte[] secret = Encoding.ASCII.GetBytes("secret!");   // odd length: the halves share a byte
        byte[] seed = Encoding.ASCII.GetBytes("seed");
        byte[] actual = new PseudoRandomDeriveBytes(secret, "master secret", seed).GetBytes(48);

        byte[] labelSeed = Concat(Encoding.ASCII.GetBytes("master secret"), seed);
        byte[] md5 = PHash(new HMACMD5(Head(secret, 0, 4)), labelSeed, 48);
        byte[] sha1 = PHash(new HMACSHA1(Head(secret, 3, 4)), labelSeed, 48);
        for (int i = 0; i < 48; i++)
            Assert.Equal((byte)(md5[i] ^ sha1[i]), actual[i]);
    }

    [Fact]
    public void SecurityBuffersKeepTheirDataInUnmanagedMemory()
    {
        var buffers = new SELLERIX.Security.Authentication.SecurityBuffers(2);
        buffers.SetBuffer(0, 2, new byte[] { 1, 2, 3 });
        buffers.SetBuffer(1, 2, null);
        Assert.Equal(new byte[] { 1, 2, 3 }, buffers.GetBuffer(0));
        Assert.Null(buffers.GetBuffer(1));
        Assert.Throws<ArgumentOutOfRangeException>(() => buffers.GetBuffer(2));
        using (var handle = new SELLERIX.Security.Authentication.CredentialHandle())
            Assert.True(handle.IsZero);   // disposing a zero handle makes no secur32 call
    }

    // RFC 2246, 5: P_hash(secret, seed) = HMAC(secret, A(1) + seed) + HMAC(secret, A(2) + seed) + ...
    private static byte[] PHash(HMAC hmac, byte[] seed, int length)
    {
        byte[] output = new byte[0], a = seed;
        while (output.Length < length)
        {
            a = hmac.ComputeHash(a);
            output = Concat(output, hmac.ComputeHash(Concat(a, seed)));
        }
        return Head(output, 0, length);
    }

    private static byte[] Concat(byte[] a, byte[] b)
    {
        byte[] r = new byte[a.Length + b.Length];
        a.CopyTo(r, 0);
        b.CopyTo(r, a.Length);
        return r;
    }

    private static byte[] Head(byte[] a, int offset, int count)
    {
        byte[] r = new byte[count];
        Array.Copy(a, offset, r, 0, count);
        return r;
    }

    internal static byte[] Hex(string s)
    {
        byte[] r = new byte[s.Length / 2];
        for (int i = 0; i < r.Length; i++)
            r[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
        return r;
    }
}
