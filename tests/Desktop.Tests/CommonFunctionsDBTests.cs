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
    // One class: both tests set CommonFunctionsDB's static settings, so they must not run in parallel.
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

        [Fact]
        public void WebServiceModeSendsTheQueryThroughTheSoapProxy()
        {
            int port = FreePort();
            string key = "session-key-123";
            string received = null, soapAction = null;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    string method, result;
                    if (body.Contains("<InitializeConnection "))
                    {
                        method = "InitializeConnection";
                        result = new EncryptionDecryption_Web().Encrypt(key);
                    }
                    else
                    {
                        received = body;
                        soapAction = ctx.Request.Headers["SOAPAction"];
                        method = "ReturnOptimizedDataSet";
                        result = Convert.ToBase64String(GZipDataSet());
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
            try
            {
                CommonFunctionsDB.IsUseSyneTroDTForDatabase = true;
                CommonFunctionsDB.SyneTroDTURL = "http://127.0.0.1:" + port + "/ARCOSWebDT.asmx";
                CommonFunctionsDB.SyneTroDTWSDL = "";
                CommonFunctionsDB.SyneTroDTWHO = "Desktop.Tests";
                SqlParameter[] param = { new SqlParameter("@aps_id", SqlDbType.Int) { Value = 37 }, new SqlParameter("@aps_sub", SqlDbType.VarChar, 10) { Value = "1" } };

                DataTable table = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSConfig", param);

                Assert.Equal("TLS1.2", table.Rows[0]["aps_defaultvalue"]);
                Assert.Equal("\"http://ARCOS/ReturnOptimizedDataSet\"", soapAction);
                XNamespace ns = "http://ARCOS/";
                XElement call = XDocument.Parse(received).Descendants(ns + "ReturnOptimizedDataSet").Single();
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
