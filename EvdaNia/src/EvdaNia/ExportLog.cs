/*
 * Builds a Word document from recorded session logs fetched over HTTP from a web application, with
 * one block per session ID. ExportDocFromURL asks the server for each session's media paths, then
 * appends a details section built by GetUserAndServiceDetails and a section of pictures. The
 * pictures are either frames read from a video file, or screenshots fetched through GetImageByte
 * or GetImageByte_AES, which in turn use DownloadBytes, DownloadImage and ConvertImageToByteArray.
 * When a tamper check reports problems, the names of unreadable or missing images are drawn into a
 * picture by DrawText and appended after the screenshots. Sessions whose server reply carries no
 * paths are collected and reported together in one exception after the loop.
 */
using System;
using System.Collections.Generic;
using SELLERIX.Word;
using System.Net;
using System.IO;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Web;
using Accord.Video.FFMPEG;

namespace EvdaNia
{
    /// <summary>
    /// Holds no fields, so every method works only on its arguments and on the static helpers it
    /// calls, and calls can be made in any order.
    /// </summary>
    public class ExportLog
    {
        /// <summary>
        /// Returns one document holding all requested sessions in input order. Any failure,
        /// including the no-logs report built at the end, is rethrown with an "Export Logs : "
        /// prefix and the original exception as inner. pTillLength is only passed on to
        /// GetImageByte for screenshots ending in ".jpeg.e".
        /// </summary>
        public WordDocument ExportDocFromURL(string[] sessionId, string webURL, int pTillLength = 0)
        {
            try
            {
                WordDocument document = new WordDocument();
                // Gathers the session IDs whose server reply had no "success" marker, so they can
                // be reported together instead of stopping at the first one.
                List<String> nosessions = new List<string>();
                for (int i = 0; i < sessionId.Length; i++)
                {
                    // A non-empty name sends this session down the video path through
                    // DefaultV4.aspx; an empty one sends it down the screenshot path through
                    // DefaultV2.aspx.
                    string webSessionId = TalveRel.CommonFunctions.GetServiceSessionVideoFileName(sessionId[i]);
                    if (webSessionId.Length > 0)
                    {
                        // The encrypted video name travels in the query string and is URL-encoded
                        // so characters such as '+' or '/' in the encrypted text survive the trip.
                        Uri _sURI = new Uri(webURL + "/DefaultV4.aspx?userlogid=" + HttpUtility.UrlEncode(TalveRel.CommonFunctions.EncryptText_F(webSessionId)));
                        HttpWebRequest request = null;
                        request = (HttpWebRequest)WebRequest.Create(_sURI);
                        request.Method = "POST";
                        request.ContentType = "application/x-www-form-urlencoded";

                        // Opening and closing the request stream without writing sends a POST with
                        // an empty body; the only input is the query string.
                        using (Stream stream = request.GetRequestStream())
                        {
                        }
                        String retText = String.Empty;
                        using (var response1 = (HttpWebResponse)request.GetResponse())
                        {
                            using (var streamx = response1.GetResponseStream())
                            {
                                using (StreamReader sr = new StreamReader(streamx, System.Text.Encoding.UTF8))
                                {
                                    retText = sr.ReadToEnd();
                                }
                            }
                        }
                        // Requires "success" at a position above zero, so there must be path text
                        // before it; a reply that starts with "success" or lacks it counts as no
                        // logs for this session.
                        if (retText.ToLower().IndexOf("success") > 0)
                        {
                            // Keeps everything before the marker, e.g. "/v/a.mp4~success" gives
                            // "/v/a.mp4~", which splits on '~' into "/v/a.mp4" and an empty
                            // string.
                            string paths = retText.Substring(0, retText.ToLower().IndexOf("success"));
                            string[] vdPaths = paths.Split('~');
                            // Only the first entry is used as the video; with a single entry
                            // nothing is added for this session and it is not listed as missing
                            // either.
                            if (vdPaths.Length > 1)
                            {
                                VideoFileReader reader = new VideoFileReader();
                                // The video is opened from the web server by an absolute URL built
                                // from the base address plus the returned relative path.
                                reader.Open(new Uri(webURL + vdPaths[0]).AbsoluteUri);

                                #region "User And Service Details"

                                // Each session gets its own section for the user and service
                                // details, followed by a separate section for the pictures.
                                Section userdetailssec = document.AddSection();
                                Paragraph UADCon = userdetailssec.AddParagraph();
                                UADCon.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
                                // The session ID must parse as an integer here; a non-numeric ID
                                // throws a FormatException that ends up wrapped by the outer
                                // catch.
                                UADCon.AppendHTML(GetUserAndServiceDetails(Convert.ToInt32(sessionId[i])));
                                UADCon.AppendBreak(BreakType.LineBreak);

                                #endregion "User And Service Details"

                                #region "Images"

                                Section sec = document.AddSection();
                                Paragraph paraCon = sec.AddParagraph();
                                paraCon.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Center;
                                // Starts at 1, so FrameCount minus one frames are read in
                                // sequence; a 10-frame video yields 9 pictures, and a video of
                                // zero or one frame yields none.
                                for (int ix = 1; ix < reader.FrameCount; ix++)
                                {
                                    using (Bitmap videoFrame = reader.ReadVideoFrame())
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            // Each frame is serialised as an uncompressed BMP
                                            // before it is inserted into the document.
                                            videoFrame.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                                            byte[] imageByte = null;
                                            // A frame that fails to insert is skipped silently, so
                                            // one bad frame does not stop the rest of the video.
                                            try
                                            {
                                                //Save image to byte array
                                                imageByte = ms.ToArray();

                                                if (!string.IsNullOrEmpty(imageByte.ToString()))
                                                {
                                                    Picture picture = paraCon.AppendPicture(imageByte);
                                                    // Pictures wider than the usable page width are
                                                    // scaled down. For example, a 612-wide page with 90
                                                    // margins on each side leaves 432; an 864-wide
                                                    // picture gets percent 0.5 and becomes 432 wide,
                                                    // with its height halved to keep the aspect ratio.
                                                    if (picture.Width > sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left))
                                                    {
                                                        float percent = (sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left)) / picture.Width;
                                                        picture.Width *= percent;
                                                        picture.Height *= percent;
                                                    }
                                                    // Appends an empty paragraph after each picture so
                                                    // consecutive pictures are separated by a blank
                                                    // line.
                                                    paraCon.AppendHTML("<p>&nbsp;</p>");
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                }
                                #endregion "Images"
                                // A trailing section holding only a page break makes the next
                                // session start on a fresh page.
                                Section emptySec = document.AddSection();
                                Paragraph lastPara = emptySec.AddParagraph();
                                lastPara.AppendBreak(BreakType.PageBreak);
                            }
                        }
                        else
                        {
                            // Recorded only when the server reply lacks the marker; missing paths
                            // do not stop the other sessions, because the error is raised after
                            // the loop.
                            nosessions.Add(sessionId[i].ToString());
                        }
                    }
                    else
                    {
                        // Unlike the video path, this sends the session ID itself, encrypted, and
                        // expects '~'-separated screenshot paths back.
                        Uri _sURI = new Uri(webURL + "/DefaultV2.aspx?userlogid=" + HttpUtility.UrlEncode(TalveRel.CommonFunctions.EncryptText_F(sessionId[i])));
                        HttpWebRequest request = null;
                        request = (HttpWebRequest)WebRequest.Create(_sURI);
                        request.Method = "POST";
                        request.ContentType = "application/x-www-form-urlencoded";

                        using (Stream stream = request.GetRequestStream())
                        {
                        }
                        String retText = String.Empty;
                        using (var response1 = (HttpWebResponse)request.GetResponse())
                        {
                            using (var streamx = response1.GetResponseStream())
                            {
                                using (StreamReader sr = new StreamReader(streamx, System.Text.Encoding.UTF8))
                                {
                                    retText = sr.ReadToEnd();
                                }
                            }
                        }
                        if (retText.ToLower().IndexOf("success") > 0)
                        {
                            string paths = retText.Substring(0, retText.ToLower().IndexOf("success"));
                            string[] imagePaths = paths.Split('~');


                            #region "User And Service Details"

                            Section userdetailssec = document.AddSection();
                            Paragraph UADCon = userdetailssec.AddParagraph();
                            UADCon.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
                            UADCon.AppendHTML(GetUserAndServiceDetails(Convert.ToInt32(sessionId[i])));
                            UADCon.AppendBreak(BreakType.LineBreak);

                            #endregion "User And Service Details"

                            #region "Images"
                            Section sec = document.AddSection();
                            Paragraph paraCon = sec.AddParagraph();
                            paraCon.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Center;

                            bool tamperExists = false;
                            List<EvdaNia.ImageDetailsModel> tamper_model = new List<EvdaNia.ImageDetailsModel>();
                            // The tamper check runs only when all three settings agree: UseRDP is
                            // off, ImageEncryptionType equals 2, and IsImageEncryption is on.
                            // Otherwise tamperExists stays false and the plain screenshot loop
                            // below is used.
                            if (!TalveRel.CommonFunctions.UseRDP && TalveRel.CommonFunctions.ImageEncryptionType == 2 && TalveRel.CommonFunctions.IsImageEncryption)
                            {
                                var log_image = new TalveRel.LogImages.LogImage_CL();
                                // The returned tuple supplies a flag, which chooses the branch
                                // below, and the list of expected images, which is compared
                                // against the returned paths.
                                var result = log_image.checkTamperImages(sessionId[i]);
                                tamperExists = result.Item1;
                                tamper_model = result.Item2;
                            }
                            if (tamperExists)
                            {
                                // Stores the file name of each returned path by index, so the
                                // expected list can later be checked for names that the server did
                                // not return.
                                String[] ImgNameArr = new string[imagePaths.Length];
                                string deletedImgs = "";
                                string extraimgs = "";
                                string tamperedImgs = "";
                                string warning = "";
                                for (int im = 0; im < imagePaths.Length; im++)
                                {
                                    byte[] cloneImg = null;
                                    try
                                    {
                                        // Takes the fourth '/'-separated segment, e.g.
                                        // "/x/y/z.jpeg.enc" splits into "", "x", "y",
                                        // "z.jpeg.enc"; a path with fewer segments throws and is
                                        // handled by the catch below.
                                        ImgNameArr[im] = imagePaths[im].Split('/')[3];
                                        // In this branch every screenshot is decrypted with the
                                        // session-keyed AES routine, whatever its file suffix.
                                        cloneImg = GetImageByte_AES(webURL, imagePaths[im], sessionId[i]);
                                        // A null result means the image could not be fetched or
                                        // decrypted; its name is noted for the warning and it is
                                        // left out of the document.
                                        if (cloneImg == null)
                                        {
                                            deletedImgs += Environment.NewLine + ImgNameArr[im];
                                            continue;
                                        }
                                        Picture picture = paraCon.AppendPicture(cloneImg);
                                        if (picture.Width > sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left))
                                        {
                                            float percent = (sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left)) / picture.Width;
                                            picture.Width *= percent;
                                            picture.Height *= percent;
                                        }
                                        paraCon.AppendHTML("<p>&nbsp;</p>");
                                    }
                                    catch (Exception)
                                    {
                                        // Any other failure while placing the image is treated the
                                        // same way as an unreadable image.
                                        deletedImgs += Environment.NewLine + ImgNameArr[im];
                                    }
                                }
                                if (!string.IsNullOrEmpty(deletedImgs))
                                {
                                    warning = "The following images do not belong to current session or are tampered : " + deletedImgs;
                                }
                                // Expected images whose names were not among the returned paths
                                // are listed as deleted.
                                var deletedImages = tamper_model.Where(m => !ImgNameArr.Contains(m.ImageName)).ToList();
                                if (deletedImages != null && deletedImages.Count > 0)
                                {
                                    extraimgs = (string.Join(Environment.NewLine, deletedImages.Select(x => x.ImageName)));
                                    tamperedImgs = Environment.NewLine + Environment.NewLine + "The following images have been deleted from current session : " + Environment.NewLine + extraimgs;
                                }
                                // The warning picture is added only when at least one list is
                                // non-empty, and it goes after all the screenshots in the same
                                // paragraph.
                                if (!string.IsNullOrEmpty(deletedImgs) || !string.IsNullOrEmpty(extraimgs))
                                {
                                    // Renders the combined warning text onto a 1024 by 768 image,
                                    // which is then scaled to the page like any screenshot.
                                    byte[] warningByte = ConvertImageToByteArray(new Bitmap(DrawText(warning + Environment.NewLine + tamperedImgs, 1024, 768)));
                                    Picture pictureW = paraCon.AppendPicture(warningByte);
                                    if (pictureW.Width > sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left))
                                    {
                                        float percent = (sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left)) / pictureW.Width;
                                        pictureW.Width *= percent;
                                        pictureW.Height *= percent;
                                    }
                                    paraCon.AppendHTML("<p>&nbsp;</p>");
                                }
                            }
                            else
                            {
                                for (int im = 0; im < imagePaths.Length; im++)
                                {
                                    byte[] fileByte = null;
                                    try
                                    {
                                        // Handles ordinary screenshots; GetImageByte picks the
                                        // decoding from the file suffix and returns null on any
                                        // failure, so unreadable images are skipped without a
                                        // warning.
                                        fileByte = GetImageByte(webURL, imagePaths[im], sessionId[i], pTillLength);
                                        if (fileByte == null)
                                            continue;
                                        if (!string.IsNullOrEmpty(fileByte.ToString()))
                                        {
                                            Picture picture = paraCon.AppendPicture(fileByte);
                                            if (picture.Width > sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left))
                                            {
                                                float percent = (sec.PageSetup.PageSize.Width - (sec.PageSetup.Margins.Right + sec.PageSetup.Margins.Left)) / picture.Width;
                                                picture.Width *= percent;
                                                picture.Height *= percent;
                                            }
                                            paraCon.AppendHTML("<p>&nbsp;</p>");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            #endregion "Images"
                            Section emptySec = document.AddSection();
                            Paragraph lastPara = emptySec.AddParagraph();
                            lastPara.AppendBreak(BreakType.PageBreak);
                        }
                        else
                        {
                            nosessions.Add(sessionId[i].ToString());
                        }
                    }
                }
                if (nosessions.Count > 0)
                {
                    // Raised inside the try, so the caller sees it with the "Export Logs : "
                    // prefix. For missing sessions 5 and 9 the message lists "5,9".
                    throw new Exception("No logs available for Session ID " + String.Join(",", nosessions) + ". Please uncheck this Session ID and try again");
                }
                return document;
            }
            catch (Exception ex)
            {
                throw new Exception("Export Logs : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Serialises the image to a byte array through ImageConverter so it can be inserted as a
        /// picture.
        /// </summary>
        public byte[] ConvertImageToByteArray(Image x)
        {
            ImageConverter converter = new ImageConverter();
            byte[] imagebyte = (byte[])converter.ConvertTo(x, typeof(byte[]));
            return imagebyte;
        }

        /// <summary>
        /// Fetches a URL and decodes the whole response body as an image, with a 20 second timeout.
        /// Exceptions are rethrown to the caller, and a full garbage collection runs in the finally
        /// block on every call, whether or not it succeeds.
        /// </summary>
        public Image DownloadImage(String _URL)
        {
            Image _tmpImage = null;

            try
            {
                // Open a connection
                HttpWebRequest _HttpWebRequest = (HttpWebRequest)WebRequest.Create(_URL);

                // Sets the request headers and options once, before GetResponse sends the request.
                _HttpWebRequest.AllowWriteStreamBuffering = true;

                _HttpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";

                _HttpWebRequest.Referer = "";

                _HttpWebRequest.Timeout = 20000;

                // You will get a response from the remote location if the image exists
                WebResponse _WebResponse = _HttpWebRequest.GetResponse();

                // Get the data stream
                Stream _WebStream = _WebResponse.GetResponseStream();

                // The image keeps reading its stream while it lives, so it reads a copy in memory
                // that stays open after the response is closed.
                MemoryStream _ImageStream = new MemoryStream();
                // Copies the full body into memory before decoding, so the image does not depend
                // on the network stream.
                _WebStream.CopyTo(_ImageStream);
                _tmpImage = Image.FromStream(_ImageStream); //Function to convert the datastream into an image         

                // Clean up the streams
                _WebResponse.Close();

                return _tmpImage;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Downloads the raw response body as bytes for callers that decrypt it themselves, using
        /// the same headers and 20 second timeout as DownloadImage.
        /// </summary>
        public Byte[] DownloadBytes(String _URL)
        {
            try
            {
                HttpWebRequest _HttpWebRequest = (HttpWebRequest)WebRequest.Create(_URL);

                _HttpWebRequest.AllowWriteStreamBuffering = true;

                _HttpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";

                _HttpWebRequest.Referer = "";

                _HttpWebRequest.Timeout = 20000;
                // URLs ending in ".enc" get an explicit text content type on the request; other
                // URLs are sent without one.
                if (_URL.EndsWith(".enc"))
                {
                    _HttpWebRequest.ContentType = "text/plain; charset=utf-8";
                }
                // Starts with 64 KB of capacity, and the body is then copied in 4 KB reads until
                // Read returns zero at the end of the stream.
                MemoryStream m = new MemoryStream(65536);

                using (Stream stream = _HttpWebRequest.GetResponse().GetResponseStream())
                {
                    byte[] data = new byte[4096];
                    int bytesRead;
                    while ((bytesRead = stream.Read(data, 0, data.Length)) > 0)
                    {
                        m.Write(data, 0, bytesRead);
                    }
                }
                // ToArray returns only the bytes written, not the unused buffer capacity.
                return m.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Deletes the file if it exists; any error, such as a locked file, is ignored, so the
        /// caller gets no signal either way.
        /// </summary>
        protected void DeleteFile(String pFilePath)
        {
            try
            {
                if (File.Exists(pFilePath))
                    File.Delete(pFilePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns an HTML fragment with user, service and command log details for one session, or
        /// an empty string when no details row exists. Only the first row of the details table is
        /// read.
        /// </summary>
        public string GetUserAndServiceDetails(int sesssionID)
        {
            string detailHTML = string.Empty;
            DataTable userSessions = TalveRel.CommonFunctions.GetSessionDetailsForExport("UserAndServiceDetails", sesssionID);

            // Columns whose names start with "enrpt_" are passed to DecryptDataTable before their
            // values are read into the HTML.
            string[] encrptcolumns = TalveRel.CommonFunctions.GetColumnsWithPrefix(userSessions.Columns, "enrpt_");
            userSessions = TalveRel.CommonFunctions.DecryptDataTable(userSessions, encrptcolumns, false, encrptcolumns);

            if (userSessions != null && userSessions.Rows.Count > 0)
            {
                // Both session times are formatted as a two-digit day, a three-letter month, a
                // four-digit year and a 24-hour time.
                detailHTML = @"<p><span style='font-size: 18px;'><strong>User&nbsp;Details</strong></span></p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>User&nbsp;Name:</strong>&nbsp;" + userSessions.Rows[0]["enrpt_User Name"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>User&nbsp;Machine&nbsp;Details:</strong>&nbsp;" + userSessions.Rows[0]["User Machine Details"] + "</p><p>&nbsp;</p><p><span style='font-size: 18px;'><strong>Service&nbsp;Details</strong></span></p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Service&nbsp;Type:</strong>&nbsp;" + userSessions.Rows[0]["Service Type"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Service&nbsp;IP:</strong>&nbsp;" + userSessions.Rows[0]["enrpt_Service IP"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Service&nbsp;User&nbsp;Name:</strong>&nbsp;" + userSessions.Rows[0]["enrpt_Service User Name"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Service&nbsp;Group:</strong>&nbsp;" + userSessions.Rows[0]["Service Group"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Session&nbsp;Start&nbsp;Time:</strong>&nbsp;" + Convert.ToDateTime(userSessions.Rows[0]["Session Start Time"]).ToString("dd-MMM-yyyy HH:mm:ss") + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Session&nbsp;End&nbsp;Time:</strong>&nbsp;" + Convert.ToDateTime(userSessions.Rows[0]["Session End Time"]).ToString("dd-MMM-yyyy HH:mm:ss") + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>LOB:</strong>&nbsp;" + userSessions.Rows[0]["enrpt_LOB"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Session&nbsp;ID:</strong>&nbsp;" + sesssionID.ToString() + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Task&nbsp;No/Incident&nbsp;No:</strong>&nbsp;" + userSessions.Rows[0]["Task No/Incident No"] + "</p><p style='padding-left: 30px;'>&nbsp;&nbsp;&nbsp;<strong>Task/Incident&nbsp;Description:</strong>&nbsp;" + userSessions.Rows[0]["Task/Incident Description"] + "</p>";
                detailHTML += @"<p>&nbsp;</p>";

                detailHTML += @"<p><span style='font-size: 18px;'><strong>Command&nbsp;Logs</strong></span></p>";

                // A service type ID of "1" lists process activity in four columns; any other type
                // lists commands and their responses in three columns.
                if (userSessions.Rows[0]["ss_service_type_id"].ToString() == "1")
                {
                    DataTable processLogs = TalveRel.CommonFunctions.GetSessionDetailsForExport("ProcessLogDetails", sesssionID);
                    detailHTML += @"<p>&nbsp;</p>";
                    detailHTML += @"<table><tr><th>Process Name</th><th>Process Title</th><th>Log Type</th><th>Timestamp</th></tr>";
                    for (int i = 0; i < processLogs.Rows.Count; i++)
                    {
                        // Process name and title are HTML-encoded so that angle brackets or
                        // ampersands in them do not break the table markup.
                        detailHTML += "<tr><td>" + HttpUtility.HtmlEncode(processLogs.Rows[i]["Process Name"]) + "</td><td>" + HttpUtility.HtmlEncode(processLogs.Rows[i]["Process Title"]) + "</td><td>" + processLogs.Rows[i]["Log Type"] + "</td><td>" + processLogs.Rows[i]["Timestamp"] + "</td></tr>";
                    }
                    detailHTML += @"</table>";
                }
                else
                {
                    DataTable commandLogs = TalveRel.CommonFunctions.GetSessionDetailsForExport("CommandsLogDetails", sesssionID);
                    detailHTML += @"<p>&nbsp;</p>";
                    detailHTML += @"<table><tr><th>Command</th><th>Command Response</th><th>Command Timestamp</th></tr>";
                    for (int i = 0; i < commandLogs.Rows.Count; i++)
                    {
                        // Rows flagged IsCritical are rendered in bold; other rows use the plain
                        // style, and their cells are otherwise identical.
                        if (!Convert.ToBoolean(commandLogs.Rows[i]["IsCritical"]))
                            detailHTML += "<tr><td>" + HttpUtility.HtmlEncode(commandLogs.Rows[i]["Command"]) + "</td><td>" + HttpUtility.HtmlEncode(commandLogs.Rows[i]["Command Response"]) + "</td><td>" + commandLogs.Rows[i]["Command Timestamp"] + "</td></tr>";
                        else
                            detailHTML += "<tr style='font-weight:bold'><td>" + HttpUtility.HtmlEncode(commandLogs.Rows[i]["Command"]) + "</td><td>" + HttpUtility.HtmlEncode(commandLogs.Rows[i]["Command Response"]) + "</td><td>" + commandLogs.Rows[i]["Command Timestamp"] + "</td></tr>";
                    }
                    detailHTML += @"</table>";
                }
            }

            return detailHTML;
        }

        /// <summary>
        /// Subtracts 19 from each of the first pTillLength bytes and wraps modulo 256, so a byte of
        /// 10 becomes 247. The input array is changed in place and the same array is returned; a
        /// pTillLength of zero or less leaves it untouched, and a value beyond the array length is
        /// capped to the array length.
        /// </summary>
        public byte[] DecryptBytesImage(byte[] pBytes, int pTillLength)
        {
            try
            {
                int downCount = pTillLength;

                if (pBytes.Length < pTillLength)
                    downCount = pBytes.Length;

                for (int i = 0; i < downCount; i++)
                {
                    pBytes[i] = (byte)(pBytes[i] - (byte)19);
                }
                return pBytes;
            }
            catch (Exception ex)
            {
                // Rewraps with a prefixed message only; the original exception is not kept as the
                // inner exception.
                throw new Exception("EncryptDescryptFile.DecryptBytesImage : " + ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// The file name is encrypted and URL-encoded into the GetFile.aspx query string; its
        /// suffix then chooses the decoding. For example, "a.jpeg.enc" does not end with ".jpeg.e",
        /// so it reaches the AES branch.
        /// </summary>
        public byte[] GetImageByte(string url, string filename, string SessionID, int pTillLength)
        {
            Image imgl = null;
            string dsptSrcURL = url + "/GetFile.aspx?getfilepath=" + HttpUtility.UrlEncode(TalveRel.CommonFunctions.EncryptText_F(filename));
            if (filename.EndsWith(".jpeg.e"))
            {
                try
                {
                    imgl = TalveRel.SELLERIX.EncryptDescryptFile.DecryptBytesImage(DownloadBytes(dsptSrcURL), pTillLength);
                }
                catch (Exception)
                {
                    imgl = null;
                }
            }
            else if (filename.EndsWith(".jpeg.enc"))
            {
                try
                {
                    imgl = TalveRel.SELLERIX.EncryptDescryptFile.DecryptBytesImage_AES(DownloadBytes(dsptSrcURL), SessionID);
                }
                catch (Exception)
                {
                    imgl = null;
                }
            }
            else
            {
                try
                {
                    imgl = DownloadImage(dsptSrcURL);
                }
                catch (Exception)
                {
                    imgl = null;
                }
            }
            // Every branch turns failure into null, so callers only need to check for null and
            // never have to catch exceptions from the fetch or decryption.
            if (imgl != null)
            {
                return ConvertImageToByteArray(imgl);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Like GetImageByte but always uses the session-keyed AES decryption, whatever the file
        /// suffix; it returns null on any failure.
        /// </summary>
        public byte[] GetImageByte_AES(string url, string filename, string SessionID)
        {
            Image imgl = null;
            string dsptSrcURL = url + "/GetFile.aspx?getfilepath=" + HttpUtility.UrlEncode(TalveRel.CommonFunctions.EncryptText_F(filename));
            try
            {
                imgl = TalveRel.SELLERIX.EncryptDescryptFile.DecryptBytesImage_AES(DownloadBytes(dsptSrcURL), SessionID);
            }
            catch (Exception)
            {
                imgl = null;
            }

            if (imgl != null)
            {
                return ConvertImageToByteArray(imgl);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Draws the text in a 15-pixel bold Arial font starting 100 pixels from the top of a blank
        /// image. Line breaks in the text start new lines, and text that runs past the image edges
        /// is cut off.
        /// </summary>
        private Image DrawText(String pText, int ImageWidth, int pImageHeight)
        {
            try
            {
                Image img = new Bitmap(ImageWidth, pImageHeight);
                Graphics drawing = Graphics.FromImage(img);

                //paint the background

                drawing.Clear(Color.FromName("CornflowerBlue"));

                //create a brush for the text

                Brush textBrush = new SolidBrush(Color.FromName("AliceBlue"));

                // A new Font is created for every call.
                drawing.DrawString(pText, new Font("Arial", 15, FontStyle.Bold, GraphicsUnit.Pixel), textBrush, 0, 100);

                drawing.Save();

                textBrush.Dispose();
                drawing.Dispose();

                return img;
            }
            catch (Exception ex)
            {
                // Any drawing failure is rethrown with a prefixed message, and garbage collection
                // still runs in the finally block.
                throw new Exception("Error! Export Images to Word DrawText : " + ex.Message.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}
