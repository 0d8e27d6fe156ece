/*
 * Imports user-to-server mapping rows from a tab-separated text file and shows mapping data in
 * WinForms ListView controls, leaving the database work to CommonFunctions. Imported and fetched
 * records both become ListViewItems through BindListViewItems, which decrypts three fields and
 * adds remark columns according to the object's Flag. Validation, mapping and the completion check
 * are thin calls that pass their argument on and rethrow errors.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using TalveRel;
using ARCOSDataAccess;


namespace TalveRel
{
    public class UploadFile_UserServerMapping
    {
        /// <summary>
        /// Passes the object straight to CommonFunctions.UpldFile_UserServerMapping and returns its
        /// int result unchanged.
        /// </summary>
        public int UpldFile_USMapping(UserServerMapping objupld)
        {
            try
            {
                return CommonFunctions.UpldFile_UserServerMapping(objupld);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the file line by line, imports each record through
        /// CommonFunctions.ImportFile_UserServerMapping and returns a new ListView with one item
        /// per line.
        /// </summary>
        public ListView ImportFile_UserServerMapping(UserServerMapping objupld)
        {
            try
            {
                ListView list = new ListView();
                // The extension check is an exact, case-sensitive match, so a file ending in
                // ".TXT" is rejected with the exception below.
                if (Path.GetExtension(objupld.FileName) == ".txt")
                {
                    string line;
                    string[] strArray;
                    StreamReader objReader = null;
                    objReader = File.OpenText(objupld.FileName);
                    while (objReader.Peek() != -1)
                    {
                        line = objReader.ReadLine();
                        // Fields are split on the tab character (code 9), and a line must give
                        // exactly 9 fields. That means 8 tabs per line; a blank line gives 1 field
                        // and aborts the import.
                        strArray = line.Split(Convert.ToChar(9));
                        if (strArray.Length != 9)
                            throw new Exception("Invalid No Of Columns (" + strArray.Length.ToString() + ")");
                        else
                        {
                            UserServerMapping objup = new UserServerMapping();
                            // The file id comes from CommonFunctions.MstFileID, not from the file.
                            // The user name, server IP and service user name go through
                            // EncryptText, while the numeric fields throw a FormatException when
                            // their text is not a number.
                            objup.FileID = CommonFunctions.MstFileID;
                            objup.UserID = Convert.ToInt64(strArray[0].Trim());
                            objup.UserName = CommonFunctions.EncryptText(Convert.ToString(strArray[1].Trim()));
                            objup.UserGroup_Id = Convert.ToInt32(strArray[2].Trim());
                            objup.UserGroup_Name = Convert.ToString(strArray[3].Trim());
                            objup.Service_ID = Convert.ToInt64(strArray[4].Trim());
                            objup.Server_IP = CommonFunctions.EncryptText(Convert.ToString(strArray[5].Trim()));
                            objup.ServiceUserName = CommonFunctions.EncryptText(Convert.ToString(strArray[6].Trim()));
                            objup.ServerGroup_ID = Convert.ToInt32(strArray[7].Trim());
                            objup.ServerGroupName = Convert.ToString(strArray[8].Trim());
                            // Each record is imported as soon as its line is read, so when a later
                            // line fails, the earlier lines are already imported and no list is
                            // returned.
                            CommonFunctions.ImportFile_UserServerMapping(objup);
                            // Flag is set to "Upload" after the import call, so BindListViewItems
                            // adds no remark columns. The two empty sub-items added next give the
                            // item the same 11 columns as Validate and Mapping items.
                            objup.Flag = "Upload";
                            ListViewItem listitems = BindListViewItems(objup);
                            list.Items.Add(listitems);
                            listitems.SubItems.Add("");
                            listitems.SubItems.Add("");
                        }
                    }
                    objReader.Close();
                }
                else
                {
                    throw new Exception("Only Text(.txt) format file can import");
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an item whose text is the user id, followed by eight sub-items in file column
        /// order. UserName, Server_IP and ServiceUserName are passed through DecryptText, so they
        /// must arrive in encrypted form. Tag holds the object so callers can read it back from the
        /// item.
        /// </summary>
        private ListViewItem BindListViewItems(UserServerMapping objBind)
        {
            try
            {
                ListViewItem list = new ListViewItem(Convert.ToString(objBind.UserID));
                list.SubItems.Add(CommonFunctions.DecryptText(objBind.UserName));
                list.SubItems.Add(Convert.ToString(objBind.UserGroup_Id));
                list.SubItems.Add(objBind.UserGroup_Name);
                list.SubItems.Add(Convert.ToString(objBind.Service_ID));
                list.SubItems.Add(CommonFunctions.DecryptText(objBind.Server_IP));
                list.SubItems.Add(CommonFunctions.DecryptText(objBind.ServiceUserName));
                list.SubItems.Add(Convert.ToString(objBind.ServerGroup_ID));
                list.SubItems.Add(objBind.ServerGroupName);

                // Validate adds the validation remark and an empty cell, Mapping adds both
                // remarks, and any other flag adds nothing.
                if (objBind.Flag == "Validate")
                {
                    list.SubItems.Add(objBind.Valid_Remarks);
                    list.SubItems.Add("");
                }
                else if (objBind.Flag == "Mapping")
                {
                    list.SubItems.Add(objBind.Valid_Remarks);
                    list.SubItems.Add(objBind.Remarks);
                }
                list.Tag = objBind;
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads mapping rows through CommonFunctions.GetUserServerMappingDetails and turns each
        /// into an item. The caller's Flag is copied onto every row, so all items get the same
        /// remark columns. An empty table returns an empty ListView.
        /// </summary>
        public ListView GetDetails_UserServerMapping(UserServerMapping objval)
        {
            try
            {
                ListView list = new ListView();
                DataTable dt = CommonFunctions.GetUserServerMappingDetails(objval);
                if (dt.Rows.Count > 0)
                {
                    // Each row gets its own object, so every item's Tag holds that row's values.
                    UserServerMapping obj = new UserServerMapping();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        obj = new UserServerMapping();
                        obj.UserID = Convert.ToInt64(dt.Rows[i]["uud_UserId"]);
                        // Names and the server IP are taken from the table unchanged and decrypted
                        // later in BindListViewItems.
                        obj.UserName = Convert.ToString(dt.Rows[i]["uud_UserName"]);
                        obj.UserGroup_Id = Convert.ToInt32(dt.Rows[i]["uud_usr_group_id"]);
                        obj.UserGroup_Name = Convert.ToString(dt.Rows[i]["uud_usr_group_name"]);
                        obj.Service_ID = Convert.ToInt64(dt.Rows[i]["uud_ss_service_id"]);
                        obj.Server_IP = Convert.ToString(dt.Rows[i]["uud_ss_server_ip"]);
                        obj.ServiceUserName = Convert.ToString(dt.Rows[i]["uud_ss_username"]);
                        obj.ServerGroup_ID = Convert.ToInt32(dt.Rows[i]["uud_srv_group_id"]);
                        obj.ServerGroupName = Convert.ToString(dt.Rows[i]["uud_srv_group_name"]);
                        obj.Valid_Remarks = Convert.ToString(dt.Rows[i]["uud_Val_Remarks"]);
                        obj.Remarks = Convert.ToString(dt.Rows[i]["uud_Remarks"]);
                        obj.Status = Convert.ToBoolean(dt.Rows[i]["uud_Status"]);
                        obj.Flag = objval.Flag;
                        ListViewItem listitems = BindListViewItems(obj);
                        list.Items.Add(listitems);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Validate_UserServerMapping(UserServerMapping objval)
        {
            try
            {
                CommonFunctions.ValidateUserServiceDetails(objval);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UserServiceMapping(UserServerMapping objmap)
        {
            try
            {
                CommonFunctions.UserServiceMapping(objmap);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when the first row's Exist column reads "1"; an empty table or any
        /// other value, such as "0", gives false.
        /// </summary>
        public Boolean CheckMappingDone()
        {
            try
            {
                DataTable dt = CommonFunctions.CheckMappingDone();
                if (dt.Rows.Count > 0)
                {
                    if (Convert.ToString(dt.Rows[0]["Exist"]) == "1")
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
