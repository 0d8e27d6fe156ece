using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using TalveRel;
using Xunit;
using ZenriBex;

// The desktop code keeps its settings in statics (CommonFunctions, CommonFunctionsDB, ARCOSUITheme) and
// the WinForms tests share one X display: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Desktop.Tests
{
    public class ErrorLogTests
    {
        [Fact]
        public void ErrorGoesToTheDailyFileUnderTheApplicationPathWhenTheServiceIsUnknown()
        {
            string saved = CommonFunctions.ApplicationPath;
            string app = Path.Combine(Path.GetTempPath(), "h16app-" + Path.GetRandomFileName());
            Directory.CreateDirectory(app);
            CommonFunctions.ApplicationPath = app;
            try
            {
                new CustomAppErrorFunctions("Desktop.Tests").ErrorLogger("E42", "disk full", new IOException("no space"));

                string text = File.ReadAllText(Path.Combine(app, "ErrorLog", "ErrorLog_" + DateTime.Now.ToString("ddMMyyy") + ".log"), Encoding.Unicode);
                Assert.Contains(" Application Name => Desktop.Tests", text);
                Assert.Contains(" Application Level => Error", text);
                Assert.Contains(" Application Error Code => E42", text);
                Assert.Contains(" Application Custom Message => disk full", text);
                Assert.Contains(" PAM API Exception => Failed to connect PAM API service", text);
            }
            finally
            {
                CommonFunctions.ApplicationPath = saved;
                Directory.Delete(app, true);
            }
        }

        // A log service that takes the connection and never answers: the entry goes to the file once the send times out.
        [Fact]
        public void ErrorGoesToTheDailyFileWhenTheServiceNeverAnswers()
        {
            string saved = CommonFunctions.ApplicationPath;
            string app = Path.Combine(Path.GetTempPath(), "h28app-" + Path.GetRandomFileName());
            Directory.CreateDirectory(app);
            CommonFunctions.ApplicationPath = app;
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            FieldInfo url = typeof(CustomAppErrorFunctions).GetField("PAMAPIURL", BindingFlags.NonPublic | BindingFlags.Static);
            url.SetValue(null, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            try
            {
                Assert.True(Task.Run(() => new CustomAppErrorFunctions("Desktop.Tests").ErrorLogger("E43", "no answer", new IOException("x"))).Wait(60000));

                string text = File.ReadAllText(Path.Combine(app, "ErrorLog", "ErrorLog_" + DateTime.Now.ToString("ddMMyyy") + ".log"), Encoding.Unicode);
                Assert.Contains(" Application Error Code => E43", text);
            }
            finally
            {
                url.SetValue(null, "");
                silent.Stop();
                CommonFunctions.ApplicationPath = saved;
                Directory.Delete(app, true);
            }
        }
    }
}
