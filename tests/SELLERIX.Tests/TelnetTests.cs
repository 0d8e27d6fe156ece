using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SELLERIX.NetPF3;
using Xunit;

public class TelnetTests
{
    [Fact]
    public void TelnetRefusesOptionsAndReadsThePrompts()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task<byte[]> server = Task.Factory.StartNew(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                // DO ECHO, WILL SUPPRESS-GO-AHEAD, a subnegotiation, then text with an escaped 255.
                byte[] hello = { 255, 253, 1, 255, 251, 3, 255, 250, 24, 1, 255, 240 };
                stream.Write(hello, 0, hello.Length);
                byte[] text = Encoding.ASCII.GetBytes("Welcome\r\nlogin: ");
                stream.Write(text, 0, text.Length);
                byte[] received = new byte[12];
                for (int read = 0; read < received.Length; )
                    read += stream.Read(received, read, received.Length - read);
                text = Encoding.ASCII.GetBytes("\r\nPassword: ");
                stream.Write(text, 0, text.Length);
                return received;
            }
        }, TaskCreationOptions.LongRunning);
        try
        {
            var terminal = new TelnetTerminalControl();
            terminal.Attach(new TelnetClient(IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port));
            terminal.AutoProcessing = false;
            Assert.True(terminal.IsConnected);
            string output = "";
            while (terminal.WaitForData(1000) == ShellProcessingResult.Processed)
                output += terminal.ReceivedData;
            Assert.Equal("Welcome\r\nlogin: ", output);
            Assert.Equal("login: ", terminal.Prompt);

            terminal.SendCommand("user");
            Assert.Equal(ShellProcessingResult.DataReceived, terminal.WaitForData(5000));
            Assert.Equal("\r\nPassword: ", terminal.ReceivedData);
            Assert.Equal("Password: ", terminal.Prompt);
            // WONT ECHO, DONT SUPPRESS-GO-AHEAD, then the command line.
            Assert.Equal(new byte[] { 255, 252, 1, 255, 254, 3, (byte)'u', (byte)'s', (byte)'e', (byte)'r', 13, 10 }, server.Result);
            terminal.Disconnect();
        }
        finally
        {
            listener.Stop();
        }
    }
}
