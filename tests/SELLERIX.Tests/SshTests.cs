using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SELLERIX.NetPF3;
using SELLERIX.Security.Cryptography;
using Xunit;

/// <summary>
/// The SSH client against the private sshd (.ci/sshd.sh); SSH_TEST_HOST/PORT/USER/PASSWORD
/// point it elsewhere.
/// </summary>
public class SshTests
{
    private static string Env(string name, string value) => Environment.GetEnvironmentVariable(name) ?? value;
    private static readonly string Host = Env("SSH_TEST_HOST", "127.0.0.1");
    private static readonly int Port = int.Parse(Env("SSH_TEST_PORT", "2222"));
    private static readonly string User = Env("SSH_TEST_USER", "sshtest");
    private static readonly string Password = Env("SSH_TEST_PASSWORD", "Sshtest#123");

    private static SshClient Login()
    {
        var ssh = new SshClient { Timeout = 20000 };
        ssh.Connect(Host, Port);
        ssh.Authenticate(User, Password);
        return ssh;
    }

    private static string ReadToEnd(SecureShellChannel channel)
    {
        var text = new StringBuilder();
        byte[] buffer = new byte[10000];
        int count;
        while ((count = channel.Receive(buffer, 0, buffer.Length, 20000)) > 0)
            text.Append(Encoding.UTF8.GetString(buffer, 0, count));
        Assert.Equal(0, count);
        return text.ToString();
    }

    [Fact]
    public void ExecRunsACommandAndReadsItsOutput()
    {
        SshClient ssh = Login();
        try
        {
            Assert.True(ssh.IsConnected);
            SecureShellChannel channel = ssh.Connection.OpenSession();
            channel.Request(ChannelRequest.Exec, true, "echo hello from $USER; seq 1 20000 | wc -c; echo oops >&2");
            string output = ReadToEnd(channel);
            Assert.Contains("hello from " + User, output);
            Assert.Contains("108894", output);
            Assert.Contains("oops", output);
        }
        finally
        {
            ssh.Disconnect();
        }
        Assert.False(ssh.IsConnected);
    }

    [Theory]
    [InlineData(SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup14SHA1, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionMode.CBC, false)]
    [InlineData(SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup1SHA1, SecureShellEncryptionAlgorithm.TripleDES, SecureShellEncryptionMode.CBC, true)]
    [InlineData(SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA1, SecureShellEncryptionAlgorithm.AES, SecureShellEncryptionMode.CTR, true)]
    public void KeyExchangesCiphersAndCompressionCarryMoreThanTheWindow(SecureShellKeyExchangeAlgorithm kex, SecureShellEncryptionAlgorithm cipher, SecureShellEncryptionMode mode, bool compression)
    {
        var ssh = new SshClient { Timeout = 20000 };
        ssh.Config.KeyExchangeAlgorithms = kex;
        ssh.Config.EncryptionAlgorithms = cipher;
        ssh.Config.EncryptionModes = mode;
        ssh.Config.CompressionEnabled = compression;
        ssh.Connect(Host, Port);
        try
        {
            ssh.Authenticate(User, Password);
            SecureShellChannel channel = ssh.Connection.OpenSession();
            channel.Request(ChannelRequest.Exec, true, "head -c 3000000 /dev/zero | tr '\\0' x; echo end");
            string output = ReadToEnd(channel);
            Assert.Equal(3000004, output.Length);
            Assert.EndsWith("xxend\n", output);
        }
        finally
        {
            ssh.Disconnect();
        }
    }

    [Fact]
    public void WrongPasswordIsRefusedAndTheConnectionStaysUsable()
    {
        var ssh = new SshClient();
        ssh.Connect(Host, Port);
        var e = Assert.Throws<SecureShellException>(() => ssh.Authenticate(User, Password + "x"));
        Assert.Equal(SshDisconnectReason.NoMoreAuthMethodsAvailable, e.Reason);
        Assert.True(ssh.IsConnected);
        ssh.Authenticate(User, Password);
        ssh.Disconnect();
    }

    [Fact]
    public void TunnelCarriesBytesBothWays()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task server = Task.Factory.StartNew(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                byte[] data = new byte[70000];
                for (int read = 0; read < data.Length; )
                    read += stream.Read(data, read, data.Length - read);
                byte[] reply = Encoding.ASCII.GetBytes("got " + data.Length + " bytes ending " + (char)data[data.Length - 1]);
                stream.Write(reply, 0, reply.Length);
            }
        }, TaskCreationOptions.LongRunning);
        SshClient ssh = Login();
        try
        {
            SecureShellChannel channel = ssh.Connection.OpenTcpIpTunnel(IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port);
            byte[] data = new byte[70000];
            data[data.Length - 1] = (byte)'Z';
            Assert.Equal(data.Length, channel.Send(data, 0, data.Length));
            Assert.Equal("got 70000 bytes ending Z", ReadToEnd(channel));
            channel.Close();
            Assert.True(server.Wait(5000));
        }
        finally
        {
            ssh.Disconnect();
            listener.Stop();
        }
    }

    [Fact]
    public void ChannelSocketConnectsThroughTheTunnel()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task server = Task.Factory.StartNew(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                byte[] data = new byte[4];
                int read = client.GetStream().Read(data, 0, data.Length);
                client.GetStream().Write(data, 0, read);
            }
        }, TaskCreationOptions.LongRunning);
        SshClient ssh = Login();
        try
        {
            var socket = new SshChannelSocket(ssh.Connection);
            IAsyncResult connect = socket.BeginConnect(IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port, null, null);
            socket.EndConnect(connect);
            Assert.True(socket.Connected);
            socket.Send(Encoding.ASCII.GetBytes("ping"), 0, 4, SocketFlags.None);
            Assert.True(socket.Poll(10000000, SelectMode.SelectRead));
            Assert.Equal(4, socket.Available);
            byte[] reply = new byte[10];
            Assert.Equal("ping", Encoding.ASCII.GetString(reply, 0, socket.Receive(reply, 0, reply.Length, SocketFlags.None)));
            socket.Close();
        }
        finally
        {
            ssh.Disconnect();
            listener.Stop();
        }
    }

    [Fact]
    public void TunnelToAClosedPortIsRefused()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        SshClient ssh = Login();
        try
        {
            Assert.Throws<SecureShellException>(() => ssh.Connection.OpenTcpIpTunnel(IPAddress.Loopback.ToString(), port));
            Assert.True(ssh.IsConnected);
        }
        finally
        {
            ssh.Disconnect();
        }
    }

    [Fact]
    public void VirtualTerminalShellAnswersEcho()
    {
        SshClient ssh = Login();
        try
        {
            var terminal = new VirtualTerminal(ssh, 250, 30);
            terminal.SetScreenSize(200, 30);
            terminal.SendCommand("echo $((6*7)) $TERM $COLUMNS");
            string output = "";
            while (!output.Contains("42 dumb 200") && terminal.WaitForData(5000) == ShellProcessingResult.DataReceived)
                output += terminal.ReceivedData;
            Assert.Contains("42 dumb 200", output);
            Assert.DoesNotContain("\x1B", output);
        }
        finally
        {
            ssh.Disconnect();
        }
    }

    [Fact]
    public void HostKeyRejectedByTheHandlerEndsTheConnection()
    {
        var connection = new SecureShellConnection();
        string algorithm = null;
        connection.HostKeyVerifying += (sender, e) => algorithm = e.HostKeyAlgorithm;
        var ex = Assert.Throws<SecureShellException>(() => connection.Connect(Host, Port));
        Assert.Equal(SshDisconnectReason.HostKeyNotVerifiable, ex.Reason);
        Assert.Equal("ssh-rsa", algorithm);
    }

    private static byte[] Payload(Packet packet)
    {
        var output = new EnhancedMemoryStream(Encoding.ASCII);
        packet.Write(output);
        return output.ToArray();
    }

    [Fact]
    public void KexInitIsBuiltParsedAndNegotiated()
    {
        var client = new TransportKexInit(new SecureShellConfig(), "SSH-2.0-OpenSSH_9.2");
        var serverConfig = new SecureShellConfig
        {
            KeyExchangeAlgorithms = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup14SHA1 | SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup1SHA1,
            MacAlgorithms = SecureShellMacAlgorithm.MD5,
        };
        byte[] wire = Payload(new TransportKexInit(serverConfig, "SSH-2.0-Test"));
        var server = new TransportKexInit(wire, 0, wire.Length, Encoding.ASCII);

        SecureShellKeyExchangeAlgorithm kex;
        SecureShellHostKeyAlgorithm hostKey;
        IHashTransform hash;
        Assert.IsType<SshDiffieHellmanOakleyNegotiation>(server.GetNegotiation(client, out kex, out hostKey, out hash));
        Assert.Equal(SecureShellKeyExchangeAlgorithm.DiffieHellmanGroup14SHA1, kex);
        Assert.Equal(SecureShellHostKeyAlgorithm.RSA, hostKey);
        Assert.Equal(160, hash.HashSize);
        Assert.Equal("aes256-ctr", server.GetClientToServerEncryption(client).Name);
        Assert.Equal("hmac-md5", server.GetServerToClientMac(client).Name);
        Assert.Null(server.GetServerToClientCompression(client));

        // OpenSSH 4 servers get no CTR ciphers; no common key exchange gives no negotiation.
        var oldClient = new TransportKexInit(new SecureShellConfig(), "SSH-2.0-OpenSSH_4.3");
        Assert.Equal("aes256-cbc", server.GetClientToServerEncryption(oldClient).Name);
        var dhOnly = new TransportKexInit(new SecureShellConfig { KeyExchangeAlgorithms = SecureShellKeyExchangeAlgorithm.DiffieHellmanGroupExchangeSHA1 }, "SSH-2.0-Test");
        Assert.Null(server.GetNegotiation(dhOnly, out kex, out hostKey, out hash));
    }
}
