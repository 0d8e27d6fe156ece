using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using EvdaNia;
using IxleVel;
using TalveRel;
using TalveRel.APICalling;
using TalveRel.LogImages;
using Xunit;

namespace Desktop.Tests
{
    public class TalveRelTests
    {
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string Repo(params string[] parts)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Security.sln")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(new[] { dir }.Concat(parts).ToArray());
        }

        static string Run(string file, string arguments, int timeoutMs)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(timeoutMs), "still running: " + output);
                return output;
            }
        }

        [Fact]
        public void CompressedSessionImageReadsBackThroughGZip()
        {
            byte[] raw = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("frame-0001 ", 500)));

            byte[] packed = new LogImage_CL().CompressBytes(raw);

            MemoryStream back = new MemoryStream();
            using (GZipStream gzip = new GZipStream(new MemoryStream(packed), CompressionMode.Decompress))
                gzip.CopyTo(back);
            Assert.Equal(raw, back.ToArray());
            Assert.True(packed.Length < raw.Length / 10);
        }

        [Fact]
        public void TokenRequestPostsTheDecryptedCredentialsInBase64()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            string[] received = new string[3];
            Thread server = new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                received[0] = ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath;
                received[1] = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                received[2] = ctx.Request.ContentType;
                byte[] reply = Encoding.UTF8.GetBytes("{\"access_token\":\"tok-42\",\"token_type\":\"bearer\"}");
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }) { IsBackground = true };
            server.Start();
            try
            {
                EncryptionDecryption cipher = new EncryptionDecryption("");
                WebApiCall<ImageSessionLog> call = new WebApiCall<ImageSessionLog>(false, url.TrimEnd('/'), cipher.EncryptText("apiuser"), cipher.EncryptText("Api#Pass1"));

                Assert.Equal("tok-42", call.GetToken());
                Assert.Equal("POST /sellerixToken", received[0]);
                Assert.Equal("username=" + Convert.ToBase64String(Encoding.UTF8.GetBytes("apiuser")) + "&password="
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes("Api#Pass1")) + "&grant_type=password", received[1]);
                Assert.Equal("application/x-www-form-urlencoded", received[2]);
            }
            finally
            {
                WebAPIParam.PAMAPIURL = WebAPIParam.apiUser = WebAPIParam.apiXwd = "";
                listener.Close();
            }
        }

        [Fact]
        public void GeneratedPasswordsKeepLengthAndPositionRules()
        {
            const string specials = "@#$&`!*-_?";
            for (int i = 0; i < 100; i++)
            {
                RandomStringGenerator generator = new RandomStringGenerator(true, true, true, true)
                {
                    MinUpperCaseCharacters = 2, MinLowerCaseCharacters = 2, MinNumericCharacters = 2, MinSpecialCharacters = 2,
                    mbolIsFirstUpperCase = true, mbolIsEnsureSymbolInMiddle = true, mbolIsLastLowerCase = true
                };
                string password = generator.Generate(12);

                Assert.Equal(12, password.Length);
                Assert.True(char.IsUpper(password[0]) && specials.IndexOf(password[5]) >= 0 && char.IsLower(password[11]), password);
            }

            string patterned = new RandomStringGenerator(true, true, true, true).Generate("LlnsLlns");
            Assert.Equal("LlnsLlns", new string(patterned.Select(c => char.IsUpper(c) ? 'L' : char.IsLower(c) ? 'l' : char.IsDigit(c) ? 'n' : specials.IndexOf(c) >= 0 ? 's' : '?').ToArray()));

            RandomStringGenerator tooMany = new RandomStringGenerator(true, true, true, true) { MinUpperCaseCharacters = 5, MinNumericCharacters = 5, mbolIsFirstUpperCase = true };
            Assert.Contains("greater than length", Assert.Throws<ArgumentException>(() => tooMany.Generate(8)).Message);
        }

        [Fact]
        public void OneGeneratorKeepsItsRulesOverRepeatedCalls()
        {
            RandomStringGenerator digitFirst = new RandomStringGenerator(true, true, true, true) { mbolIsFirstNumeric = true, mbolIsMiddleUpperCase = true, mbolIsMiddleLowerCase = true, mbolIsLastLowerCase = true };
            RandomStringGenerator noRepeat = new RandomStringGenerator(true, true, true, true) { mbolIsnonrepeatative = true, mbolIsFirstUpperCase = true, mbolIsMiddleUpperCase = true, mbolIsMiddleLowerCase = true, mbolIsLastLowerCase = true };
            for (int i = 0; i < 12; i++)
            {
                Assert.Equal(8, digitFirst.Generate(8).Length);
                Assert.Equal(12, noRepeat.Generate(12).Length);
            }
            Assert.Equal(0, digitFirst.MinNumericCharacters);
        }

        [Fact]
        public void TimesWithSecondsAndTwelveAmConvertToTheirHour()
        {
            Assert.Equal(new TimeSpan(13, 30, 0), CommonFunctions.ConvertStringToTimespan("1:30:00 PM"));
            Assert.Equal(new TimeSpan(0, 15, 0), CommonFunctions.ConvertStringToTimespan("12:15:00 AM"));
        }

        [Fact]
        public void FileStorageReadsAFilesBytes()
        {
            string file = Path.GetTempFileName();
            byte[] content = Enumerable.Range(0, 200000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(file, content);
            try
            {
                Assert.Equal(content, ARCOSFileStorage.Instance().ReadBytesFromFile(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HsmKeysComeFromTheKeyApiWithAToken()
        {
            int port = FreePort();
            string url = "http://127.0.0.1:" + port;
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Repo("stubs", "HSMServer", "bin", "Debug", "net10.0", "HSMServer.dll") + "\" --urls " + url)
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(start))
            {
                try
                {
                    Stopwatch wait = Stopwatch.StartNew();
                    while (true)
                    {
                        try { new TcpClient("127.0.0.1", port).Close(); break; }
                        catch (SocketException) { Assert.True(wait.Elapsed.TotalSeconds < 30, "HSM stand-in did not start"); Thread.Sleep(200); }
                    }
                    HSMCommonFunction hsm = new HSMCommonFunction();
                    MethodInfo token = typeof(HSMCommonFunction).GetMethod("GenerateToken", BindingFlags.NonPublic | BindingFlags.Instance);
                    MethodInfo read = typeof(HSMCommonFunction).GetMethod("ReadDataFromHSM", BindingFlags.NonPublic | BindingFlags.Instance);

                    Assert.Null(token.Invoke(hsm, new object[] { url, "hsmapi", "wrong" }));
                    string bearer = (string)token.Invoke(hsm, new object[] { url, "hsmapi", "Hsm#api1" });
                    Assert.False(string.IsNullOrEmpty(bearer));

                    var keys = (List<UtimacoHSMData>)read.Invoke(hsm, new object[] { url, bearer, new UtimacoInput { HSMLabel = "PAMKEYS", HSMPwd = "Slot#pwd1", HSMSlot = 1 } });
                    Assert.Equal(new[] { "c2xvdDEtdWRlazEtMjAyNQ==", "c2xvdDEtdWRlazEtMjAyNg==" }, keys.Select(k => k.Udek1).ToArray());
                    Assert.Equal(new[] { "2025-12-31", "" }, keys.Select(k => k.EndDate).ToArray());
                    Assert.Null(read.Invoke(hsm, new object[] { url, bearer, new UtimacoInput { HSMLabel = "PAMKEYS", HSMPwd = "bad", HSMSlot = 1 } }));
                }
                finally
                {
                    server.Kill();
                }
            }
        }

        [Fact]
        public void ClientStartBuildsTheConnectionStringFromItsArgumentsAndFailsOnConnect()
        {
            EncryptionDecryption_F f = new EncryptionDecryption_F();
            int port = FreePort();
            string runner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Desktop.InitRunner.exe");
            string[] args = { f.Encrypt_F("4711"), f.Encrypt_F("127.0.0.1"), f.Encrypt_F(port.ToString()), f.Encrypt_F("127.0.0.1," + port),
                f.Encrypt_F("pamuser"), f.Encrypt_F("Pam#Pass1"), f.Encrypt_F("PAMDB"), f.Encrypt_F("PAMRDP") };

            Stopwatch watch = Stopwatch.StartNew();
            string sqlServer = Run("mono", "\"" + runner + "\" " + string.Join(" ", args), 60000);

            Assert.Contains("error=System.Data.SqlClient.SqlException", sqlServer);
            Assert.Contains("connection=server=tcp:127.0.0.1," + port + ";Data Source=127.0.0.1," + port + ";Initial Catalog=PAMDB;User Id=pamuser;Password=Pam#Pass1;", sqlServer);
            Assert.Contains("webservice=False", sqlServer);
            Assert.Contains("session=4711", sqlServer);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(45), watch.Elapsed.ToString());

            string service = "http://127.0.0.1:" + FreePort() + "/ARCOSWebDT.asmx";
            string webService = Run("mono", "\"" + runner + "\" " + string.Join(" ", args) + " " + f.Encrypt_F("true") + " " + f.Encrypt_F(service), 60000);

            Assert.Contains("error=System.Net.WebException", webService);
            Assert.Contains("webservice=True " + service, webService);
        }
    }
}
