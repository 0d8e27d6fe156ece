using System;
using System.Net;
using System.IO;

namespace TalveRel
{
    public class ARCOSUpdater
    {
        #region ARCOSApplicationUpdate Method
        public bool IsUpdateAvailable(string URL, string LocalPath, string strINIFileName)
        {
            try
            {                
                bool IsUpdateAvailable = false;
                string LocalINIFilePath = LocalPath + "\\" + strINIFileName;
                string URLiNIFilePath = URL + "/" + strINIFileName;

                string strNewFilePath = LocalPath + "\\" + strINIFileName.Replace(".ini", ".new.ini");

                DownloadFile(URLiNIFilePath, strNewFilePath,false,null);

                if (File.Exists(strNewFilePath) && File.Exists(LocalINIFilePath))
                {
                    FileStream objNewFile = new FileStream(strNewFilePath, FileMode.Open, FileAccess.Read);
                    FileStream objLocalFile = new FileStream(LocalINIFilePath, FileMode.Open, FileAccess.Read);

                    StreamReader srNewFile = new StreamReader(objNewFile);
                    StreamReader srLocalFile = new StreamReader(objLocalFile);

                    if (srNewFile.ReadLine().ToString().Trim() != (srLocalFile.ReadLine().ToString()).Trim())
                    {
                        IsUpdateAvailable = true;
                    }

                    if (srNewFile != null)
                        srNewFile.Close();
                    if (srLocalFile != null)
                        srLocalFile.Close();
                  }
                else
                {
                   IsUpdateAvailable = true;
                }
                return IsUpdateAvailable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public bool KillFile(string LocalPath)
        {
            try
            {
                File.Delete(LocalPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void DownloadFile(string URL, string LocalPath,bool CheckForExists, WebProxy objWebProxyObj)
        {
            try
            {
                WebClient objDownload = new WebClient();
                objDownload.Proxy = objWebProxyObj;
                try
                {
                    objDownload.DownloadFile(URL, LocalPath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                objDownload.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
