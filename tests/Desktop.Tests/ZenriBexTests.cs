using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using EvdaNia;
using FenvoNor;
using Xunit;
using ZenriBex;

namespace Desktop.Tests
{
    /// <summary>
    /// The client-tool helpers (ZenriBex CommonFunctionsCM) share static state, so their tests run one
    /// after another in this class.
    /// </summary>
    public class ZenriBexTests
    {
        static readonly BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;

        static object Field(string name) { return typeof(CommonFunctionsCM).GetField(name, Static).GetValue(null); }
        static void SetField(string name, object value) { typeof(CommonFunctionsCM).GetField(name, Static).SetValue(null, value); }

        [Fact]
        public void CommandFilterAllowsRestrictsAndStopsCriticalCommandsWhateverTheCase()
        {
            CommonFunctionsCM.IsCommandWhitelisting = false;
            CommonFunctionsCM.RestrictedCommands = new[] { "shutdown", "reboot|2020-01-01" };
            Assert.False(CommonFunctionsCM.IsCommandRestricted("ls -l /tmp", ""));
            Assert.True(CommonFunctionsCM.IsCommandRestricted("sudo SHUTDOWN -h now", ""));
            Assert.True(CommonFunctionsCM.IsCommandRestricted("sudo shutdown -h now", "admin"));
            Assert.False(CommonFunctionsCM.IsCommandRestricted("echo noshutdown", "admin"));
            // an entry of two fields has no time window: it restricts like a plain one
            Assert.True(CommonFunctionsCM.IsCommandRestricted("reboot", ""));

            CommonFunctionsCM.CriticalCommands = new[] { "RM" };
            Assert.True(CommonFunctionsCM.IsExecuteCriticalCommand("ls -l", ""));
            Assert.False(CommonFunctionsCM.IsExecuteCriticalCommand("sudo rm -rf /tmp/x", ""));
            Assert.False(CommonFunctionsCM.IsExecuteCriticalCommand("ls;rm -rf /tmp/x", ""));

            // a later entry found inside another word does not allow a command an earlier entry stopped
            CommonFunctionsCM.CriticalwithApprovalCommands = new[] { "rm", "m" };
            Assert.False(CommonFunctionsCM.IsExecuteCriticalwithApprovalCommand("cd /tmp;rm", ""));
            Assert.True(CommonFunctionsCM.IsExecuteCriticalwithApprovalCommand("date", ""));
        }

        [Fact]
        public void InitializeCommonFunctionsConnectsToTheDatabaseServerOfItsArgumentsAndReportsTheFailure()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "zenribex-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // a client tool: it closes each dialog the library opens and prints its caption
            File.WriteAllText(Path.Combine(dir, "host.cs"),
                "using System; using System.Threading; using System.Windows.Forms;\n" +
                "class Host { static void Main() {\n" +
                " Thread t = new Thread(delegate() { while (true) { Thread.Sleep(200); try { foreach (Form f in Application.OpenForms) {\n" +
                "  Console.WriteLine(\"DIALOG:\" + f.Text); Form g = f; g.BeginInvoke(new MethodInvoker(g.Close)); } } catch (InvalidOperationException) { } } });\n" +
                " t.IsBackground = true; t.Start();\n" +
                " Console.WriteLine(\"RESULT:\" + ZenriBex.CommonFunctionsCM.InitializeCommonFunctions(\"<application-password>\")); } }\n");
            Process mcs = Process.Start(new ProcessStartInfo("mcs", "-out:host.exe -lib:\"" + bin + "\" -r:ZenriBex.dll -r:EvdaNia.dll -r:System.Windows.Forms.dll host.cs") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
            string compiled = mcs.StandardOutput.ReadToEnd();
            mcs.WaitForExit();
            Assert.True(mcs.ExitCode == 0, compiled);

            TcpListener database = new TcpListener(IPAddress.Loopback, 0);
            database.Start();
            string port = ((IPEndPoint)database.LocalEndpoint).Port.ToString();
            IxleVel.EncryptionDecryption_F ende = new IxleVel.EncryptionDecryption_F();
            string[] values = { "41", "127.0.0.1", port, "127.0.0.1," + port, "sa", "secret", "ARCOS", "ARCOSRDP" };
            ProcessStartInfo start = new ProcessStartInfo("mono", "host.exe " + string.Join(" ", values.Select(v => "\"" + ende.Encrypt_F(v) + "\"")))
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_PATH"] = bin;
            Process host = Process.Start(start);
            Task<string> output = host.StandardOutput.ReadToEndAsync();

            Task<TcpClient> accepted = database.AcceptTcpClientAsync();
            Assert.True(accepted.Wait(30000), "no connection attempt");
            accepted.Result.Close();
            database.Stop();
            Assert.True(host.WaitForExit(60000));
            Assert.Contains("DIALOG:Error! ICF", output.Result);
            Assert.Contains("RESULT:False", output.Result);
        }

        [Fact]
        public void FreezeMessageFromTheAdministratorOpensTheFreezeDialogAndUnfreezeClosesIt()
        {
            using (UiThread ui = new UiThread())
            {
                CommonFunctionsCM.ParentFormToShowError = ui.Form;
                PrimeConfig(new[] { "123" }, "1");  // real-time session monitoring on
                Servers server = new Servers();
                server.CommonDetails.ID = 5;
                LoginUserDetail user = new LoginUserDetail();
                user.UserID = "7";
                user.UserName = "tester";

                CommonFunctionsCM.CreateServiceLogRealTime("41", server, user, ui.Handle);
                StreamAgent agent = (StreamAgent)Field("lObjStreamAgent");
                try
                {
                    int port = ((ServiceLogRealTime)Field("lServiceLogRealTime")).Port1;
                    Send(port, StreamAgent.FreezeWindowCommand, "Frozen By Administrator");
                    Form dialog = ui.WaitForDialog();
                    Assert.Equal("Frozen By Administrator", ui.Call(() => FindLabel(dialog, "lblMessage").Text));
                    Assert.True(agent.IsSessionFreezed);

                    SerializableHashtable state = Send(port, StreamAgent.UnfreezeWindowCommand, "");
                    Assert.Equal("False", Convert.ToString(state["IsSessionFreezed"]));
                    Assert.True(dialog.IsDisposed);
                }
                finally
                {
                    agent.StopMonitoring();
                    ((System.Timers.Timer)Field("tmrServiceLogRealTime")).Stop();
                    SetField("lObjStreamAgent", null);
                }
            }
        }

        [Fact]
        public void TimeBasedAccessTimerWarnsFifteenMinutesBeforeTheSessionExpires()
        {
            using (UiThread ui = new UiThread())
            {
                CommonFunctionsCM.ParentFormToShowError = ui.Form;
                SetField("RealTimeSessionMonitoringHandle", ui.Handle);
                SetField("TimeBasedAccessMM_Total", 14);
                SetField("TimeBasedAccessMM_StartTime", DateTime.Now);
                SetField("IsTimeBasedSessionExpiryNotifiedAt15", false);
                MethodInfo tick = typeof(CommonFunctionsCM).GetMethod("tmrTimeBasedAccess_Tick", Static);
                Thread timer = new Thread(() => tick.Invoke(null, new object[] { null, EventArgs.Empty })) { IsBackground = true };
                timer.Start();

                frmSessionFreeze dialog = (frmSessionFreeze)ui.WaitForDialog();
                Assert.StartsWith("Session Will Expire In 14 Minute(s).", ui.Call(() => FindLabel(dialog, "lblMessage").Text));
                ui.Call(() => { dialog.CloseForm(); return 0; });
                Assert.True(timer.Join(10000));
                Assert.True((bool)Field("IsTimeBasedSessionExpiryNotifiedAt15"));
            }
        }

        [Fact]
        public void TimeBasedSessionExpiryWithoutRealTimeMonitoringShowsTheExpiredDialog()
        {
            using (UiThread ui = new UiThread())
            {
                CommonFunctionsCM.ParentFormToShowError = ui.Form;
                SetField("RealTimeSessionMonitoringHandle", ui.Handle);
                SetField("IsRealTimeSessionMonitoringActive", false);
                SetField("lObjStreamAgent", null);
                SetField("TimeBasedAccessMM_Total", 0);
                SetField("TimeBasedAccessMM_StartTime", DateTime.Now);
                typeof(CommonFunctionsCM).GetMethod("tmrTimeBasedAccess_Tick", Static).Invoke(null, new object[] { null, EventArgs.Empty });

                frmSessionFreeze dialog = (frmSessionFreeze)ui.WaitForDialog();
                Assert.StartsWith("Session Duration Expired", ui.Call(() => FindLabel(dialog, "lblMessage").Text));
                ui.Call(() => { dialog.CloseForm(); return 0; });
            }
        }

        [Fact]
        public void CompressImageToByteArrayResizesToTheRecordingSizeAsJpeg()
        {
            using (Bitmap bitmap = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.FillRectangle(Brushes.SteelBlue, 0, 0, 200, 300);
                RDPSessionProperties recording = new RDPSessionProperties { IsRDPRecordCompression = true, RDPRecordImageWidth = 200, RDPRecordImageHeight = 150, RDPRecordQuality = 50 };

                byte[] bytes = CommonFunctionsCM.CompressImageToByteArray(bitmap, recording);

                using (Image image = Image.FromStream(new MemoryStream(bytes)))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                    Assert.Equal(new Size(200, 150), image.Size);
                }
            }
        }

        [Fact]
        public void SessionImageGoesToTheStagingLogServerAsTheServiceReceivesIt()
        {
            int port = VpnTests.FreePort();
            HttpListener service = new HttpListener();
            service.Prefixes.Add("http://127.0.0.1:" + port + "/");
            service.Start();
            string logData = null;
            Task serving = Task.Run(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext context = service.GetContext();
                    string action = context.Request.Headers["SOAPAction"].Trim('"');
                    string result = "true";
                    if (action == "http://ARCOS/InitializeConnection")
                        result = new IxleVel.EncryptionDecryption_Web().Encrypt("staging-key");
                    else
                        logData = new StreamReader(context.Request.InputStream).ReadToEnd();
                    string method = action.Substring("http://ARCOS/".Length);
                    byte[] reply = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" +
                        method + "Response xmlns=\"http://ARCOS/\"><" + method + "Result>" + result + "</" + method + "Result></" + method + "Response></soap:Body></soap:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
            SetField("IsUseARCOSStagingLogServer", true);
            SetField("objIARCOSSLS", null);
            CommonFunctionsCM.ARCOSStagingLogServerURL = "http://127.0.0.1:" + port + "/ARCOSSLS/ARCOSSLS001.asmx";
            byte[] image = { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };
            try
            {
                Assert.Equal(1, CommonFunctionsCM.RDPImageSessionLog(image, "41", 3));
                Assert.True(serving.Wait(10000));
            }
            finally
            {
                SetField("IsUseARCOSStagingLogServer", false);
                SetField("objIARCOSSLS", null);
                service.Close();
            }

            System.Xml.Linq.XNamespace arcos = "http://ARCOS/";
            System.Xml.Linq.XElement log = System.Xml.Linq.XDocument.Parse(logData).Descendants(arcos + "pMIVENIASessionLog").Single();
            IxleVel.EncryptionDecryption_Web key = new IxleVel.EncryptionDecryption_Web("staging-key");
            Assert.Equal("41", key.Decrypt((string)log.Element(arcos + "SessionID")));
            Assert.Equal("3", key.Decrypt((string)log.Element(arcos + "LogNo")));
            Assert.Equal("false", (string)log.Element(arcos + "IsCommandLogData"));
            MemoryStream unzipped = new MemoryStream();
            new System.IO.Compression.GZipStream(new MemoryStream(Convert.FromBase64String((string)log.Element(arcos + "ImageLog"))), System.IO.Compression.CompressionMode.Decompress).CopyTo(unzipped);
            Assert.Equal(image, unzipped.ToArray());
        }

        [Fact]
        public void QuickSearchOpensAndClosingItPicksNoService()
        {
            Servers picked = new Servers();
            Exception failed = null;
            Thread host = new Thread(() => { try { picked = new frmServicesQuickSearch("41").SearchService; } catch (Exception e) { failed = e; } }) { IsBackground = true };
            host.SetApartmentState(ApartmentState.STA);
            host.Start();
            frmServicesQuickSearch dialog = null;
            for (int i = 0; i < 100 && dialog == null; i++)
            {
                Thread.Sleep(100);
                dialog = Application.OpenForms.OfType<frmServicesQuickSearch>().FirstOrDefault(f => f.Visible);
            }
            Assert.True(dialog != null, "no dialog; " + failed + "; " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.Name + ":" + f.Visible)));
            Assert.Equal("Services - Quick Search", (string)dialog.Invoke(new Func<string>(() => dialog.Text)));
            dialog.Invoke(new MethodInvoker(() => ((Button)dialog.Controls.Find("btnClose", true).Single()).PerformClick()));
            Assert.True(host.Join(10000));
            Assert.Null(picked);
        }

        /// <summary>
        /// Puts the settings table where GetARCOSConfig keeps it, with the given aps_ids set to value.
        /// </summary>
        static void PrimeConfig(string[] apsIds, string value)
        {
            DataTable config = new DataTable();
            config.Columns.Add("aps_id", typeof(long));
            config.Columns.Add("aps_id_subid", typeof(long));
            config.Columns.Add("aps_defaultvalue", typeof(string));
            foreach (string id in apsIds)
                config.Rows.Add(long.Parse(id), 1L, value);
            CommonFunctionsCM.Delete("ARCOSConfig");
            CommonFunctionsCM.Add("ARCOSConfig", config, DateTimeOffset.UtcNow.AddMinutes(10));
            CommonFunctionsCM.ARCOSConfigDT = config.Clone();
        }

        static SerializableHashtable Send(int port, string command, string body)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SerializableHashtable));
            using (TcpClient client = Connect(port))
            {
                SerializableHashtable message = new SerializableHashtable();
                message.Add("Command", command);
                message.Add("Body", body);
                serializer.Serialize(client.GetStream(), message);
                client.Client.Shutdown(SocketShutdown.Send);
                MemoryStream reply = new MemoryStream();
                client.GetStream().CopyTo(reply);
                reply.Position = 0;
                return (SerializableHashtable)serializer.Deserialize(reply);
            }
        }

        static TcpClient Connect(int port)
        {
            for (int i = 0; ; i++)
            {
                try { return new TcpClient("127.0.0.1", port); }
                catch (SocketException) { if (i > 50) throw; Thread.Sleep(100); }
            }
        }

        static Label FindLabel(Control parent, string name)
        {
            return (Label)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The client tool's main window on its own UI thread.
        /// </summary>
        sealed class UiThread : IDisposable
        {
            public readonly Form Form;
            public readonly IntPtr Handle;
            readonly Thread thread;

            public UiThread()
            {
                Form created = null;
                ManualResetEvent shown = new ManualResetEvent(false);
                thread = new Thread(() =>
                {
                    created = new Form { Text = "client tool" };
                    created.Shown += (s, e) => shown.Set();
                    Application.Run(created);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                Assert.True(shown.WaitOne(10000));
                Form = created;
                Handle = Call(() => Form.Handle);
            }

            public T Call<T>(Func<T> f) { return (T)Form.Invoke(f); }

            public Form WaitForDialog()
            {
                for (int i = 0; i < 100; i++)
                {
                    Form dialog = Call(() => Application.OpenForms.OfType<frmSessionFreeze>().FirstOrDefault(f => f.Visible));
                    if (dialog != null)
                        return dialog;
                    Thread.Sleep(100);
                }
                throw new TimeoutException("no freeze dialog");
            }

            public void Dispose()
            {
                Form.BeginInvoke(new MethodInvoker(Form.Close));
                thread.Join(10000);
            }
        }
    }
}
