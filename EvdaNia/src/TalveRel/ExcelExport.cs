/*
 * Exports user, user group, service and service group tables, plus a one-row template table, as
 * separate .xls files in a folder picked through a save dialog. GetUsersAndServerAndGroup supplies
 * the four data tables, and all of them get names that share one timestamp.
 * SampleUserServiceMappingFile's template is then appended as the fifth table. Before export,
 * tables 0 and 2 go through DecryptDataTable for the listed columns, and the others are written as
 * they are.
 */
using CYSALIOExportUtility;
using System;
using System.Data;
using System.Runtime.ExceptionServices;
namespace TalveRel
{
    public class ExcelExport
    {
        /// <summary>
        /// to get users,Servers ,map info and then export it as an excel workbook.
        /// </summary>
        public void GetUsersServersGroups()
        {
            try
            {
                string excelPathName = string.Empty;
                DataSet dsServerConnectivity = CommonFunctions.GetUsersAndServerAndGroup();
                // The ddMMyyyyHHmm format gives twelve digits (day, month, four-digit year, hours,
                // minutes), and every table name gets them. The names later become file names, so
                // two exports in the same minute to one folder target the same files.
                string strtime = DateTime.Now.ToString("ddMMyyyyHHmm");
                dsServerConnectivity.Tables[0].TableName = "SELLERIX_PAM_Users_"+strtime+"";
                dsServerConnectivity.Tables[1].TableName = "SELLERIX_PAM_UserGroup_"+strtime+"";
                dsServerConnectivity.Tables[2].TableName = "SELLERIX_PAM_Services_" + strtime + "";
                dsServerConnectivity.Tables[3].TableName = "SELLERIX_PAM_ServiceGroup_" + strtime + "";
                // The template is added after the four fetched tables, so it lands at index 4. The
                // renaming above needs GetUsersAndServerAndGroup to return at least four tables,
                // or the indexing throws.
                dsServerConnectivity.Tables.Add(SampleUserServiceMappingFile());
                dsServerConnectivity.Tables[4].TableName = "SELLERIX_PAM_SampleFile_ " + strtime + "";                
                System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveDialog.Filter = "Microsoft Excel (*.xls)|*.xls|All Files (*.*)|*.*";
                saveDialog.FilterIndex = 1;
                saveDialog.FileName = "MappingDetails";
                // Any result other than OK leaves the method without writing a file.
                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    excelPathName = saveDialog.FileName;

                    for (int i = 0; i < dsServerConnectivity.Tables.Count; i++)
                    {
                        DataTable tmpDt = new DataTable();
                        // Only the folder of the chosen name is kept: everything up to and
                        // including the last backslash, then the table name and .xls. For example,
                        // C:\Docs\MappingDetails.xls gives C:\Docs\ plus the table name. With no
                        // backslash, LastIndexOf returns -1, the prefix is empty and the path is
                        // relative.
                        string path = excelPathName.Substring(0, excelPathName.LastIndexOf("\\") + 1) + dsServerConnectivity.Tables[i] + ".xls";
                        Export objExport = new Export("Win");
                        // This is a reference comparison that picks out the users table (0) and
                        // the services table (2), the only tables whose listed columns are
                        // decrypted before writing.
                        if (dsServerConnectivity.Tables[i] == dsServerConnectivity.Tables[0])
                        {
                            string[] strColNames = { "UserName" };
                            tmpDt = TalveRel.CommonFunctions.DecryptDataTable(dsServerConnectivity.Tables[i], strColNames, false, strColNames);
                        }
                        else if (dsServerConnectivity.Tables[i] == dsServerConnectivity.Tables[2])
                        {
                            string[] strColNames = { "ServiceUserName", "ServiceIP" };
                            tmpDt = TalveRel.CommonFunctions.DecryptDataTable(dsServerConnectivity.Tables[i], strColNames, false, strColNames);
                        }
                        else
                        {
                            tmpDt = dsServerConnectivity.Tables[i];
                        }
                        objExport.ExportDetails(tmpDt, Export.ExportFormat.Excel, path);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the nine-column template with one row in which no cell has content, so the
        /// exported file carries the expected column headers.
        /// </summary>
        private DataTable SampleUserServiceMappingFile()
        {
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("UserID");
                dt.Columns.Add("UserName");
                dt.Columns.Add("UserGroupID");
                dt.Columns.Add("UserGroupName");
                dt.Columns.Add("ServiceID");
                dt.Columns.Add("ServiceIP");
                dt.Columns.Add("ServiceUserName");
                dt.Columns.Add("ServerGroupID");
                dt.Columns.Add("ServerGroupName");
                DataRow dr = dt.NewRow();
                dr["UserID"] = "";
                dr["UserName"] = "";
                dr["UserGroupID"] = "";
                dr["UserGroupName"] = "";
                dr["ServiceID"] = "";
                dr["ServiceIP"] = "";
                dr["ServiceUserName"] = "";
                dr["ServerGroupID"] = "";
                dr["ServerGroupName"] = "";
                dt.Rows.Add(dr);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
