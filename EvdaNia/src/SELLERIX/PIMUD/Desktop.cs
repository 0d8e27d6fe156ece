/*
 * Discovers local Windows accounts on a remote desktop by sending commands over a
 * ConnectionRequest and parsing their text output. StartUserDiscovery connects to the stored IP,
 * falling back once to an address resolved from the host name. It then checks the remote agent's
 * version and confirms that the remote hostname matches the expected one before running net user.
 * Each listed account is queried through GetUserDetails, which uses the same objConnectionRequest
 * field, and is reported as a PIMUDEventArgs record on ProcessLogReceived after a
 * ParentRefreshReceived. Progress and errors use the same event, and any session still held is
 * disconnected before returning.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using IxleVel;
using SELLERIX.NetworkSecure;

namespace SELLERIX.PIMUD
{
    public class Desktop
    {
        /// <summary>
        /// The current remote session, used by both StartUserDiscovery and GetUserDetails. It is
        /// replaced on each reconnect and cleared when discovery gives up after a fallback, which
        /// makes the final Disconnect skip it.
        /// </summary>
        private ConnectionRequest objConnectionRequest = null;
        public Desktop()
        {
        }

        /// <summary>
        /// Returns true only when the remote hostname matched and net user produced output;
        /// version, hostname or connection failures and any exception give false. The address
        /// fallback is tried at most once per call, either after a failed first connect or after a
        /// hostname mismatch.
        /// </summary>
        public bool StartUserDiscovery(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            bool isUserDiscoverySucceeded = false;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Desktop " + ConProperties.HostIP.ToString() + ".............", false));

                // Nothing is attempted until Connect; the outcome is then read from IsConnected.
                objConnectionRequest = new ConnectionRequest(ConProperties.HostIP, ConProperties.ConnectionPort);
                // This starting value is overwritten by the version query before it is ever
                // tested.
                string strConnnectionRequestResult = "1.0";
                string strHostName = "";
                objConnectionRequest.Connect();
                bool isConnectionSuccessfull = objConnectionRequest.IsConnected;
                bool isIPAddressResolved = false;

                if (isConnectionSuccessfull == false)
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Desktop ......."));
                    OnProcessLog(new PIMUDEventArgs("Resolving IP Address From Host Name......."));
                    // After a failed connect, the host name is resolved and the result replaces
                    // ConProperties.HostIP, so every record built later reports the resolved
                    // address. isIPAddressResolved then prevents a second fallback after a
                    // hostname mismatch.
                    string pIP = objConnectionRequest.ResolveIPAddressFromHostName(ConProperties.HostName);
                    OnProcessLog(new PIMUDEventArgs("Resolved IP Address : " + pIP));
                    ConProperties.HostIP = pIP;
                    objConnectionRequest = new ConnectionRequest(ConProperties.HostIP, ConProperties.ConnectionPort);
                    OnProcessLog(new PIMUDEventArgs("Connecting To Desktop " + ConProperties.HostIP.ToString() + ".............", false));
                    objConnectionRequest.Connect();
                    isConnectionSuccessfull = objConnectionRequest.IsConnected;
                    isIPAddressResolved = true;
                    if (isConnectionSuccessfull)
                    {
                        OnProcessLog(new PIMUDEventArgs("Successfully Connected With Resolved IP Address......"));
                    }
                }

                // Runs once in the normal case because of the break at its end. Only the continue
                // after a successful reconnect on a hostname mismatch starts a second pass, which
                // repeats the version and hostname checks on the new session. With the fallback
                // flag then set, that pass cannot loop again.
                while (true)
                {
                    if (isConnectionSuccessfull)
                    {
                        OnProcessLog(new PIMUDEventArgs("Connected To Desktop ......."));

                        strConnnectionRequestResult = objConnectionRequest.AssemblyFunctions("AssemblyVersion");
                        // A reply of "0", "0.0" or an empty string ends discovery before any
                        // command is run.
                        if (strConnnectionRequestResult == "0" || strConnnectionRequestResult == "" || strConnnectionRequestResult == "0.0")
                        {
                            OnProcessLog(new PIMUDEventArgs("Unknown SELLERIX Desk Insight Version : " + strConnnectionRequestResult));
                            OnProcessLog(new PIMUDEventArgs("Password Changing Process Failed."));
                            isUserDiscoverySucceeded = false;
                            break;
                        }
                        OnProcessLog(new PIMUDEventArgs("SELLERIX Desk Insight Version : " + strConnnectionRequestResult));

                        // The reply may end in a line break, which is stripped below before
                        // comparing; only a completely empty reply fails here.
                        strHostName = objConnectionRequest.ExecuteCommandL("hostname", false);
                        if (strHostName == "")
                        {
                            OnProcessLog(new PIMUDEventArgs("Unknown Remote Host Name : " + strHostName));
                            OnProcessLog(new PIMUDEventArgs("Password Changing Process Failed."));
                            isUserDiscoverySucceeded = false;
                            break;
                        }
                        OnProcessLog(new PIMUDEventArgs("Remote Host Name : " + strHostName));

                        strHostName = strHostName.Replace("\r", "").Replace("\n", "");
                        // A mismatch means the address reached a different machine than
                        // ConProperties.HostName. The comparison ignores case, so expected 'PC01'
                        // and reply 'pc01\r\n' match once the line break is removed.
                        if (strHostName.ToLower().Equals(ConProperties.HostName.ToLower()))
                        {
                            string strExecuteCommandResult = "";
                            strExecuteCommandResult = objConnectionRequest.ExecuteCommandL("net user", true);
                            // Password & User Details
                            if (strExecuteCommandResult != "")
                            {
                                // Keeps the text after the last '---\r\n', the end of the dashed
                                // separator line that net user prints above the account list.
                                string strOutput = strExecuteCommandResult.Substring(strExecuteCommandResult.LastIndexOf("---\r\n") + 5);
                                string strTempReplacedString = strOutput;
                                // These two checks cut off the closing status line; if neither
                                // text is present, the whole remainder is kept.
                                if (strOutput.LastIndexOf("\r\nThe command completed successfully.\r\n\r\n") >= 0)
                                {
                                    strTempReplacedString = strOutput.Substring(0, strOutput.LastIndexOf("\r\nThe command completed successfully.\r\n\r\n"));
                                }

                                if (strOutput.LastIndexOf("\r\nThe command completed with one or more errors.\r\n\r\n") >= 0)
                                {
                                    strTempReplacedString = strOutput.Substring(0, strOutput.LastIndexOf("\r\nThe command completed with one or more errors.\r\n\r\n"));
                                }


                                // Splits on line breaks and single spaces, since net user lays
                                // accounts out in padded columns; for example, 'Administrator
                                // Guest\r\nUser1' yields Administrator, Guest and User1.
                                string[] temp = strTempReplacedString.Split(new string[] { "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string p in temp)
                                {
                                    // RemoveEmptyEntries already drops empty pieces, so this
                                    // branch only catches entries made of other whitespace, such
                                    // as tabs.
                                    if (!string.IsNullOrEmpty(p.Trim()))
                                    {
                                        string strUserName = p.Trim();
                                        OnProcessLog(new PIMUDEventArgs("Retrieving Details For " + strUserName + " User"));
                                        // Double quotes are removed from the name so it cannot
                                        // close the quoted argument early. findstr keeps only the
                                        // five labelled lines that GetUserDetails parses by
                                        // position.
                                        PIMUDEventArgs objDetails = GetUserDetails("net user \"" + strUserName.Replace("\"", "") + "\" | findstr /C:\"Local Group Memberships\" /C:\"Account active\" /C:\"Workstations allowed\" /C:\"Last logon\" /C:\"Full Name\"");
                                        OnParentRefresh(new PIMUDEventArgs());
                                        PIMUDEventArgs objPIMUDEventArgs = new PIMUDEventArgs();
                                        objPIMUDEventArgs.IPAddress = ConProperties.HostIP;
                                        objPIMUDEventArgs.HostName = ConProperties.HostName;
                                        objPIMUDEventArgs.UserName = strUserName;
                                        objPIMUDEventArgs.UserDisplayName = objDetails.UserDisplayName;
                                        objPIMUDEventArgs.DomainName = ConProperties.DomainName;
                                        objPIMUDEventArgs.DBInstanceName = ConProperties.InstanceName;
                                        objPIMUDEventArgs.Port = ConProperties.ConnectionPort;
                                        objPIMUDEventArgs.ProtocolType = pProtocolType;
                                        objPIMUDEventArgs.CreatedOn = objDetails.CreatedOn;
                                        objPIMUDEventArgs.LastUpdatedOn = objDetails.LastUpdatedOn;
                                        objPIMUDEventArgs.PrivilegeLevel = objDetails.PrivilegeLevel;
                                        // Repeats until no ',,' remains; for example, 'a,,,b'
                                        // becomes 'a,,b' and then 'a,b'. The do form makes at
                                        // least one pass, and PrivilegeLevel is not null here
                                        // because GetUserDetails always sets it.
                                        do
                                        {
                                            objPIMUDEventArgs.PrivilegeLevel = objPIMUDEventArgs.PrivilegeLevel.Replace(",,", ",");
                                        }
                                        while (objPIMUDEventArgs.PrivilegeLevel.IndexOf(",,") >= 0);
                                        objPIMUDEventArgs.IsActive = objDetails.IsActive;
                                        objPIMUDEventArgs.IsHasAccess = objDetails.IsHasAccess;
                                        objPIMUDEventArgs.ARCOSStatus = "Unknown";
                                        objPIMUDEventArgs.LastDiscovered = DateTime.Now.ToString();
                                        objPIMUDEventArgs.IsUserFound = true;
                                        OnProcessLog(objPIMUDEventArgs);
                                    }
                                    else
                                    {
                                        OnProcessLog(new PIMUDEventArgs("Response Skipped : " + p));
                                    }
                                }
                                // Set even if every entry was skipped; only an empty net user
                                // reply counts as a failure.
                                isUserDiscoverySucceeded = true;
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                                isUserDiscoverySucceeded = false;
                            }
                        }
                        else
                        {
                            OnProcessLog(new PIMUDEventArgs("Invalid Host Name"));
                            OnProcessLog(new PIMUDEventArgs("Current Host Name Is " + ConProperties.HostName + " But Found " + strHostName));
                            isUserDiscoverySucceeded = false;
                            // The mismatched session is closed before any fallback opens a new
                            // one.
                            objConnectionRequest.Disconnect();
                            OnProcessLog(new PIMUDEventArgs("Disconnected From Remote Desktop ......"));
                            // Only one fallback per call: when the first connect already used the
                            // resolved address, a mismatch ends discovery.
                            if (!isIPAddressResolved)
                            {
                                OnProcessLog(new PIMUDEventArgs("Resolving IP Address From Host Name......."));
                                string pIP = objConnectionRequest.ResolveIPAddressFromHostName(ConProperties.HostName);
                                OnProcessLog(new PIMUDEventArgs("Resolved IP Address : " + pIP));
                                ConProperties.HostIP = pIP;
                                objConnectionRequest = new ConnectionRequest(ConProperties.HostIP, ConProperties.ConnectionPort);
                                OnProcessLog(new PIMUDEventArgs("Connecting To Desktop " + ConProperties.HostIP + "............."));
                                objConnectionRequest.Connect();
                                isConnectionSuccessfull = objConnectionRequest.IsConnected;
                                isIPAddressResolved = true;
                                if (isConnectionSuccessfull)
                                {
                                    OnProcessLog(new PIMUDEventArgs("Successfully Connected With Resolved IP Address......"));
                                    // Restarts the loop so the version and hostname checks run
                                    // again against the new session.
                                    continue;
                                }
                                else
                                {
                                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Process Failed."));
                                    // Clearing the field makes the final Disconnect skip this
                                    // failed session.
                                    objConnectionRequest = null;
                                    isUserDiscoverySucceeded = false;
                                    break;
                                }
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Process Failed."));
                                // This session was already disconnected above, so clearing the
                                // field keeps the final Disconnect from running on it again.
                                objConnectionRequest = null;
                                isUserDiscoverySucceeded = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Desktop ...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    }
                    // Ends the loop after a single pass on every path that does not continue.
                    break;
                }
            }
            catch (Exception ex)
            {
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Desktop...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                isUserDiscoverySucceeded = false;
            }
            // Runs after success, failure or a caught exception, closing whatever session the
            // field still holds.
            if (objConnectionRequest != null)
            {
                objConnectionRequest.Disconnect();
            }
            return isUserDiscoverySucceeded;
        }

        /// <summary>
        /// Runs one filtered net user command and reads its lines by position, each with its label
        /// removed: index 0 is Full Name, 1 Account active, 2 Workstations allowed, 3 Last logon
        /// and 4 Local Group Memberships. Every field starts at 'Unknown', and the display name at
        /// empty. A reply with fewer than four lines, or any exception, returns those defaults,
        /// keeping any fields already set.
        /// </summary>
        private PIMUDEventArgs GetUserDetails(string pValue)
        {
            PIMUDEventArgs objPIMUDEventArgs = new PIMUDEventArgs();
            try
            {
                objPIMUDEventArgs.CreatedOn = "Unknown";
                objPIMUDEventArgs.UserDisplayName = "";
                objPIMUDEventArgs.LastUpdatedOn = "Unknown";
                objPIMUDEventArgs.PrivilegeLevel = "Unknown";
                objPIMUDEventArgs.IsActive = "Unknown";
                objPIMUDEventArgs.IsHasAccess = "Unknown";
                // Uses the session held in objConnectionRequest, so it works only while
                // StartUserDiscovery has one connected.
                string strGetMoreUserDetails = objConnectionRequest.ExecuteCommandL(pValue, true);
                string[] strGetMoreUserDetailsArray = strGetMoreUserDetails.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (strGetMoreUserDetailsArray.Length >= 4)
                    {

                        objPIMUDEventArgs.UserDisplayName = strGetMoreUserDetailsArray[0].Replace("Full Name", "").Trim();
                        objPIMUDEventArgs.IsActive = strGetMoreUserDetailsArray[1].Replace("Account active", "").Trim();
                        objPIMUDEventArgs.IsHasAccess = strGetMoreUserDetailsArray[2].Replace("Workstations allowed", "").Trim();
                        // Access is 'Yes' only when the value reads 'All', in any case; any listed
                        // workstations or other text give 'No'.
                        if (objPIMUDEventArgs.IsHasAccess.ToLower() == "all")
                        {
                            objPIMUDEventArgs.IsHasAccess = "Yes";
                        }
                        else
                        {
                            objPIMUDEventArgs.IsHasAccess = "No";
                        }
                        // The Last logon value is stored as LastUpdatedOn; CreatedOn stays
                        // 'Unknown' on this path.
                        objPIMUDEventArgs.LastUpdatedOn = strGetMoreUserDetailsArray[3].Replace("Last logon", "").Trim();
                        objPIMUDEventArgs.PrivilegeLevel = strGetMoreUserDetailsArray[4].Replace("Local Group Memberships", "").Trim();
                        // Each run of two or more whitespace characters, the padding between
                        // groups, becomes a comma, so "*Remote Desktop Users   *Users" turns into
                        // "*Remote Desktop Users,*Users" and a name with a single space stays
                        // whole. Group names are lowercased and their asterisks removed.
                        objPIMUDEventArgs.PrivilegeLevel = System.Text.RegularExpressions.Regex.Replace(objPIMUDEventArgs.PrivilegeLevel, @"\s{2,}", ",");
                        objPIMUDEventArgs.PrivilegeLevel = objPIMUDEventArgs.PrivilegeLevel.ToLower().Replace("*", "");

                    }
                    else
                    {

                    }
                }
                catch
                {
                }
                return objPIMUDEventArgs;
            }
            catch
            {
                return objPIMUDEventArgs;
            }
        }

        /// <summary>
        /// Carries both progress messages and account records; handlers run synchronously inside
        /// StartUserDiscovery.
        /// </summary>
        public event EventHandler<PIMUDEventArgs> ProcessLogReceived;
        protected virtual void OnProcessLog(PIMUDEventArgs e)
        {
            if (ProcessLogReceived != null)
                ProcessLogReceived(this, e);
        }

        /// <summary>
        /// Raised with an empty argument before each account record.
        /// </summary>
        public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;
        protected virtual void OnParentRefresh(PIMUDEventArgs e)
        {
            if (ParentRefreshReceived != null)
                ParentRefreshReceived(this, e);
        }
    }
}
