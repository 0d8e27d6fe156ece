using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using EvdaNia;
using SELLERIX.Word;
using TalveRel;
using Xunit;

namespace Desktop.Tests
{
    public class ExportLogTests
    {
        static byte[] MakeImage(int width, int height, Color color, ImageFormat format)
        {
            using (Bitmap b = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(b))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(color);
                b.Save(ms, format);
                return ms.ToArray();
            }
        }

        // The web server's GetFile.aspx: answers the file whose name came encrypted in getfilepath.
        static HttpListener ServeFiles(Dictionary<string, byte[]> files, out string url)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    byte[] body;
                    if (ctx.Request.Url.AbsolutePath == "/GetFile.aspx" && files.TryGetValue(CommonFunctions.DecryptText_F(ctx.Request.QueryString["getfilepath"]), out body))
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    else
                        ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void SessionImagesDownloadedByTheExportGoIntoADocxThatOpenXmlReads()
        {
            byte[] plain = MakeImage(40, 30, Color.Red, ImageFormat.Jpeg);
            byte[] shifted = MakeImage(30, 20, Color.Blue, ImageFormat.Png);
            for (int i = 0; i < 100; i++) shifted[i] += 19;   // how the log-image writer stores ".e" images
            CommonFunctionsUtils.Initialize();   // the tools' start: the ciphers that name files to GetFile.aspx
            string url;
            HttpListener listener = ServeFiles(new Dictionary<string, byte[]> { { "/VideoLogs/7/1.jpeg", plain }, { "/VideoLogs/7/2.jpeg.e", shifted } }, out url);
            string docx = Path.Combine(Path.GetTempPath(), "h16log-" + Path.GetRandomFileName() + ".docx");
            try
            {
                ExportLog export = new ExportLog();
                WordDocument document = new WordDocument();
                Paragraph para = document.AddSection().AddParagraph();
                para.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Center;
                foreach (string file in new[] { "/VideoLogs/7/1.jpeg", "/VideoLogs/7/2.jpeg.e", "/VideoLogs/7/3.jpeg" })
                {
                    byte[] image = export.GetImageByte(url, file, "7", 100);
                    if (image != null) para.AppendPicture(image);
                }
                document.SaveToFile(docx);

                using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
                {
                    Size[] sizes = doc.MainDocumentPart.ImageParts.Select(p => { using (Stream s = p.GetStream()) using (Image img = Image.FromStream(s)) return img.Size; }).ToArray();
                    Assert.Equal(new[] { new Size(40, 30), new Size(30, 20) }, sizes);
                    Assert.Empty(new DocumentFormat.OpenXml.Validation.OpenXmlValidator().Validate(doc));
                }
            }
            finally
            {
                listener.Close();
                File.Delete(docx);
            }
        }
    }
}
