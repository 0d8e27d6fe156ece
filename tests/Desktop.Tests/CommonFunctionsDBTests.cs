using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using IxleVel;
using TalveRel;
using Xunit;

namespace Desktop.Tests
{
    // One class: these tests set static settings of CommonFunctionsDB and the web API client, so they must not run in parallel.
    public class CommonFunctionsDBTests
    {
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void UnreachableServerFailsWithinTheConnectTimeout()
        {
            CommonFunctionsDB.IsUseSyneTroDTForDatabase = false;
            CommonFunctionsDB.ARCOSModeConn = "";
            CommonFunctionsDB.ARCOSConnectionString = "server=tcp:127.0.0.1," + FreePort() + ";Initial Catalog=PAMDB;User Id=u;Password=p;Connect Timeout=3;";
            SqlParameter[] param = { new SqlParameter("@aps_id", SqlDbType.Int) { Value = 37 } };

            Stopwatch watch = Stopwatch.StartNew();
            Assert.Throws<SqlException>(() => CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSConfig", param));
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), watch.Elapsed.ToString());
        }

        // Answers InitializeConnection with the session key encrypted as the service does, and the
        // next call with the given result; keeps that call's body and SOAPAction.
        static string[] ServeSoap(HttpListener listener, string key, string callResult)
        {
            string[] received = new string[2];
            Thread server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    string method = XDocument.Parse(body).Root.Elements().Single().Elements().Single().Name.LocalName;
                    string result = callResult;
                    if (method == "InitializeConnection")
                        result = new EncryptionDecryption_Web().Encrypt(key);
                    else
                    {
                        received[0] = body;
                        received[1] = ctx.Request.Headers["SOAPAction"];
                    }
                    byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                        + method + "Response xmlns=\"http://ARCOS/\"><" + method + "Result>" + result + "</" + method + "Result></" + method + "Response></soap:Body></soap:Envelope>");
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                }
            });
            server.IsBackground = true;
            server.Start();
            return received;
        }

        static HttpListener Listen(out string url)
        {
            url = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            return listener;
        }

        [Fact]
        public void WebServiceModeSendsTheQueryThroughTheSoapProxy()
        {
            string url, key = "session-key-123";
            HttpListener listener = Listen(out url);
            string[] received = ServeSoap(listener, key, Convert.ToBase64String(GZipDataSet()));
            try
            {
                CommonFunctionsDB.IsUseSyneTroDTForDatabase = true;
                CommonFunctionsDB.SyneTroDTURL = url + "ARCOSWebDT.asmx";
                CommonFunctionsDB.SyneTroDTWSDL = "";
                CommonFunctionsDB.SyneTroDTWHO = "Desktop.Tests";
                SqlParameter[] param = { new SqlParameter("@aps_id", SqlDbType.Int) { Value = 37 }, new SqlParameter("@aps_sub", SqlDbType.VarChar, 10) { Value = "1" } };

                DataTable table = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSConfig", param);

                Assert.Equal("TLS1.2", table.Rows[0]["aps_defaultvalue"]);
                Assert.Equal("\"http://ARCOS/ReturnOptimizedDataSet\"", received[1]);
                XNamespace ns = "http://ARCOS/";
                XElement call = XDocument.Parse(received[0]).Descendants(ns + "ReturnOptimizedDataSet").Single();
                Assert.Equal("4", call.Descendants(ns + "CommandTypeValue").Single().Value);
                Assert.Equal("usp_GetARCOSConfig", new EncryptionDecryption_Web(key).Decrypt(call.Descendants(ns + "ARCOSQuery").Single().Value));
                var sent = call.Descendants(ns + "ARCOSSqlParameter").Where(e => e.Element(ns + "ParameterName") != null)
                    .Select(e => e.Element(ns + "ParameterName").Value + "=" + e.Element(ns + "Value").Value).ToArray();
                Assert.Equal(new[] { "@aps_id=37", "@aps_sub=1" }, sent);
            }
            finally
            {
                CommonFunctionsDB.IsUseSyneTroDTForDatabase = false;
                listener.Close();
            }
        }

        [Fact]
        public void SessionImageIsSentGZipCompressed()
        {
            string url, key = "session-key-456";
            HttpListener listener = Listen(out url);
            string[] received = ServeSoap(listener, key, "true");
            byte[] image = Encoding.ASCII.GetBytes(new string('x', 5000));
            try
            {
                Assert.True(new SyneTro.IARCOSWebAPI(new Uri(url), "Desktop.Tests").SessionLogData(image, "42", "7"));

                XNamespace ns = "http://ARCOS/";
                XElement log = XDocument.Parse(received[0]).Descendants(ns + "SessionLogData").Single();
                Assert.Equal("42", new EncryptionDecryption_Web(key).Decrypt(log.Descendants(ns + "SessionID").Single().Value));
                byte[] packed = Convert.FromBase64String(log.Descendants(ns + "ImageLog").Single().Value);
                Assert.True(packed.Length < image.Length);
                MemoryStream unpacked = new MemoryStream();
                using (GZipStream gzip = new GZipStream(new MemoryStream(packed), CompressionMode.Decompress))
                    gzip.CopyTo(unpacked);
                Assert.Equal(image, unpacked.ToArray());
            }
            finally
            {
                listener.Close();
            }
        }

        static byte[] GZipDataSet()
        {
            DataTable dt = new DataTable("config");
            dt.Columns.Add("aps_defaultvalue");
            dt.Rows.Add("TLS1.2");
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            MemoryStream raw = new MemoryStream();
            new BinaryFormatter().Serialize(raw, ds);
            MemoryStream packed = new MemoryStream();
            using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress, true))
                gzip.Write(raw.ToArray(), 0, (int)raw.Length);
            return packed.ToArray();
        }
    }
}
