/*
 * Static helpers shared across the application. Connection strings are built from
 * DraraRel.ConnectionParam, with the database name and credentials decrypted through
 * DecryptText_F, and GetSqlConnection turns them into a fresh connection for each data method. The
 * group and dual-factor methods send parameter arrays to stored procedures through SqlHelper and
 * map the first result table onto Groups or DualFactorConfig entities. They use GetInt32Value and
 * ConvertToDateTime so that bad cells become -1 or the current time instead of exceptions. Most
 * data methods swallow errors and return null, false, -1 or true, while the two dual-factor
 * methods rethrow. AESEncrypt and AESDecrypt share an IV-then-ciphertext Base64 layout, and
 * IsUserDualFactorOTPIMEIRepeate leaves its user list in the shared RegistUsers member.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Linq;

using ARCOSDataAccess;
using EvdaNia;

using System.Management;
using System.Net.NetworkInformation;


namespace TalveRel
{
    /// <summary>
    /// Comman functions which can be used by more than one Component, project, tier etc.
    /// </summary>
    public static partial class CommonFunctions
    {
        #region Member Functions

        /// <summary>
        /// Return column names from a DataColumnCollection that start with specified Prefix
        /// </summary>
        /// <param name="pDataColumn">DataColumnCollection to select colmun names from</param>
        /// <param name="pPrefix">Column Name prefix</param>
        /// <returns>Column names se</returns>
        public static string[] GetColumnsWithPrefix(DataColumnCollection pDataColumn, string pPrefix)
        {
            // pPrefix is matched anywhere in the column name, not only at the start, and case is
            // ignored because both sides go through ToLower. With columns "UserName" and "NameId"
            // and pPrefix "name", both are returned, in column order. An empty pPrefix matches
            // every column because IndexOf of an empty string is 0, and a null pPrefix throws
            // NullReferenceException, which the catch rethrows.
            try
            {
                int i = 0;

                ArrayList sortedArrayList = new ArrayList();

                for (i = 0; i <= pDataColumn.Count - 1; i++)
                {
                    if (pDataColumn[i].ColumnName.ToLower().IndexOf(pPrefix.ToLower()) >= 0)
                    {
                        sortedArrayList.Add(pDataColumn[i].ColumnName);
                    }
                }

                // The ArrayList is copied into a string array of the same length; every element
                // added above is a column name string, so the foreach cast holds.
                string[] arrRetunValue = new string[sortedArrayList.Count];
                i = 0;

                foreach (string objVal in sortedArrayList)
                {
                    arrRetunValue[i] = objVal;
                    i = i + 1;
                }

                return arrRetunValue;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Sort DataTable
        /// </summary>
        /// <param name="pDataTable">DataTable to Sort</param>
        /// <param name="pSortOnColumn">Sort On Column Name</param>
        /// <returns>Sorted DataTable</returns>
        public static DataTable SortDataTable(DataTable pDataTable, string pSortOnColumn)
        {
            // Only DefaultView.Sort changes. The same table object is returned and its Rows keep
            // their original order, so only readers that go through DefaultView, such as
            // FillComboBox, see the sort. pSortOnColumn uses DataView sort syntax, e.g. "GroupName
            // DESC"; an unknown column makes the Sort setter throw, and the exception is rethrown.
            try
            {
                pDataTable.DefaultView.Sort = pSortOnColumn;
                return pDataTable;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Encrypt Text
        /// </summary>
        /// <param name="PlainText">Plain Text to Encrypt</param>
        /// <returns>Encrypted Text</returns>
        public static string EncryptText(string PlainText)
        {
            // Thin wrappers over CommonFunctionsUtils. Here EncryptText and DecryptText handle the
            // dual-factor IMEI and the registered-user list, while the _F pair is what the
            // connection-string getters use.
            return CommonFunctionsUtils.EncryptText(PlainText);
        }

        /// <summary>
        /// Decrypt Text
        /// </summary>
        /// <param name="EncryptedText">Encrypted Text to Decrypt</param>
        /// <returns>Plain/Unencrypted Text</returns>
        public static string DecryptText(string EncryptedText)
        {
            return CommonFunctionsUtils.DecryptText(EncryptedText);
        }

        /// <summary>
        /// Encrypt Text
        /// </summary>
        /// <param name="PlainText">Plain Text to Encrypt</param>
        /// <returns>Encrypted Text</returns>
        public static string EncryptText_F(string PlainText)
        {
            return CommonFunctionsUtils.EncryptText_F(PlainText);
        }

        /// <summary>
        /// Decrypt Text
        /// </summary>
        /// <param name="EncryptedText">Encrypted Text to Decrypt</param>
        /// <returns>Plain/Unencrypted Text</returns>
        public static string DecryptText_F(string EncryptedText)
        {
            // GetConnectionString and GetConnectionStringALT read the database name, user name and
            // password through this method on every access.
            return CommonFunctionsUtils.DecryptText_F(EncryptedText);
        }

        /// <summary>
        /// Encrypt a given text using AES.
        /// </summary>
        public static string AESEncrypt(string plainText, byte[] Key)
        {
            // The output is Base64 of the IV followed by the ciphertext, the layout AESDecrypt
            // expects when it splits off the first BlockSize/8 bytes. For example, "hello" is 5
            // UTF-8 bytes padded to one 16-byte block, so 16 IV bytes plus 16 cipher bytes make 32
            // bytes, or 44 Base64 characters.
            byte[] Encrypted, IV, CombinedIVCphr;

            using (Aes aesAlg = Aes.Create())
            {
                // Key has to be 16, 24 or 32 bytes long; any other length makes this setter throw
                // CryptographicException, which is not caught.
                aesAlg.Key = Key;

                // A new random IV is made on each call and written in front of the ciphertext, so
                // equal inputs still give different outputs and AESDecrypt can read the IV back.
                aesAlg.GenerateIV();
                IV = aesAlg.IV;

                // AESDecrypt sets the same ECB mode before building its decryptor, so the two
                // settings have to stay in step for round trips to work.
                aesAlg.Mode = CipherMode.ECB;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // StreamWriter over a stream writes UTF-8 without a byte-order mark, which
                        // AESDecrypt's StreamReader reads back by default. Disposing the writer
                        // also closes the CryptoStream, and that close writes the final padded
                        // block.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // ToArray is read only after the writer's dispose has flushed the last
                        // block; MemoryStream.ToArray still works on a closed stream.
                        Encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Create the final byte array to be base64 encoded.
            CombinedIVCphr = new byte[IV.Length + Encrypted.Length];
            Array.Copy(IV, 0, CombinedIVCphr, 0, IV.Length);
            Array.Copy(Encrypted, 0, CombinedIVCphr, IV.Length, Encrypted.Length);

            return Convert.ToBase64String(CombinedIVCphr.ToArray());
        }

        /// <summary>
        /// Decrypt a given text using AES.
        /// </summary>
        public static string AESDecrypt(string cipherTextCombined, byte[] Key)
        {
            // No exception is caught here. Invalid Base64 raises FormatException, and a wrong key
            // or damaged data can raise CryptographicException while the stream is read.
            string plaintext = null;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;

                byte[] combinedIvCt = Convert.FromBase64String(cipherTextCombined);

                // With AES's 128-bit block the IV is 16 bytes. Input that decodes to fewer than 16
                // bytes gives a negative length on the next line, and the array creation throws
                // OverflowException.
                byte[] IV = new byte[aesAlg.BlockSize / 8];
                byte[] cipherText = new byte[combinedIvCt.Length - IV.Length];

                // Copy the IV value first
                Array.Copy(combinedIvCt, IV, IV.Length);
                // Next copy the cipher text
                Array.Copy(combinedIvCt, IV.Length, cipherText, 0, cipherText.Length);

                // The IV is set from the stored prefix so the transform is built from the same
                // bytes AESEncrypt produced.
                aesAlg.IV = IV;

                aesAlg.Mode = CipherMode.ECB;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // StreamReader defaults to UTF-8, matching the encoding AESEncrypt's
                        // StreamWriter used.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }

        /// <summary>
        /// Encrypts the Given Byte Array
        /// </summary>
        /// <param name="byteArray">Byte Array to be encrypted</param>
        /// <returns>encrypted Byte Array</returns>
        public static Byte[] EncryptBytes(Byte[] byteArray)
        {
            // These are the byte-array counterparts of EncryptText and DecryptText; the work is
            // done in CommonFunctionsUtils.
            return CommonFunctionsUtils.EncryptBytes(byteArray);
        }

        /// <summary>
        /// Decrypts the Given Byte Array
        /// </summary>
        /// <param name="encryptedByteArray">Enrypted byte array to be Decrypted</param>
        /// <returns>Decrypted byte array</returns>
        public static Byte[] DecryptBytes(Byte[] encryptedByteArray)
        {
            return CommonFunctionsUtils.DecryptBytes(encryptedByteArray);
        }

        /// <summary>
        /// Returns the Database Server IP
        /// </summary>
        public static string GetDatabaseServerIP
        {
            get
            {
                // This value is read from ConnectionParam on every access, so it always reflects
                // the current settings.
                return DraraRel.ConnectionParam.ServerIP;
            }
        }

        /// <summary>
        /// Returns Data Source/Server
        /// </summary>
        public static string GetDataSource
        {
            get
            {
                // Over VPN both names are shown: OriginalDataSource "SRV1" and DataSource "SRV2"
                // give "SRV1 (SRV2)". Otherwise only OriginalDataSource is returned.
                if (DraraRel.ConnectionParam.IsConnectedThroughVPN == true)
                    return DraraRel.ConnectionParam.OriginalDataSource + " (" + DraraRel.ConnectionParam.DataSource + ")";
                else
                    return DraraRel.ConnectionParam.OriginalDataSource;
            }
        }

        /// <summary>
        /// Returns the database connection string built from DraraRel.ConnectionParam
        /// </summary>
        public static string GetConnectionString
        {
            get
            {
                // The database name, user name and password are held encrypted in ConnectionParam
                // and are decrypted with DecryptText_F on every read of this property. The server
                // is addressed as tcp:ServerIP,ServerPort with SQL authentication and a 13-second
                // connect timeout.
                return "server=tcp:" + DraraRel.ConnectionParam.ServerIP + "," + DraraRel.ConnectionParam.ServerPort + ";Data Source=" + DraraRel.ConnectionParam.DataSource + ";Initial Catalog=" + DecryptText_F(DraraRel.ConnectionParam.DataBaseName) + ";User Id=" + DecryptText_F(DraraRel.ConnectionParam.UserName) + ";Password=" + DecryptText_F(DraraRel.ConnectionParam.UserPassword) + ";trusted_connection=false" + ";Connect Timeout=13;";
            }
        }

        /// <summary>
        /// This is the same connection string as GetConnectionString, except that the catalog comes
        /// from DataBaseNameRDP.
        /// </summary>
        public static string GetConnectionStringALT
        {
            get
            {
                return "server=tcp:" + DraraRel.ConnectionParam.ServerIP + "," + DraraRel.ConnectionParam.ServerPort + ";Data Source=" + DraraRel.ConnectionParam.DataSource + ";Initial Catalog=" + DecryptText_F(DraraRel.ConnectionParam.DataBaseNameRDP) + ";User Id=" + DecryptText_F(DraraRel.ConnectionParam.UserName) + ";Password=" + DecryptText_F(DraraRel.ConnectionParam.UserPassword) + ";trusted_connection=false" + ";Connect Timeout=13;";
            }
        }

        /// <summary>
        /// Returns new SqlConnection to ARCOSPAM database
        /// </summary>
        /// <returns>ARCOSPAM database SqlConnection</returns>
        public static System.Data.SqlClient.SqlConnection GetSqlConnection()
        {
            // The connection string is rebuilt on every call, so changes to ConnectionParam take
            // effect with the next connection. Each data method below calls this for its own
            // connection.
            return MSSqlDBConnection.GetSqlConnection(GetConnectionString);
        }

        public static System.Data.SqlClient.SqlConnection GetSqlConnectionALT()
        {
            // This pairs GetConnectionStringALT with MSSqlDBConnection.GetSqlConnectionALT,
            // leaving the main connection path unchanged.
            return MSSqlDBConnection.GetSqlConnectionALT(GetConnectionStringALT);
        }

        /// <summary>
        /// Returns Application Default Date-01/01/2058
        /// </summary>
        /// <returns>Application Default Date</returns>
        public static DateTime GetApplicationDefaultDate()
        {
            try
            {
                // Built from constant arguments, so each call returns an equal sentinel value with
                // DateTimeKind.Unspecified.
                return new DateTime(2058, 1, 1);
            }
            catch
            {
                return System.DateTime.Now;
            }
        }

        /// <summary>
        /// Returns Int32
        /// </summary>
        public static Int32 GetInt32Value(object Value)
        {
            try
            {
                // The value goes through ToString, so any object is accepted: 42 or "42" gives 42.
                // Null (NullReferenceException), DBNull (which becomes "" and then
                // FormatException), "12.5", and values beyond Int32 (OverflowException) all fall
                // to -1. A genuine -1 cannot be told apart from a failure.
                return Convert.ToInt32(Value.ToString());
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns Int32
        /// </summary>
        public static Int32 GetBitValue(bool Value)
        {
            try
            {
                // Maps true to 1 and false to 0, the form used for bit values.
                if (Value == true)
                    return 1;
                else
                    return 0;
            }
            catch
            {
                return -1;
            }
        }



        /// <summary>
        /// Returns String
        /// </summary>
        public static string GetIsActiveStringValue(bool Value)
        {
            try
            {
                // This is the inverse of GetIsActiveBooleanValue for the "Yes"/"No" text.
                if (Value == true)
                    return "Yes";
                else
                    return "No";
            }
            catch
            {
                return "Unknown";
            }
        }

        /// <summary>
        /// Returns Boolean
        /// </summary>
        public static bool GetIsActiveBooleanValue(string Value)
        {
            try
            {
                // The comparison is exact and case-sensitive: only "Yes" is true, while "yes", "Y"
                // and null give false without throwing.
                if (Value == "Yes")
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns Boolean
        /// </summary>
        public static bool GetBooleanValue(string pValue)
        {
            try
            {
                // Convert.ToBoolean(string) accepts "True" or "False" in any case with surrounding
                // spaces and returns false for null. "1" or "yes" throw FormatException, which is
                // caught here as false.
                return System.Convert.ToBoolean(pValue);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns Boolean
        /// </summary>
        public static bool GetBooleanFrom1OR0(string pValue)
        {
            try
            {
                // Only the exact string "1" is true; "1 ", "true" and null are false.
                if (pValue == "1")
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns String
        /// </summary>
        public static String Get1OR0FromBoolean(bool pValue)
        {
            try
            {
                // This is the inverse of GetBooleanFrom1OR0.
                if (pValue == true)
                    return "1";
                else
                    return "0";
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Convert a given string into Byte
        /// </summary>
        /// <param name="str">String</param>
        public static byte[] GetBytes(string str)
        {
            // The raw UTF-16 code units are copied, two bytes per char in the machine's byte
            // order, with no encoding step; "AB" becomes 4 bytes. GetString reverses this.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Convert a given Byte into String
        /// </summary>
        /// <param name="bytes">Bytes</param>
        public static string GetString(byte[] bytes)
        {
            // The char array is half the byte count. An odd length such as 5 gives 2 chars (4
            // bytes) while BlockCopy is asked for 5, so it throws ArgumentException, which is not
            // caught.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }

        /// <summary>
        /// Validate the Mobile number format  
        /// </summary>
        /// <returns>Return true for valid and false for invalid</returns>
        public static bool IsMobileNumberValid(string mobileno)
        {
            try
            {
                // After trimming, the input has to end in ten digits whose first is 4 to 9. These
                // can follow an optional prefix of one to five characters such as "+91" or "0".
                // "9000000000" and "+919000000000" pass, while "1234567890" fails. A null input
                // throws inside the try and returns false.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^([0|\+[0-9]{1,5})?([4-9][0-9]{9})$");
                return reg.IsMatch(mobileno.Trim());
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Validate the Email Id 
        /// </summary>
        /// <returns>Return true for valid and false for invalid</returns>
        public static bool IsEmailValid(string emailId)
        {
            try
            {
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");
                return reg.IsMatch(emailId.Trim());
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Validate string array of Email Id 
        /// </summary>
        /// <returns>Return true for valid and false for invalid</returns>
        public static bool IsEmailValid(string[] emailIds)
        {
            try
            {
                // The first invalid address throws to leave the loop, and the catch turns that
                // into false. An empty array returns true and a null array returns false.
                foreach (string emailId in emailIds)
                {
                    if (!IsEmailValid(emailId))
                    {
                        throw new Exception("");
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// returns the group types
        /// </summary>
        public static DataTable GetGroupTypes()
        {
            try
            {
                // Any failure, including a failed connection, returns null rather than throwing,
                // so callers check for null. Only the first result table is used.
                DataTable dtble = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetGroupTypes").Tables[0];
                return dtble;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// returns database server Datetime  
        /// </summary>
        public static System.DateTime GetDatabaseDateTime()
        {
            try
            {
                // The first cell of the first row is taken. On any failure the local machine clock
                // is returned instead, with nothing to tell the caller which source was used.
                DateTime strResult = Convert.ToDateTime(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetDatabaseDateTime").Tables[0].Rows[0][0]);
                return strResult;
            }
            catch
            {
                return System.DateTime.Now;
            }
        }

        /// <summary>
        /// Text that Convert cannot parse falls back to the current local time, for example the ""
        /// that DBNull.ToString() gives for an empty date column. The fallback goes through
        /// ToString and back, which with the default format drops fractional seconds. A null string
        /// is not an error: Convert.ToDateTime returns DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertToDateTime(string DateTimeValue)
        {
            try
            {
                return Convert.ToDateTime(DateTimeValue);

            }
            catch
            {
                return Convert.ToDateTime(DateTime.Now.ToString());
            }
        }

        /// <summary>
        /// Fills a ComboBox from a DataTable
        /// </summary>
        /// <param name="pComboBox">ComboBox To Fill</param>
        /// <param name="pDataTable">Datatable to fill to ComboBox from</param>
        /// <param name="pDisplayMember">Display Column Name</param>
        /// <param name="pValueMember">Value Column Name</param>
        /// <param name="DefaultValue">Value to add as first item of Combobox. Defult first item is Blank.</param>
        public static void FillComboBox(ComboBox pComboBox, DataTable pDataTable, string pDisplayMember, string pValueMember, string DefaultValue = "")
        {
            try
            {
                // The placeholder row sets only the display column and is inserted into the
                // caller's own table. AcceptChanges then marks it, and every other pending change
                // in that table, as unchanged. A null DefaultValue throws on Trim and ends in the
                // message box.
                if (DefaultValue.Trim() != "")
                {
                    DataRow dRow = pDataTable.NewRow();
                    dRow[pDisplayMember] = DefaultValue;
                    pDataTable.Rows.InsertAt(dRow, 0);
                    pDataTable.AcceptChanges();
                }

                pComboBox.ValueMember = null;
                pComboBox.DisplayMember = null;

                pComboBox.DataSource = null;

                // Binding DefaultView means a sort set by SortDataTable applies, so with a sort
                // the placeholder appears at its sorted position rather than first. Columns[name]
                // yields null for a missing column, so its ToString throws and the message box
                // shows.
                pComboBox.DataSource = pDataTable.DefaultView;
                pComboBox.DisplayMember = pDataTable.Columns[pDisplayMember].ToString();
                pComboBox.ValueMember = pDataTable.Columns[pValueMember].ToString();
            }
            catch (Exception exp)
            {
                // Errors are shown to the user and not rethrown, so the caller continues with
                // whatever binding was reached.
                MessageBox.Show(exp.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills a ComboBox from a DataTable
        /// </summary>
        /// <param name="pComboBox">ComboBox To Fill</param>
        /// <param name="pDataTable">Datatable to fill to ComboBox from</param>
        /// <param name="pDisplayMember">Display Column Name</param>
        /// <param name="pValueMember">Value Column Name</param>
        public static void FillComboBoxWithDataRow(ComboBox pComboBox, DataTable pDataTable, string pDisplayMember, string pValueMember, string pDataRowText, int pDataRowIndex)
        {
            try
            {
                // Unlike FillComboBox, this method binds the table itself rather than its
                // DefaultView. The inserted row is not committed and stays in the Added state, and
                // errors are rethrown to the caller.
                pComboBox.DataSource = null;
                pComboBox.DisplayMember = null;
                pComboBox.ValueMember = null;

                DataRow dRow = pDataTable.NewRow();
                dRow[pDisplayMember] = pDataRowText;
                // The placeholder's value member is "-100". A typed column converts it, and a
                // column that cannot hold it makes this assignment throw.
                dRow[pValueMember] = "-100";
                // A pDataRowIndex beyond Rows.Count appends the row at the end.
                pDataTable.Rows.InsertAt(dRow, pDataRowIndex);

                pComboBox.DisplayMember = pDisplayMember;
                pComboBox.ValueMember = pValueMember;
                pComboBox.DataSource = pDataTable;
                // This selects the first item, which is the placeholder only when pDataRowIndex is
                // 0 and the table was otherwise in its inserted order.
                if (pComboBox.Items.Count > 0)
                    pComboBox.SelectedIndex = 0;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #region ARCOSPas DAL Functions Region

        #region User Group Functions

        /// <summary>
        /// Function to Return All User Groups
        /// </summary>
        public static DataTable GetUserGroups()
        {
            try
            {
                // objUSPSqlParameterMaster supplies the parameter set for usp_GetGroups. Its first
                // entry carries the group type: "User" here and "Server" in GetServersGroups.
                SqlParameter[] parameterArray = objUSPSqlParameterMaster.GetSqlParameter_usp_GetGroups();

                parameterArray[0].Value = "User";

                DataTable dtble = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetGroups", parameterArray).Tables[0];
                return dtble;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Function to Create a New Group
        /// </summary>
        /// <param name="pValue">Groups Entity</param>        
        public static Int32 CreateNewGroup(Groups pValue)
        {
            try
            {
                // The eight parameters are sent to usp_InsertGroup in this order. @Groupid is
                // empty for an insert, and @Output is set as an output parameter so it can be read
                // back as the result.
                SqlParameter[] parameterArray = new SqlParameter[8];
                parameterArray[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                parameterArray[1] = new SqlParameter("@GroupType", SqlDbType.VarChar, 20);
                parameterArray[2] = new SqlParameter("@GroupName", SqlDbType.VarChar, 100);
                parameterArray[3] = new SqlParameter("@GroupDescription", SqlDbType.VarChar, 200);
                parameterArray[4] = new SqlParameter("@UserName", SqlDbType.VarChar, 50);
                parameterArray[5] = new SqlParameter("@Groupid", SqlDbType.VarChar, 20);
                parameterArray[6] = new SqlParameter("@disableLog", SqlDbType.Bit);
                parameterArray[7] = new SqlParameter("@Output", SqlDbType.Int);

                parameterArray[0].Value = "insert";
                // A GroupType other than Users or Servers leaves @GroupType with no value.
                if (pValue.GroupType == GroupType.Users)
                    parameterArray[1].Value = "User";
                else if (pValue.GroupType == GroupType.Servers)
                    parameterArray[1].Value = "Server";
                parameterArray[2].Value = pValue.GroupName;
                parameterArray[3].Value = pValue.GroupDescription;
                parameterArray[4].Value = pValue.CommonDetails.CreatedBy;
                parameterArray[5].Value = "";
                // @disableLog takes the group's VDisableVideo flag.
                parameterArray[6].Value = pValue.VDisableVideo;
                parameterArray[7].Value = 0;
                parameterArray[7].Direction = ParameterDirection.Output;

                // The reader is opened and disposed at once. SqlClient fills output parameter
                // values only after the reader is closed, which is why this empty using comes
                // before @Output is read. The connection is disposed as well.
                using (var sqlConnection = GetSqlConnection())
                using (SqlHelper.ExecuteReader(sqlConnection, CommandType.StoredProcedure, "usp_InsertGroup", parameterArray)) { }


                // A positive @Output, e.g. 57, is returned as the result. Zero, a negative number,
                // a null or unparseable value, or any exception all give -1.
                if (GetInt32Value(parameterArray[7].Value) > 0)
                    return (GetInt32Value(parameterArray[7].Value));
                else
                    return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Function to Update a Group
        /// </summary>
        /// <param name="pValue">Groups Entity</param>        
        public static bool UpdateGroupDetail(Groups pValue)
        {
            try
            {
                // The parameter layout is the same as in CreateNewGroup, but the user comes from
                // ModifiedBy and @Groupid carries the existing ID.
                SqlParameter[] parameterArray = new SqlParameter[8];
                parameterArray[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                parameterArray[1] = new SqlParameter("@GroupType", SqlDbType.VarChar, 20);
                parameterArray[2] = new SqlParameter("@GroupName", SqlDbType.VarChar, 100);
                parameterArray[3] = new SqlParameter("@GroupDescription", SqlDbType.VarChar, 200);
                parameterArray[4] = new SqlParameter("@UserName", SqlDbType.VarChar, 50);
                parameterArray[5] = new SqlParameter("@Groupid", SqlDbType.VarChar, 20);
                parameterArray[6] = new SqlParameter("@disableLog", SqlDbType.Bit);
                parameterArray[7] = new SqlParameter("@Output", SqlDbType.Int);

                parameterArray[0].Value = "insert";
                if (pValue.GroupType == GroupType.Users)
                    parameterArray[1].Value = "User";
                else if (pValue.GroupType == GroupType.Servers)
                    parameterArray[1].Value = "Server";
                parameterArray[2].Value = pValue.GroupName;
                parameterArray[3].Value = pValue.GroupDescription;
                parameterArray[4].Value = pValue.CommonDetails.ModifiedBy;
                parameterArray[5].Value = pValue.CommonDetails.ID;
                parameterArray[6].Value = pValue.VDisableVideo;
                parameterArray[7].Value = 0;
                parameterArray[7].Direction = ParameterDirection.Output;

                using (var sqlConnection = GetSqlConnection())
                using (SqlHelper.ExecuteReader(sqlConnection, CommandType.StoredProcedure, "usp_UpdateGroup", parameterArray)) { }

                // The result is true only when @Output comes back above zero; exceptions give
                // false.
                if (GetInt32Value(parameterArray[7].Value) > 0)
                    return (true);
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Function to Return User Groups Details
        /// </summary>
        /// <param name="strID">User Group ID</param>        
        public static DataTable GetUserGroupsDetails(string strID)
        {
            try
            {
                // The group ID is sent as VarChar(50) and passed through unchanged, while
                // IsGroupAllreadyAvailable sends its ID as BigInt.
                SqlParameter[] parameterArray = new SqlParameter[2];

                parameterArray[0] = new SqlParameter("@GroupType", SqlDbType.VarChar, 50);
                parameterArray[0].Value = "User";
                parameterArray[1] = new SqlParameter("@GroupID", SqlDbType.VarChar, 50);
                parameterArray[1].Value = strID;
                DataTable dtble = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetGroupDetails", parameterArray).Tables[0];
                return dtble;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps a row from the user-group query onto a Groups entity marked NotChanged. A missing
        /// usr_ column throws, and null is returned instead. Unparseable IDs become -1 and empty
        /// dates become the current time through GetInt32Value and ConvertToDateTime. Setting
        /// objValue to null in finally does not affect the object returned, since the return value
        /// is taken before finally runs.
        /// </summary>
        public static Groups GetUserGroupEntityObject(DataRow pDataRow)
        {
            Groups objValue = new Groups();
            try
            {
                objValue.GroupType = GroupType.Users;
                objValue.GroupName = pDataRow["usr_group_name"].ToString();
                objValue.GroupDescription = pDataRow["usr_group_description"].ToString();
                objValue.CommonDetails.ID = GetInt32Value(pDataRow["usr_group_id"].ToString());
                objValue.CommonDetails.GetRecordStatus = RecordStatus.NotChanged;
                objValue.CommonDetails.CreatedBy = pDataRow["usr_group_created_by"].ToString();
                objValue.CommonDetails.ModifiedBy = pDataRow["usr_group_modified_by"].ToString();
                objValue.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["usr_group_created_on"].ToString());
                objValue.CommonDetails.ModifiedOn = ConvertToDateTime(pDataRow["usr_group_modified_on"].ToString());
                objValue.CommonDetails.ValidUntil = ConvertToDateTime(pDataRow["usr_group_valid_until"].ToString());

                return objValue;
            }
            catch
            {
                objValue = null;
                return objValue;
            }
            finally
            {
                objValue = null;
            }
        }

        #endregion

        #region Server Group Functions

        /// <summary>
        /// Function to Return All Server Groups
        /// </summary>
        public static DataTable GetServersGroups()
        {
            try
            {
                SqlParameter[] parameterArray = objUSPSqlParameterMaster.GetSqlParameter_usp_GetGroups();
                parameterArray[0].Value = "Server";

                DataTable dtble = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetGroups", parameterArray).Tables[0];
                return dtble;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Function to Return Servers Groups Details
        /// </summary>
        /// <param name="strID">Servers Group ID</param>        
        public static DataTable GetServersGroupsDetails(string strID)
        {
            try
            {
                SqlParameter[] parameterArray = new SqlParameter[2];

                parameterArray[0] = new SqlParameter("@GroupType", SqlDbType.VarChar, 50);
                parameterArray[0].Value = "Server";
                parameterArray[1] = new SqlParameter("@GroupID", SqlDbType.VarChar, 50);
                parameterArray[1].Value = strID;
                DataTable dtble = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetGroupDetails", parameterArray).Tables[0];
                return dtble;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This is the server counterpart of GetUserGroupEntityObject, reading the srv_ columns and
        /// also the disable flag into VDisableVideo. A DBNull in that column makes
        /// Convert.ToBoolean throw InvalidCastException, so the whole method then returns null.
        /// </summary>
        public static Groups GetServersGroupEntityObject(DataRow pDataRow)
        {
            Groups objValue = new Groups();
            try
            {
                objValue.GroupType = GroupType.Servers;
                objValue.GroupName = pDataRow["srv_group_name"].ToString();
                objValue.GroupDescription = pDataRow["srv_group_description"].ToString();
                objValue.CommonDetails.ID = GetInt32Value(pDataRow["srv_group_id"].ToString());
                objValue.CommonDetails.GetRecordStatus = RecordStatus.NotChanged;
                objValue.CommonDetails.CreatedBy = pDataRow["srv_group_created_by"].ToString();
                objValue.CommonDetails.ModifiedBy = pDataRow["srv_group_modified_by"].ToString();
                objValue.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["srv_group_created_on"].ToString());
                objValue.CommonDetails.ModifiedOn = ConvertToDateTime(pDataRow["srv_group_modified_on"].ToString());
                objValue.CommonDetails.ValidUntil = ConvertToDateTime(pDataRow["srv_group_valid_until"].ToString());
                objValue.VDisableVideo = Convert.ToBoolean(pDataRow["srv_group_disableLog"]);
                return objValue;
            }
            catch
            {
                objValue = null;
                return objValue;
            }
            finally
            {
                objValue = null;
            }
        }

        #endregion

        #region Common Functions

        /// <summary>
        /// Returns true when the procedure's first cell parses to a number above zero. Any failure
        /// also returns true, so a caller that checks this before saving treats a database error as
        /// a duplicate and does not proceed. GroupType is passed through as given, e.g. "User" or
        /// "Server" as the other group methods use, and the current ID is sent alongside the name.
        /// </summary>
        public static bool IsGroupAllreadyAvailable(string GroupType, Groups pValue)
        {
            try
            {
                SqlParameter[] parameterArray = new SqlParameter[3];
                parameterArray[0] = new SqlParameter("@GroupType", SqlDbType.VarChar, 50);
                parameterArray[0].Value = GroupType;
                parameterArray[1] = new SqlParameter("@GroupName", SqlDbType.VarChar, 100);
                parameterArray[1].Value = pValue.GroupName;
                parameterArray[2] = new SqlParameter("@GroupID", SqlDbType.BigInt);
                parameterArray[2].Value = pValue.CommonDetails.ID;

                if (GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_IsGroupAllReadyPresent", parameterArray).Tables[0].Rows[0][0].ToString()) > 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the first result table of usp_GetUserType, or null on any failure.
        /// </summary>
        public static DataTable GetUserType()
        {
            try
            {
                DataTable dtble = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetUserType").Tables[0];
                return dtble;
            }
            catch
            {
                return null;
            }
        }


        #endregion
        #endregion

        #region ARCOSFileDriveRestriction DAL Functions Region
        public static DualFactorConfig GetDualFactorMasterConfig(string pDualFactorID)
        {
            try
            {
                DualFactorConfig objDualFactor = null;

                SqlParameter[] objParams = new SqlParameter[12];

                objParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                objParams[0].Value = "select_sad_id_config";

                objParams[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);

                objParams[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                objParams[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                objParams[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                // The string ID goes to a BigInt parameter, so text that does not convert fails at
                // execution and is rethrown.
                objParams[4].Value = pDualFactorID;
                objParams[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                objParams[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                objParams[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                objParams[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                objParams[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                objParams[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                objParams[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                DataTable pFileDriveRestrictiondt = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", objParams).Tables[0];

                if (pFileDriveRestrictiondt != null)
                {
                    if (pFileDriveRestrictiondt.Rows.Count > 0)
                    {
                        objDualFactor = new DualFactorConfig();

                        // Only the first row is read. For ChallengeChangeTime below, 30000 ms
                        // becomes 30 and 1500 becomes 1 by integer division. A missing or
                        // unparseable value is -1, which divides to 0.
                        objDualFactor.ID = pFileDriveRestrictiondt.Rows[0]["sad_id"].ToString();
                        objDualFactor.Description = pFileDriveRestrictiondt.Rows[0]["sad_description"].ToString();

                        //-- Back end database stores Challenge change mili seconds so for UI in seconds format so conver in UI.
                        objDualFactor.ChallengeChangeTime = GetInt32Value(pFileDriveRestrictiondt.Rows[0]["sad_challengechangetime"])/1000;
                        objDualFactor.WrongChallengeAllowed = GetInt32Value(pFileDriveRestrictiondt.Rows[0]["sad_wrongchallengeallowed"]);
                        objDualFactor.Setting1 = pFileDriveRestrictiondt.Rows[0]["sad_setting1"].ToString();
                        objDualFactor.Setting2 = pFileDriveRestrictiondt.Rows[0]["sad_setting2"].ToString();
                    }
                }
                return objDualFactor;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Sends the IMEI encrypted with EncryptText and returns true when the result's RecordCount
        /// is not "0". As a side effect it fills the shared static RegistUsers with the decrypted,
        /// comma-separated user IDs from RegUsers, which callers read after this call. When no row
        /// comes back, RegistUsers is not reset and keeps its earlier value. Errors are rethrown.
        /// </summary>
        public static bool IsUserDualFactorOTPIMEIRepeate(string pUserID, string pDualFactorID, string pIMEINo)
        {
            try
            {
                SqlParameter[] objParams = new SqlParameter[12];

                objParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                objParams[0].Value = "select_dfotp_chkimei";

                objParams[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
                objParams[1].Value = pUserID;

                objParams[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                objParams[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                objParams[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                objParams[4].Value = pDualFactorID;
                objParams[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                objParams[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                objParams[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                objParams[7].Value = CommonFunctions.EncryptText(pIMEINo);
                objParams[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                objParams[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                objParams[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                objParams[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                DataTable pFileDriveRestrictiondt = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", objParams).Tables[0];

                if (pFileDriveRestrictiondt != null)
                {
                    if ((pFileDriveRestrictiondt.Rows.Count > 0))
                    {
                        RegistUsers = "";
                        //-- Returns only when repeate IMEI userids
                        DataColumnCollection objDataColumn = pFileDriveRestrictiondt.Columns;
                        if (objDataColumn.Contains("RegUsers"))
                        {
                            string strUsers = Convert.ToString(pFileDriveRestrictiondt.Rows[0]["RegUsers"]);
                            if (!String.IsNullOrEmpty(strUsers))
                            {
                                // Each encrypted entry is decrypted separately and rejoined: "x,y"
                                // becomes DecryptText("x") + "," + DecryptText("y") + ",", and the
                                // trailing comma is trimmed afterwards.
                                string[] arr = strUsers.Split(',');   
                                // to make encrypt to decrypt and create , format we are looping
                                foreach (string item in arr)
                                    RegistUsers += DecryptText(item) + ",";
                            }
                        }

                        RegistUsers = RegistUsers.TrimEnd(',');

                        // A missing RecordCount column throws and is rethrown. Any value other
                        // than "0", including an empty one from DBNull, counts as a repeat.
                        if ((pFileDriveRestrictiondt.Rows[0]["RecordCount"].ToString().ToLower() != "0"))
                            return true;
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
        #endregion

    }
}
