using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SELLERIX.NetPF3;
using SELLERIX.Security.Cryptography;
using Xunit;

public class SshTransportTests
{
    private static byte[] Payload(Packet packet)
    {
        var output = new EnhancedMemoryStream(Encoding.UTF8);
        packet.Write(output);
        return output.ToArray();
    }

    [Fact]
    public void PacketWrittenIsReadBackByParser()
    {
        byte[] payload = Payload(new TransportDisconnect((uint)SshDisconnectReason.DisconnectByApplication, "Bye..."));
        Assert.Equal(new byte[] { 1, 0, 0, 0, 11, 0, 0, 0, 3, (byte)'B', (byte)'y', (byte)'e', 0, 0, 0, 0 }, payload);

        var read = new TransportDisconnect(payload, 0, payload.Length, Encoding.UTF8);
        Assert.Equal(SshDisconnectReason.DisconnectByApplication, read.Reason);
        Assert.Equal("Bye", read.Description);

        byte[] request = Payload(new ConnectGlobalRequest(ConnectGlobalRequest.TcpIpForward, true, "localhost", 8022));
        var parser = new PacketParser(request, 0, request.Length, Encoding.ASCII);
        Assert.Equal((byte)PacketType.SSH_MSG_GLOBAL_REQUEST, parser.ReadByte());
        Assert.Equal(new[] { "tcpip-forward" }, parser.ReadNameList());
        Assert.True(parser.ReadBoolean());
        Assert.Equal("localhost", parser.ReadString());
        Assert.Equal(8022u, parser.ReadUInt32());

        var ex = Assert.Throws<SecureShellException>(() => new TransportDisconnect(payload, 0, payload.Length - 1, Encoding.UTF8));
        Assert.Equal(SshDisconnectReason.ProtocolError, ex.Reason);
    }

    private static IHashTransform Hmac(byte[] key)
    {
        var algorithm = new HashingAlgorithm(HashingAlgorithmId.SHA1) { KeyMode = HashingAlgorithmKeyMode.HMAC };
        algorithm.SetKey(key);
        return algorithm.CreateTransform();
    }

    private static ICryptoTransform Aes128Ctr(byte[] key, byte[] iv)
    {
        var aes = Aes.Create();
        aes.Mode = CipherMode.ECB;
        aes.Padding = PaddingMode.None;
        return new CtrTransform(aes.CreateEncryptor(key, null), (byte[])iv.Clone());
    }

    [Fact]
    public void CtrEncryptsAPartialLastBlockAsTheStartOfAWholeOne()
    {
        byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        byte[] iv = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
        byte[] input = Enumerable.Range(0, 32).Select(i => (byte)(i * 5)).ToArray();
        byte[] whole = new byte[32];
        byte[] part = new byte[20];
        Aes128Ctr(key, iv).TransformBlock(input, 0, 32, whole, 0);

        Assert.Equal(20, Aes128Ctr(key, iv).TransformBlock(input, 0, 20, part, 0));
        Assert.Equal(whole.Take(20), part);
    }

    [Fact]
    public void ConnectionStatesFrameEncryptMacAndCompressPackets()
    {
        byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        byte[] iv = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
        byte[] macKey = Enumerable.Range(50, 20).Select(i => (byte)i).ToArray();
        var writer = new ConnectionStateWrite(null, Hmac(macKey), Aes128Ctr(key, iv), true);
        var reader = new ConnectionStateRead(null, Hmac(macKey), Aes128Ctr(key, iv), true);
        writer.StartCompression();
        reader.StartCompression();

        for (int n = 0; n < 3; n++)
        {
            byte[] payload = Payload(new ChannelData(7, Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("ls -l /var/log; ", 40 + n))), 0, 640 + 16 * n));
            byte[] wire = new byte[4096];
            int length = writer.EncodePacket(payload, payload.Length, wire);
            Assert.True(length < payload.Length, "compressed");
            Assert.Equal(0, (length - 20) % 16);

            Assert.Equal(length, reader.DecodeHeader(wire));
            byte[] data;
            int count = reader.DecodePacket(wire, out data);
            Assert.Equal(payload, data.Take(count).ToArray());
        }
        Assert.Equal(3u, writer.Sequence);
        Assert.Equal(3u, reader.Sequence);

        byte[] last = Payload(TransportIgnore.Empty);
        byte[] tampered = new byte[4096];
        int total = writer.EncodePacket(last, last.Length, tampered);
        tampered[total - 1] ^= 1;
        reader.DecodeHeader(tampered);
        byte[] ignored;
        Assert.Equal(SshDisconnectReason.MacError, Assert.Throws<SecureShellException>(() => reader.DecodePacket(tampered, out ignored)).Reason);
    }

    [Fact]
    public void SecurityParametersDeriveKeysAsRfc4253()
    {
        byte[] K = Enumerable.Range(0, 129).Select(i => (byte)(i * 7 + 1)).ToArray();
        byte[] H = Enumerable.Range(0, 20).Select(i => (byte)(255 - i)).ToArray();
        byte[] sessionId = Enumerable.Range(0, 20).Select(i => (byte)(i * 3)).ToArray();
        byte[] kh = new byte[] { 0, 0, 0, 129 }.Concat(K).Concat(H).ToArray();

        using (var sha1 = SHA1.Create())
        {
            byte[] k1 = sha1.ComputeHash(kh.Concat(new[] { (byte)'C' }).Concat(sessionId).ToArray());
            byte[] k2 = sha1.ComputeHash(kh.Concat(k1).ToArray());
            var parameters = new SecurityParameters(new HashingAlgorithm(HashingAlgorithmId.SHA1).CreateTransform(), K, H, sessionId);

            Assert.Equal(k1.Take(16), parameters.DeriveKey('C', 16));
            Assert.Equal(k1.Concat(k2).Take(32), parameters.DeriveKey('C', 32));
            byte[] k3 = sha1.ComputeHash(kh.Concat(k1).Concat(k2).ToArray());
            Assert.Equal(k1.Concat(k2).Concat(k3).Take(50), parameters.DeriveKey('C', 50));
        }
    }

    private static byte[] Blob(params object[] fields)
    {
        var output = new EnhancedMemoryStream(Encoding.ASCII);
        Packet.Write(output, fields);
        return output.ToArray();
    }

    /// <summary>An mpint: big-endian, with a zero byte in front when the top bit is set.</summary>
    private static byte[] Mpint(byte[] value) => value[0] >= 0x80 ? new byte[] { 0 }.Concat(value).ToArray() : value;

    [Fact]
    public void HostKeyBlobsVerifyServerSignatures()
    {
        byte[] H = Encoding.ASCII.GetBytes("exchange hash H");
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            RSAParameters p = rsa.ExportParameters(false);
            var key = new SecureShellPublicKey(Blob("ssh-rsa", Mpint(p.Exponent), Mpint(p.Modulus)));
            byte[] signature = rsa.SignData(H, "SHA1");
            Assert.Equal("ssh-rsa", key.KeyAlgorithmId);
            Assert.True(key.VerifySignature(H, Blob("ssh-rsa", signature), SELLERIX.Security.Certificates.HashAlgorithmType.SHA1));
            signature[5] ^= 1;
            Assert.False(key.VerifySignature(H, Blob("ssh-rsa", signature), SELLERIX.Security.Certificates.HashAlgorithmType.SHA1));
        }
        using (var dsa = new DSACryptoServiceProvider(1024))
        {
            DSAParameters p = dsa.ExportParameters(false);
            var key = new SecureShellPublicKey(Blob("ssh-dss", Mpint(p.P), Mpint(p.Q), Mpint(p.G), Mpint(p.Y)));
            Assert.True(key.VerifySignature(H, Blob("ssh-dss", dsa.SignData(H)), SELLERIX.Security.Certificates.HashAlgorithmType.SHA1));
            Assert.False(key.VerifySignature(H.Reverse().ToArray(), Blob("ssh-dss", dsa.SignData(H)), SELLERIX.Security.Certificates.HashAlgorithmType.SHA1));
        }
    }
}
