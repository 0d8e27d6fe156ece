/*
 * Discovers user accounts on network devices over Telnet or SSH, and checks SSH credentials,
 * reporting everything through two events. Each connecting method first probes the target endpoint
 * with CheckTargetConnection.Connect and returns early if the probe fails; only after that is a
 * client opened. Discovery logs in, sends 'show run | section username', collects the output
 * through a response-reading helper, and strips the echoed first line and the trailing prompt. It
 * then raises ProcessLogReceived once per remaining line, taking the second and fourth
 * space-separated fields as the user name and privilege level. UpdateConnectionPassword is
 * separate: it reloads the stored password into a connection-properties object from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SELLERIX.NetPF3;
using System.Net;

namespace SELLERIX.PIMUD
{
    /// <summary>
    /// Holds no state besides its two events; each call creates its own client and disconnects it
    /// at the end.
    /// </summary>
    public class Network
    {
        #region Network Methods
            /// <summary>
            /// This Function Will Do User Discovery Using Network Protocols Like, Telnet.
            /// </summary>
            /// <param name="ConProperties">Server Connection Properties.</param>
            /// <param name="pProtocolType">Protocol Type.</param>
            /// <returns></returns>
            public bool StartUserDiscoveryTelnetNetwork(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
            {
                // Becomes true only after the output has passed the length check and every line
                // has been turned into a user event; early returns and caught exceptions leave it
                // false.
                bool IsUsersFound = false;
                OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
                OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
                try
                {
                    OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));

                    TelnetClient TelnetClient1;
                    // IPAddress.Parse accepts only a literal address, so a host name in HostIP
                    // throws here and is handled by the outer catch.
                    IPEndPoint iPEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(ConProperties.HostIP), TalveRel.CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    // The endpoint is probed before the client is created, with 2000 passed as the
                    // probe's limit; a failed probe logs two messages and returns false.
                    if (CheckTargetConnection.Connect(iPEndPoint, 2000))
                    {
                        TelnetClient1 = new TelnetClient(ConProperties.HostIP, Convert.ToInt32(ConProperties.ConnectionPort));
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Issue. Target server not reachable...", false));
                        OnProcessLog(new PIMUDEventArgs("Please check connectivity to target server.....", false));
                        return IsUsersFound;
                    }

                    TelnetTerminalControl tcTelnet1 = new TelnetTerminalControl();

                    // The terminal control drives the attached client. AutoProcessing is set to
                    // false, and all output is pulled explicitly through
                    // GetComponentProTerminalResponse.
                    tcTelnet1.Attach(TelnetClient1);
                    tcTelnet1.AutoProcessing = false;

                    if (tcTelnet1.IsConnected)
                    {
                        OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Validating User.......", false));
                        try
                        {
                            string strResult = "";
                            string strCommand = "";
                            // Login is a plain text exchange: the user name and then the password
                            // are sent as commands, each followed by a read with a wait value of
                            // 500, so the device has to prompt for them in that order. Each read
                            // replaces strResult.
                            tcTelnet1.SendCommand(ConProperties.UserName);
                            string strFirstPrompt = tcTelnet1.Prompt;
                            strResult = GetComponentProTerminalResponse(tcTelnet1, strResult, "", 500);
                            tcTelnet1.SendCommand(ConProperties.UserPassword);
                            strResult = GetComponentProTerminalResponse(tcTelnet1, strResult, "", 500);
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("User Validated.......", false));

                            //Go into Enable mode.
                            string strENPass = TalveRel.CommonFunctions.GetTelnetRouterENUserName(TalveRel.CommonFunctions.GetInt32Value(ConProperties.ID)).ToString();

                            // The value looked up by the connection's ID is sent as the first
                            // enable-mode command; if it is empty, the method logs a message and
                            // returns false before anything is sent.
                            if (strENPass != "")
                            {
                                tcTelnet1.SendCommand(strENPass);
                                strResult = GetComponentProTerminalResponse(tcTelnet1, strResult, "", 500);


                                // The second lookup takes both the ID and the first value, and its
                                // result replaces strENPass and is sent next if it is not empty.
                                strENPass = TalveRel.CommonFunctions.GetTelnetRouterENPassword(TalveRel.CommonFunctions.GetInt32Value(ConProperties.ID), strENPass).ToString();

                                if (strENPass != "")
                                {
                                    tcTelnet1.SendCommand(strENPass);
                                    strResult = GetComponentProTerminalResponse(tcTelnet1, strResult, "", 500);
                                }
                                else
                                {
                                    OnProcessLog(new PIMUDEventArgs("en User Password Not Found....", false));
                                    return IsUsersFound;
                                }
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("en User Not Found....", false));
                                return IsUsersFound;
                            }
                            //Check for privileged prompt.
                            if (strResult.ToLower().IndexOf("#") >= 0)
                            {
                                OnParentRefresh(new PIMUDEventArgs());
                                OnProcessLog(new PIMUDEventArgs("Gathering User List.....", false));
                                OnParentRefresh(new PIMUDEventArgs());
                                // The listing command is chosen only when the last response
                                // contains '#', which the code treats as the privileged prompt.
                                strCommand = "show run | section username";
                            }
                            else
                            {
                                OnParentRefresh(new PIMUDEventArgs());
                                OnProcessLog(new PIMUDEventArgs("Not able to get config mode. " + strResult, false));
                                OnParentRefresh(new PIMUDEventArgs());
                            }
                            tcTelnet1.SendCommand(strCommand);
                            // This read uses a wait value of 3000, longer than the 500 used for
                            // the login steps.
                            strResult = GetComponentProTerminalResponse(tcTelnet1, strResult, "", 3000);
                            // Drops everything up to and including the first newline, which is the
                            // echoed command; if there is no newline, IndexOf gives -1 and the
                            // whole string is kept.
                            strResult = strResult.Substring(strResult.IndexOf("\n") + 1);

                            // Removes the tail from the last CRLF onward, which is the trailing
                            // prompt; for example, 'username admin privilege 15\r\nRouter#'
                            // becomes 'username admin privilege 15'. When no CRLF remains,
                            // Substring with index -1 throws and the inner catch reports a
                            // validation failure.
                            int iIndex = strResult.LastIndexOf("\r\n");
                            int iLen = strResult.Length;
                            strResult = strResult.Replace(strResult.Substring(iIndex, iLen - iIndex), "");
                            // Remaining text of 10 characters or fewer is treated as having no
                            // users and is logged, together with the raw response, as a retrieval
                            // error.
                            if (strResult.Length > 10)
                            {
                                // Splitting on LF alone leaves a CR at the end of each line's last
                                // token; the user and level fields are taken from earlier
                                // positions.
                                string[] strArrResult = strResult.Split(new string[] { "\n" }, StringSplitOptions.None);
                                foreach (string Line in strArrResult)
                                {
                                    // Fields are separated by single spaces: for 'username admin
                                    // privilege 15', index 1 is 'admin' and index 3 is '15'.
                                    // Repeated spaces create empty fields that shift these
                                    // positions, and a line with fewer than four fields throws
                                    // IndexOutOfRangeException into the inner catch after earlier
                                    // users have already been raised.
                                    string[] strArrLineResult = Line.Split(new string[] { " " }, StringSplitOptions.None);
                                    OnParentRefresh(new PIMUDEventArgs());
                                    PIMUDEventArgs objArgs = new PIMUDEventArgs();
                                    objArgs.IPAddress = ConProperties.HostIP_Original;
                                    objArgs.HostName = ConProperties.HostName;
                                    objArgs.UserName = strArrLineResult[1].Trim();
                                    // The display name replaces commas with spaces, so it can
                                    // differ from UserName.
                                    objArgs.UserDisplayName = strArrLineResult[1].Replace(",", " ").Trim();
                                    objArgs.DomainName = ConProperties.DomainName;
                                    objArgs.DBInstanceName = ConProperties.InstanceName;
                                    objArgs.Port = ConProperties.ConnectionPort;
                                    objArgs.ProtocolType = pProtocolType;
                                    // Fields that are not read from the output get fixed strings:
                                    // 'Unknown' for dates, access and status, 'NA' for last logon
                                    // and password change, and 'Yes' for IsActive.
                                    objArgs.CreatedOn = "Unknown";
                                    objArgs.LastUpdatedOn = "Unknown";
                                    objArgs.PrivilegeLevel = strArrLineResult[3].Replace(" ", ",").Trim();
                                    objArgs.IsActive = "Yes";
                                    objArgs.IsHasAccess = "Unknown";
                                    objArgs.ARCOSStatus = "Unknown";
                                    objArgs.LastDiscovered = System.DateTime.Now.ToString();
                                    objArgs.LastPasswordChange = "NA";
                                    objArgs.LastLogon = "NA";
                                    objArgs.IsUserFound = true;
                                    OnProcessLog(objArgs);
                                }
                                IsUsersFound = true;
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Response :  " + strResult));
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            }
                        }
                        catch (Exception exp)
                        {
                            // A failure anywhere after connecting, whether in login, enable mode
                            // or parsing, is reported here as a validation failure.
                            OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                            OnProcessLog(new PIMUDEventArgs("Validating Failed ...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            IsUsersFound = false;
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    }

                    // Reached after both the connected and the not-connected branch.
                    tcTelnet1.Disconnect();
                }
                catch (Exception exp)
                {
                    // Exceptions from address parsing, the probe, client creation or Disconnect
                    // land here.
                    OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    IsUsersFound = false;
                }
                return IsUsersFound;
            }

            /// <summary>
            /// This Function Will Do User Discovery Using Network Protocols Like, SSH.
            /// </summary>
            /// <param name="ConProperties">Server Connection Properties.</param>
            /// <param name="pProtocolType">Protocol Type.</param>
            /// <returns></returns>
            public bool StartSSHUserDiscovery(EllaVex.ServerConnectionProperties ConProperties,string pProtocolType)
            {
                // Unlike the Telnet path, the SSH client performs the authentication itself, and
                // no enable-mode command is sent before the listing.
                bool IsUsersFound = false;
                OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
                OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
                try
                {
                    OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                    SshClient objSSH = new SshClient();
                    // Any key exchange, encryption and host key algorithm is allowed, and Timeout
                    // is set to 10000 for this client.
                    objSSH.Config.KeyExchangeAlgorithms = SecureShellKeyExchangeAlgorithm.Any;
                    objSSH.Config.EncryptionAlgorithms = SecureShellEncryptionAlgorithm.Any;
                    objSSH.Config.HostKeyAlgorithms = SecureShellHostKeyAlgorithm.Any;
                    objSSH.Timeout = 10000;
                    IPEndPoint iPEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(ConProperties.HostIP), TalveRel.CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    if (CheckTargetConnection.Connect(iPEndPoint, 2000))
                    {
                        // GetInt32Value converts the stored port for both the probe and the
                        // connect call.
                        objSSH.Connect(ConProperties.HostIP, TalveRel.CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Issue. Target server not reachable...", false));
                        OnProcessLog(new PIMUDEventArgs("Please check connectivity to target server.....", false));
                        IsUsersFound = false;
                        return IsUsersFound;
                    }
                    if (objSSH.IsConnected)
                    {
                        OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Validating User.......", false));
                        try
                        {
                            string strResult = "";
                            // A rejected login throws from Authenticate and is reported by the
                            // inner catch as a validation failure.
                            objSSH.Authenticate(ConProperties.UserName, ConProperties.UserPassword);
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("Gathering User List.....", false));
                            OnParentRefresh(new PIMUDEventArgs());
                            // The virtual terminal wraps the authenticated session. The listing is
                            // read with a wait value of 500, and the command is sent without
                            // checking for a privileged prompt.
                            VirtualTerminal term = new VirtualTerminal(objSSH, 80, 250);
                            term.SetScreenSize(120, 30);
                            term.SendCommand("show run | section username");
                            strResult = GetComponentProTerminalResponse(term, strResult, "", 500);

                            // Removes the text of the first line but keeps its CRLF; 'show run |
                            // section username\r\nusername admin privilege 15\r\nR1#' becomes
                            // '\r\nusername admin privilege 15\r\nR1#'. If the response has no
                            // CRLF, Substring(0, -1) throws into the inner catch.
                            strResult = strResult.Replace(strResult.Substring(0, strResult.IndexOf("\r\n")), "");

                            // As in the Telnet path, this cuts from the last CRLF to the end to
                            // remove the trailing prompt.
                            int iIndex = strResult.LastIndexOf("\r\n");
                            int iLen = strResult.Length;
                            strResult = strResult.Replace(strResult.Substring(iIndex, iLen - iIndex), "");
                            if (strResult.Length > 10)
                            {
                                // Splitting on CRLF with RemoveEmptyEntries drops the empty first
                                // entry left by the earlier removal, and the lines carry no stray
                                // CR.
                                string[] strArrResult = strResult.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                                foreach (string Line in strArrResult)
                                {
                                    // Uses the same field positions as the Telnet parser: index 1
                                    // is the user name and index 3 is the privilege level.
                                    string[] strArrLineResult = Line.Split(new string[] { " " }, StringSplitOptions.None);
                                    OnParentRefresh(new PIMUDEventArgs());
                                    PIMUDEventArgs objArgs = new PIMUDEventArgs();
                                    objArgs.IPAddress = ConProperties.HostIP_Original;
                                    objArgs.HostName = ConProperties.HostName;
                                    objArgs.UserName = strArrLineResult[1].Trim();
                                    objArgs.UserDisplayName = strArrLineResult[1].Replace(",", " ").Trim();
                                    objArgs.DomainName = ConProperties.DomainName;
                                    objArgs.DBInstanceName = ConProperties.InstanceName;
                                    objArgs.Port = ConProperties.ConnectionPort;
                                    objArgs.ProtocolType = pProtocolType;
                                    objArgs.CreatedOn = "Unknown";
                                    objArgs.LastUpdatedOn = "Unknown";
                                    objArgs.PrivilegeLevel = strArrLineResult[3].Replace(" ", ",").Trim();
                                    objArgs.IsActive = "Yes";
                                    objArgs.IsHasAccess = "Unknown";
                                    objArgs.ARCOSStatus = "Unknown";
                                    objArgs.LastDiscovered = System.DateTime.Now.ToString();
                                    objArgs.LastPasswordChange = "NA";
                                    objArgs.LastLogon = "NA";
                                    objArgs.IsUserFound = true;

                                    OnProcessLog(objArgs);
                                }
                                IsUsersFound = true;
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Response :  " + strResult));
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            }
                        }
                        catch (Exception exp)
                        {
                            OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                            OnProcessLog(new PIMUDEventArgs("Validating Failed ...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            IsUsersFound = false;
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    }
                    // Reached whether or not IsConnected was true.
                    objSSH.Disconnect();
                   
                }
                catch (Exception exp)
                {
                    OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    IsUsersFound = false;
                }
                return IsUsersFound;
            }

            /// <summary>
            /// Checks SSH credentials only; unlike discovery, it does not set the algorithm lists
            /// or Timeout. The result is a PIMPRStatus value, the unreachable-target message, or an
            /// exception message.
            /// </summary>
            public string StartPasswordReconciliation(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
            {
                PIMPRStatus objPIMStatus = new PIMPRStatus();
                // Stays ConnectionFailed when the client reports that it is not connected after
                // Connect.
                string strReturn = objPIMStatus.ConnectionFailed;
                OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
                OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
                try
                {
                    OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                    SshClient objSSH = new SshClient();
                    IPEndPoint iPEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(ConProperties.HostIP), TalveRel.CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    if (CheckTargetConnection.Connect(iPEndPoint, 2000))
                    {
                        objSSH.Connect(ConProperties.HostIP, TalveRel.CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Issue. Target server not reachable...", false));
                        OnProcessLog(new PIMUDEventArgs("Please check connectivity to target server.....", false));
                        // An unreachable target returns this literal message instead of a
                        // PIMPRStatus value.
                        strReturn = "Connection Issue. Target server not reachable...";
                        return strReturn;
                    }
                    if (objSSH.IsConnected)
                    {
                        OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Validating User.......", false));
                        try
                        {
                            objSSH.Authenticate(ConProperties.UserName, ConProperties.UserPassword);
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                            strReturn = objPIMStatus.AuthenticationSuccessful;
                        }
                        catch (Exception exp)
                        {
                            OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                            OnProcessLog(new PIMUDEventArgs("Validating Failed ...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            // An Authenticate exception maps to AuthenticationFailed, while
                            // exceptions outside this block return their message text.
                            strReturn = objPIMStatus.AuthenticationFailed;
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    }
                    objSSH.Disconnect();

                }
                catch (Exception exp)
                {
                    OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    strReturn = exp.Message;
                }
                return strReturn;
            }

        #endregion

        #region TelnetSessionVer2
            /// <summary>
            /// Collects terminal output for one step. strLastLine is reset, so the value passed in
            /// is discarded. The loop appends ReceivedData while WaitForData(waittime) reports
            /// Processed and returns at the first other result, so each call returns only output
            /// received during that call.
            /// </summary>
            private string GetComponentProTerminalResponse(TelnetTerminalControl _ObjVirtualTeminal, string strLastLine, string strpass, int waittime)
            {
                string line;
                strLastLine = "";
                while (_ObjVirtualTeminal.WaitForData(waittime) == ShellProcessingResult.Processed)
                {
                    line = _ObjVirtualTeminal.ReceivedData;
                    strLastLine = strLastLine + line;
                }
                return strLastLine;
            }

            /// <summary>
            /// The same accumulation loop as the TelnetTerminalControl overload, used for the SSH
            /// VirtualTerminal.
            /// </summary>
            private string GetComponentProTerminalResponse(VirtualTerminal _ObjVirtualTeminal,string strLastLine, string strpass, int waittime)
            {
                string line;
                strLastLine = "";
                while (_ObjVirtualTeminal.WaitForData(waittime) == ShellProcessingResult.Processed)
                {
                    line = _ObjVirtualTeminal.ReceivedData;
                    strLastLine = strLastLine + line;
                }
                return strLastLine;
            }

            /// <summary>
            /// Reloads UserPassword from the sso_services row whose ss_service_id equals the
            /// connection's ID, decrypting the stored value with DecryptText_XWD, and returns
            /// ConProperties. With no matching row the password is left as it was; a query or
            /// decryption error is passed to ShowDatabaseError, and the properties are still
            /// returned.
            /// </summary>
            public EllaVex.ServerConnectionProperties UpdateConnectionPassword(EllaVex.ServerConnectionProperties ConProperties)
            {
                
                try
                {
                    DataTable dtb = TalveRel.CommonFunctions.ReturnDataTable(CommandType.Text, "select ss_password from sso_services where ss_service_id=" + TalveRel.CommonFunctions.GetInt32Value(ConProperties.ID) + "");
                    if (dtb.Rows.Count > 0)
                    {
                        ConProperties.UserPassword = TalveRel.CommonFunctionsUtils.DecryptText_XWD(dtb.Rows[0]["ss_password"].ToString(), null, null);
                    }
                }
                catch (Exception EXP)
                {
                    TalveRel.CommonFunctions.ShowDatabaseError(EXP);
                }

                return ConProperties;
            }

        #endregion

        #region Network Events

            /// <summary>
            /// Processing Log.
            /// </summary>
            public event EventHandler<PIMUDEventArgs> ProcessLogReceived;
            /// <summary>
            /// Processing Log.
            /// </summary>
            protected virtual void OnProcessLog(PIMUDEventArgs e)
            {
                // Raises the event only when a handler is attached; with none, progress text and
                // discovered users are dropped without notice.
                if (ProcessLogReceived != null)
                    ProcessLogReceived(this, e);
            }

            /// <summary>
            /// Parent Refresh Request.
            /// </summary>
            public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;
            /// <summary>
            /// Parent Refresh Request.
            /// </summary>
            protected virtual void OnParentRefresh(PIMUDEventArgs e)
            {
                // Same guard as OnProcessLog; with no handler attached, refresh requests are
                // ignored.
                if (ParentRefreshReceived != null)
                    ParentRefreshReceived(this, e);
            }

        #endregion
    }
}
