using System.Diagnostics;
using System.IO;
using SELLERIX.Diagnostics;
using Xunit;

public class TraceTests
{
    [Fact]
    public void TraceGoesToEveryListenerWithIndentAndCategory()
    {
        var writer = new StringWriter();
        var listener = new UltimateTextWriterTraceListener(writer);
        XTraceInternal.Listeners.Add(listener);
        try
        {
            XTraceInternal.Indent();
            XTraceInternal.WriteLine("connecting");
            XTraceInternal.Unindent();
            XTraceInternal.WriteLine(XTraceInternal.EventCache, "Ssh", TraceEventType.Warning, 0, "host key changed", "Security");
        }
        finally
        {
            XTraceInternal.Listeners.Remove(listener);
        }

        string[] lines = writer.ToString().TrimEnd().Split('\n');
        Assert.Equal("    connecting", lines[0].TrimEnd('\r'));
        Assert.StartsWith("Ssh [", lines[1]);
        Assert.EndsWith("] Warning - Security: host key changed", lines[1].TrimEnd('\r'));
    }
}
