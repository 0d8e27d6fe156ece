/*
 * Appends debug text to a daily log file named yyyy-MM-dd_PC_Debug.log inside a DebugLogs folder
 * under ARCOSDebugLogFilePath, but only while the static ARCOSIsDebugLogsEnabled flag is true.
 * Both methods share that file and those static settings. One writes a framed block with service
 * connection details, and the other writes a description line followed by a value line. They
 * differ on failure: the detailed writer rethrows, while the simple writer shows the error in a
 * message box and turns logging off.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using EllaVex;

namespace TalveRel
{
    public class DebugLogs
    {
        /// <summary>
        /// Is Debug Logs Enabled
        /// </summary>
        public static bool ARCOSIsDebugLogsEnabled = false;

        /// <summary>
        /// Path For Debug Log File
        /// </summary>       
        public static string ARCOSDebugLogFilePath = "C:/";

        #region CreatePasswordChangeDeugLogServerDetails
        /// <summary>
        /// Writes a blank line and a header, then the ConProperties fields and a timestamp when
        /// ConProperties is not null, then pValue between dashed lines; with a null ConProperties
        /// only the separators and pValue are written.
        /// </summary>
        public static void CreatePasswordChangeDeugLogServerDetails(string pValue, ServerConnectionProperties ConProperties)
        {
            if (ARCOSIsDebugLogsEnabled == false)
                return;
            try
            {
                #region Append Server Details
               // The date prefix is taken from the local clock on each call, so entries written
               // after midnight go to a new file.
               string strFilename = String.Format("{0:yyyy-MM-dd}_{1}", DateTime.Now, "PC_Debug.log");

                string pwpath =  Path.Combine(ARCOSDebugLogFilePath + "\\DebugLogs\\", strFilename);

                StreamWriter sw;

                // The folder and an empty file are created on the first write of the day, and
                // CreateDirectory does nothing if the folder already exists.
                if (!File.Exists(pwpath))
                {
                    Directory.CreateDirectory(ARCOSDebugLogFilePath + "\\DebugLogs\\");
                    var fs = File.Create(pwpath);
                    fs.Dispose();
                }

                    sw = File.AppendText(pwpath);
                    sw.WriteLine("\r\n");
                    sw.WriteLine("---------------------------Service-Details-------------------------------------------------------------------------------------------------------------");
                    if (ConProperties != null)
                    {
                        sw.WriteLine("Service Type : " + ConProperties.ConnectionType);
                        sw.WriteLine("Service Type ID : " + ConProperties.ConnectionTypeID);
                        sw.WriteLine("Service Details : " + ConProperties.TitleDescription);
                        sw.WriteLine("Service IP : " + ConProperties.HostIP_Original);
                        sw.WriteLine("Service UserName : " + ConProperties.UserName);
                        sw.WriteLine("Timestamp : " + DateTime.Now.ToString());
                    }

                    sw.WriteLine("------------------------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine(pValue);
                    sw.WriteLine("----------------------------------------------------------------------------------------------------------------------------------------");
                    sw.Close();
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region CreatePasswordChangeDeugLog

        /// <summary>
        /// Create Password Change Deug Log
        /// </summary>
        /// <param name="pValue"></param>
        public static void CreatePasswordChangeDeugLog(string Desc, string pValue)
        {
            if (ARCOSIsDebugLogsEnabled == false)
                return;
            try
            {
                string strFilename =  String.Format("{0:yyyy-MM-dd}_{1}", DateTime.Now, "PC_Debug.log");

                string pwpath =  Path.Combine(ARCOSDebugLogFilePath + "\\DebugLogs\\", strFilename);

                StreamWriter sw;

                if (!File.Exists(pwpath))
                {
                    Directory.CreateDirectory(ARCOSDebugLogFilePath + "\\DebugLogs\\");
                    var fs = File.Create(pwpath);
                    fs.Dispose();
                }
              
                    // The true argument makes the writer append to the day's file instead of
                    // overwriting it.
                    sw = new StreamWriter(pwpath, true);
       
                    sw.WriteLine(Desc);
                    sw.WriteLine(pValue);
                    sw.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Clearing the shared flag makes every later call of either method return at its
                // first check, so one failure stops all debug logging until some code sets the
                // flag again.
                ARCOSIsDebugLogsEnabled = false;
            }
        }
    }
    #endregion
}
