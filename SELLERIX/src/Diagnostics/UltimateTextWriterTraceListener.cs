/*
 * Trace listener that writes to a TextWriter, which is either passed in or opened from a file name
 * the first time output, a flush or the Writer property needs it. EnsureWriter is the single gate:
 * Write, WriteLine and Flush call it and do nothing when it returns false. A file is opened for
 * append as UTF-8 without a byte-order mark, and characters that cannot be encoded are replaced
 * rather than throwing. TraceData turns the object array built by XTraceInternal.WriteLine into
 * one formatted line.
 */
namespace SELLERIX.Diagnostics;

using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Security.Permissions;

public class UltimateTextWriterTraceListener : TraceListener
{
    /// <summary>
    /// Used only while _writer is null; cleared after a failed open so no further opens are
    /// attempted.
    /// </summary>
    private string _fileName = null;

    /// <summary>
    /// Either supplied by a constructor or the Writer setter, or created lazily by EnsureWriter
    /// from _fileName.
    /// </summary>
    internal TextWriter _writer;

    public UltimateTextWriterTraceListener() : base() { }
    public UltimateTextWriterTraceListener(string fileName) : base()
    {
        _fileName = fileName;
    }
    public UltimateTextWriterTraceListener(Stream stream) : this(stream, String.Empty) { }
    public UltimateTextWriterTraceListener(Stream stream, string name) : base(name)
    {
        if (stream == null)
            throw new ArgumentNullException("stream");

        _writer = new StreamWriter(stream);
    }
    public UltimateTextWriterTraceListener(TextWriter writer) : this(writer, String.Empty) { }
    public UltimateTextWriterTraceListener(TextWriter writer, string name) : base(name)
    {
        if (writer == null)
            throw new ArgumentNullException("writer");

        _writer = writer;
    }
    public UltimateTextWriterTraceListener(string fileName, string name) : base(name)
    {
        _fileName = fileName;
    }

    /// <summary>
    /// Close nulls the writer but keeps _fileName, so a later Write or Flush reopens the same file
    /// in append mode through EnsureWriter.
    /// </summary>
    public override void Close()
    {
        if (_writer != null)
            _writer.Close();
        _writer = null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            Close();
    }

    public string FileName
    {
        get { return _fileName; }
        set { _fileName = value; }
    }

    /// <summary>
    /// Returns true when a writer exists or could be opened. With no writer and no file name it
    /// returns false without trying anything.
    /// </summary>
    internal bool EnsureWriter()
    {
        bool ret = true;
        if (_writer == null)
        {
            if (_fileName == null)
                return false;

            ret = false;
            Encoding encoding = GetEncodingWithFallback(new UTF8Encoding(false));
            string path = Path.GetFullPath(_fileName);
            string dir = Path.GetDirectoryName(path);
            string fileName = Path.GetFileName(path);
            // At most two attempts. An IOException retries once under a new name formed by
            // prefixing a fresh GUID to the file name, in the same directory. Any other exception
            // stops the loop with ret still false.
            for (int i = 0; i < 2; ++i)
            {
                try
                {
                    // Append mode with a 4096-byte buffer, so existing file content is kept.
                    _writer = new StreamWriter(path, true, encoding, 4096);
                    ret = true;
                }
                catch (IOException)
                {
                    fileName = Guid.NewGuid() + fileName;
                    path = Path.Combine(dir, fileName);
                    continue;
                }
                catch (UnauthorizedAccessException) { }
                catch (Exception) { }
                break;
            }

            if (!ret)
                _fileName = null;  // do not keep trying and failing
        }

        return ret;
    }

    public override void Flush()
    {
        if (EnsureWriter())
            _writer.Flush();
    }

    /// <summary>
    /// Clones the encoding because the fallback setters cannot be used on the shared instance
    /// passed in.
    /// </summary>
    private static Encoding GetEncodingWithFallback(Encoding encoding)
    {
        // Clone it and use replacement fallbacks instead of throwing an exception
        Encoding fallbackEncoding = (Encoding)encoding.Clone();
        fallbackEncoding.EncoderFallback = EncoderFallback.ReplacementFallback;
        fallbackEncoding.DecoderFallback = DecoderFallback.ReplacementFallback;
        return fallbackEncoding;
    }

    public override void Write(string message)
    {
        if (EnsureWriter())
        {
            if (NeedIndent)
                WriteIndent();

            _writer.Write(message);
        }
    }

    public override void WriteLine(string message)
    {
        if (EnsureWriter())
        {
            if (NeedIndent)
                WriteIndent();

            _writer.WriteLine(message);
            // Marks the start of a new line, so the next Write or WriteLine writes the base class
            // indent first.
            NeedIndent = true;
        }
    }

    public TextWriter Writer
    {
        get
        {
            // Reading the property may open the file, and it still returns null when no writer
            // could be created.
            EnsureWriter();
            return _writer;
        }
        set
        {
            _writer = value;
        }
    }

    public override void TraceData(TraceEventCache eventCache, string source,
            TraceEventType eventType, int id, params object[] data)
    {
        // data[0] is the message and data[1] the category, matching the array order used by
        // XTraceInternal.WriteLine, so fewer than two elements throws. The timestamp uses local
        // time with hundredths of a second.
        var message = string.Format("{0} [{1:MM/dd/yyyy HH:mm:ss.ff}] {2} - {3}: {4}", source, DateTime.Now, eventType, data[1], data[0]);
        WriteLine(message);
    }
}
