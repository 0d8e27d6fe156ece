using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using EllaVex;
using System.Net.Sockets;
using System.Net;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using TalveRel;
namespace SELLERIX.PIMUD
{
    
    /// <summary>
    /// Talks to the agent over one Winsock connection, or over the WinSockClientVault clients, and
    /// reports every finding and progress line through events raised on the calling thread.
    /// </summary>
    public class Windows
    {
        /// <summary>
        /// Event handlers are attached once here; every later exchange reuses this single socket.
        /// </summary>
        public Windows()
        {
            sellerixNetwork = new CYSALIOWinsockControl.Winsock();
            sellerixNetwork.BufferSize = 8192;
            sellerixNetwork.LegacySupport = true;
            sellerixNetwork.LocalPort = 6007;
            sellerixNetwork.MaxPendingConnections = 1;
            sellerixNetwork.Protocol = CYSALIOWinsockControl.WinsockProtocol.Tcp;
            sellerixNetwork.RemoteHost = "localhost";
            sellerixNetwork.RemotePort = 6006;
            sellerixNetwork.SendComplete += sellerixNetwork_SendComplete;
            sellerixNetwork.ErrorReceived += sellerixNetwork_ErrorReceived;
            sellerixNetwork.DataArrival += sellerixNetwork_DataArrival;
        }
        private CYSALIOWinsockControl.Winsock sellerixNetwork;
        private string Tag = "";
        /// <summary>
        /// "0" means waiting, "1" means a reply arrived, "2" means the receive handler failed.
        /// </summary>
        private string WinPWDServiceDataReceiveFlag = "0";
        private int intCounter = 0;
        public string strServiceVersion = "3.0";

        /// <summary>
        /// Non-central mode parses net user output from the agent. Central mode walks the local
        /// groups and their members through the gXX commands. Returns true only when a user or
        /// group list was obtained; the socket is always closed before returning.
        /// </summary>
        public bool StartUserDiscovery(ServerConnectionProperties ConProperties,
                                string pProtocolType,
                                bool pIsCentralService)
        {
            bool lbIsTargetConnect = false;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Server "
                                            + ConProperties.HostIP_Original.ToString() + ".............", false));
                if (IsConnected(ConProperties))
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                    strServiceVersion = GetServiceVersion();
                    // Newer agents may not answer the EncryptText form, so the version is
                    // requested again with sEncryptString before it is reported as unknown.
                    if (strServiceVersion == "0" || strServiceVersion == "0.0")
                    {
                        strServiceVersion = GetServiceVersion_3_9();
                        if (strServiceVersion == "0" || strServiceVersion == "0.0")
                        {
                            OnProcessLog(new PIMUDEventArgs("Unknown Service Version : " + strServiceVersion, false));
                        }
                    }
                    OnProcessLog(new PIMUDEventArgs("Service Version : " + strServiceVersion, false));
                    if (!pIsCentralService)
                    {
                        // Both "%%fsst%%4" sends must be acknowledged before the user list is
                        // requested; if the first one fails, discovery is aborted.
                        if (IsSendData("%%fsst%%4"))
                        {
                            if (IsSendData("%%fsst%%4"))
                            {
                                string strUserList = GetUsers(@"net user");
                                if (strUserList != "")
                                {
                                    // The user names start after the last dashed separator line of
                                    // the net user output. If no "---\r\n" is present, LastIndexOf
                                    // gives -1 and the +5 skips the first 4 characters instead of
                                    // failing.
                                    string lsResponseData2 = strUserList.Substring(strUserList.LastIndexOf("---\r\n") + 5);
                                    string FilterData = lsResponseData2;
                                    if (lsResponseData2.LastIndexOf("\r\nThe command completed successfully.\r\n\r\n") >= 0)
                                    {
                                        FilterData = lsResponseData2.Substring(0, lsResponseData2.LastIndexOf("\r\nThe command completed successfully.\r\n\r\n"));
                                    }
                                    if (lsResponseData2.LastIndexOf("\r\nThe command completed with one or more errors.\r\n\r\n") >= 0)
                                    {
                                        FilterData = lsResponseData2.Substring(0, lsResponseData2.LastIndexOf("\r\nThe command completed with one or more errors.\r\n\r\n"));
                                    }
                                    // net user prints names in space-padded columns, so both line
                                    // breaks and spaces separate names. A name that contains a
                                    // space is split into two entries.
                                    string[] strUsers = FilterData.Split(new string[] { "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string strResults in strUsers)
                                    {
                                        // Each name is embedded inside double quotes in a shell
                                        // command, so a name containing a quote or a line break is
                                        // skipped rather than sent.
                                        if (!string.IsNullOrEmpty(strResults.Trim()) && IsQuotableAccountName(strResults))
                                        {
                                            string pUserName = strResults.Trim();
                                            PIMUDEventArgs udpPIMQueryArgs = GetUserDetails(@"net user """ + pUserName + @"""" +
                                                                                        @" | findstr /C:""Local Group Memberships"" /C:""Account active"" /C:""Workstations allowed"" /C:""Last logon"" /C:""Full Name"" /C:""Password last set""");
                                            OnParentRefresh(new PIMUDEventArgs());
                                            PIMUDEventArgs udpPIMQueryArgs1 = new PIMUDEventArgs();
                                            udpPIMQueryArgs1.IPAddress = ConProperties.HostIP_Original;
                                            udpPIMQueryArgs1.HostName = ConProperties.HostName;
                                            udpPIMQueryArgs1.UserName = pUserName;
                                            udpPIMQueryArgs1.UserDisplayName = udpPIMQueryArgs.UserDisplayName;
                                            udpPIMQueryArgs1.DomainName = ConProperties.DomainName;
                                            udpPIMQueryArgs1.DBInstanceName = ConProperties.InstanceName;
                                            udpPIMQueryArgs1.Port = ConProperties.ConnectionPort;
                                            udpPIMQueryArgs1.ProtocolType = pProtocolType;
                                            udpPIMQueryArgs1.CreatedOn = udpPIMQueryArgs.CreatedOn;
                                            udpPIMQueryArgs1.LastUpdatedOn = udpPIMQueryArgs.LastUpdatedOn;
                                            udpPIMQueryArgs1.PrivilegeLevel = udpPIMQueryArgs.PrivilegeLevel;
                                            do
                                            {
                                                // This is a do-while, so Replace runs at least once
                                                // and PrivilegeLevel must not be null. Example:
                                                // "administrators,,,,users" becomes
                                                // "administrators,,users" after one pass and
                                                // "administrators,users" after the next.
                                                udpPIMQueryArgs1.PrivilegeLevel = udpPIMQueryArgs1.PrivilegeLevel.Replace(",,", ",");
                                            } while (udpPIMQueryArgs1.PrivilegeLevel.IndexOf(",,") >= 0);
                                            udpPIMQueryArgs1.IsActive = udpPIMQueryArgs.IsActive;
                                            udpPIMQueryArgs1.IsHasAccess = udpPIMQueryArgs.IsHasAccess;
                                            udpPIMQueryArgs1.ARCOSStatus = "Unknown";
                                            // LastUpdatedOn holds the "Last logon" line, so it is
                                            // copied into LastLogon.
                                            udpPIMQueryArgs1.LastLogon = udpPIMQueryArgs.LastUpdatedOn;
                                            udpPIMQueryArgs1.LastPasswordChange = udpPIMQueryArgs.LastPasswordChange;
                                            udpPIMQueryArgs1.LastDiscovered = System.DateTime.Now.ToString();
                                            udpPIMQueryArgs1.IsUserFound = true;
                                            OnProcessLog(udpPIMQueryArgs1);
                                        }
                                        else
                                        {
                                            OnProcessLog(new PIMUDEventArgs("Response Skipped : " + strResults));
                                        }
                                    }
                                    lbIsTargetConnect = true;
                                }
                                else
                                {
                                    OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                                }
                            }
                        }
                        else
                        {
                            OnProcessLog(new PIMUDEventArgs("Error In Sending FSST Data...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                        }

                    }
                    else
                    {
                        #region " CONNRMATION "
                        try
                        {
                            string lsGroupCount = "0";
                            int liGroupCount = 0;
                            int liUserCount = 0;
                            List<PIMUDEventArgs> lstDiscovery = new List<PIMUDEventArgs>();
                            // Without a reply the list is null and discovery is aborted; an empty
                            // reply gives zero groups and still returns true.
                            string[] strGroups = GetUserGroupsListV1(ConProperties.HostName);
                            if (strGroups != null)
                            {
                                #region "For All Groups"
                                try
                                {
                                    OnProcessLog(new PIMUDEventArgs(strGroups.Length + " Groups found --> " + System.DateTime.Now.ToString()));
                                    lsGroupCount = strGroups.Length.ToString();
                                    foreach (string strGroup1 in strGroups)
                                    {
                                        string strGroup = string.Empty;
                                        PIMUDEventArgs[] strGroupUsers = new PIMUDEventArgs[0];
                                        try
                                        {
                                            strGroup = strGroup1.Trim();
                                            // Group names containing "$" are skipped before their
                                            // members are requested.
                                            if (strGroup.IndexOf("$") >= 0)
                                            {
                                                continue;
                                            }
                                            OnProcessLog(new PIMUDEventArgs("Retrieving Users For " + strGroup + " Group --> " + System.DateTime.Now.ToString()));
                                            strGroupUsers = GetGroupUsersListV1(ConProperties.HostName, strGroup);
                                        }
                                        catch (Exception) { }
                                        if (strGroupUsers != null)
                                        {
                                            OnProcessLog(new PIMUDEventArgs("Found " + strGroupUsers.Length
                                                            + " Users in " + strGroup + " Group --> " + System.DateTime.Now.ToString()));
                                            if (strGroupUsers.Length > 0)
                                                liGroupCount = liGroupCount + 1;
                                            #region "For All Group Users"
                                            foreach (PIMUDEventArgs strStagingInformationdetails in strGroupUsers)
                                            {
                                                try
                                                {
                                                    if (strStagingInformationdetails != null)
                                                    {
                                                        // Machine accounts ("$") and built-in pseudo
                                                        // principals are dropped. The continue skips the
                                                        // code below, so they are neither counted nor
                                                        // reported.
                                                        if (strStagingInformationdetails.UserName.IndexOf("$") >= 0)
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "defaultapppool")
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "interactive")
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "authenticated users")
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "domain users")
                                                        {
                                                            continue;
                                                        }
                                                        // liUserCount counts before duplicates are removed,
                                                        // so the reported total can be larger than the
                                                        // number of user events.
                                                        liUserCount = liUserCount + 1;
                                                        OnParentRefresh(new PIMUDEventArgs());
                                                    }
                                                }
                                                catch (Exception) { }
                                                // A null slot is a record that had too few fields;
                                                // it is not reported.
                                                if (strStagingInformationdetails != null)
                                                {
                                                    strStagingInformationdetails.IPAddress = ConProperties.HostIP_Original;
                                                    strStagingInformationdetails.HostName = ConProperties.HostName;
                                                    strStagingInformationdetails.DBInstanceName = ConProperties.InstanceName;
                                                    strStagingInformationdetails.Port = ConProperties.ConnectionPort;
                                                    strStagingInformationdetails.ProtocolType = pProtocolType;
                                                    strStagingInformationdetails.PrivilegeLevel = strGroup;
                                                    strStagingInformationdetails.ARCOSStatus = "Unknown";
                                                    strStagingInformationdetails.LastDiscovered = System.DateTime.Now.ToString();
                                                    strStagingInformationdetails.IsUserFound = true;
                                                    strStagingInformationdetails.PrivilegeLevel = strGroup;
                                                    // A null result means the details were not found,
                                                    // and the dates are set to "Not Found".
                                                    PIMUDEventArgs udpPIMQueryArgs = GetUserDetailsV1(strStagingInformationdetails.AdsPath, ConProperties);
                                                    if (udpPIMQueryArgs != null)
                                                    {
                                                        strStagingInformationdetails.UserDisplayName = udpPIMQueryArgs.UserDisplayName;
                                                        strStagingInformationdetails.LastUpdatedOn = udpPIMQueryArgs.LastLogon;
                                                        strStagingInformationdetails.IsActive = udpPIMQueryArgs.IsActive;
                                                        strStagingInformationdetails.IsHasAccess = udpPIMQueryArgs.IsHasAccess;
                                                        strStagingInformationdetails.ARCOSStatus = "Unknown";
                                                        strStagingInformationdetails.LastLogon = udpPIMQueryArgs.LastLogon;
                                                        // An empty date from the agent is shown as "Never".
                                                        if (strStagingInformationdetails.LastLogon == "")
                                                        {
                                                            strStagingInformationdetails.LastLogon = "Never";
                                                        }
                                                        strStagingInformationdetails.LastPasswordChange = udpPIMQueryArgs.LastPasswordChange;
                                                        if (strStagingInformationdetails.LastPasswordChange == "")
                                                        {
                                                            strStagingInformationdetails.LastPasswordChange = "Never";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strStagingInformationdetails.LastLogon = "Not Found";
                                                        strStagingInformationdetails.LastPasswordChange = "Not Found";
                                                        strStagingInformationdetails.LastUpdatedOn = "Not Found";
                                                    }
                                                    lstDiscovery.Add(strStagingInformationdetails);
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                                catch (Exception) { }
                                #endregion
                                #region " DIST"
                                try
                                {
                                    List<PIMUDEventArgs> lstFilteredDiscovery = new List<PIMUDEventArgs>();
                                    // Entries count as duplicates only when UserName, DomainName
                                    // and the group all match. A user in two groups is therefore
                                    // reported once per group, and only the first occurrence of
                                    // each is raised as an event. The check is quadratic in the
                                    // number of entries.
                                    foreach (PIMUDEventArgs UD1 in lstDiscovery)
                                    {
                                        bool tmpFound = false;
                                        foreach (PIMUDEventArgs UD2 in lstFilteredDiscovery)
                                        {
                                            if (UD2.UserName == UD1.UserName && UD2.DomainName == UD1.DomainName
                                                && UD2.PrivilegeLevel == UD1.PrivilegeLevel)
                                            {
                                                tmpFound = true;
                                                break;
                                            }
                                        }
                                        if (!tmpFound)
                                        {
                                            lstFilteredDiscovery.Add(UD1);
                                            OnProcessLog(UD1);
                                        }
                                    }
                                }
                                catch (Exception) { }
                                #endregion

                                // These totals are logged even when a group loop failed part way,
                                // since the catches above swallow errors.
                                OnProcessLog(new PIMUDEventArgs("Total No of Groups Found - " + lsGroupCount));
                                OnProcessLog(new PIMUDEventArgs("Total No of Groups Having members - " + liGroupCount));
                                OnProcessLog(new PIMUDEventArgs("Total No of Users Found - " + liUserCount));
                                lbIsTargetConnect = true;
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving User Groups...."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            }
                        }
                        catch (Exception) { }
                        #endregion
                    }
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                }


            }
            catch (Exception exp)
            {
                OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                lbIsTargetConnect = false;
            }
            // Runs on both success and failure, so the socket never stays open after discovery.
            IsDisconnect();
            return lbIsTargetConnect;
        }

        private bool IsConnected(ServerConnectionProperties ConProperties)
        {
            try
            {
                Tag = "0";
                // The socket is closed and reopened for every target. The localhost defaults from
                // the constructor are replaced by the target's address and port.
                if (sellerixNetwork.State != CYSALIOWinsockControl.WinsockStates.Closed)
                    sellerixNetwork.Close();
                sellerixNetwork.RemoteHost = ConProperties.HostIP;
                sellerixNetwork.RemotePort = Convert.ToInt32(ConProperties.ConnectionPort);
                sellerixNetwork.Connect(ConProperties.HostIP, Convert.ToInt32(ConProperties.ConnectionPort));
                // This loop polls while the socket is connecting and raises the refresh event so
                // the host stays responsive; it ends only when the state leaves Connecting.
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                } while (sellerixNetwork.State == CYSALIOWinsockControl.WinsockStates.Connecting);
                if (sellerixNetwork.State == CYSALIOWinsockControl.WinsockStates.Connected)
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
        /// Returns true when the name can sit inside double quotes on a command line without ending
        /// the quoted text or starting a new line.
        /// </summary>
        private static bool IsQuotableAccountName(string pName)
        {
            // Windows account names never contain double quotes or line breaks.
            return pName.IndexOfAny(new char[] { '"', '\r', '\n' }) < 0;
        }
        private bool IsDisconnect()
        {
            try
            {
                Tag = "0";
                if (sellerixNetwork.State != CYSALIOWinsockControl.WinsockStates.Closed)
                    sellerixNetwork.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the version request with the older EncryptText encoding; "0.0" means no reply, or
        /// an exception.
        /// </summary>
        private string GetServiceVersion()
        {
            try
            {
                Tag = "0";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                sellerixNetwork.Send(sellerixEncram.EncryptText("%%version%%"));
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 120));
                if (WinPWDServiceDataReceiveFlag == "1")
                    return Tag.ToString();
                else
                    return "0.0";
            }
            catch
            {
                return "0.0";
            }
        }
        /// <summary>
        /// The same version request, sent with the sEncryptString encoding that agents from 3.9 on
        /// use.
        /// </summary>
        private string GetServiceVersion_3_9()
        {
            try
            {
                Tag = "0";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                sellerixNetwork.Send(sellerixEncram.sEncryptString("%%version%%"));
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 120));
                if (WinPWDServiceDataReceiveFlag == "1")
                    return Tag.ToString();
                else
                    return "0.0";
            }
            catch
            {
                return "0.0";
            }
        }
        /// <summary>
        /// Sends a control command and waits only for its acknowledgement; see the SendComplete
        /// handler for what counts as one.
        /// </summary>
        private bool IsSendData(string pValue)
        {
            try
            {
                Tag = "2";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString(pValue));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText(pValue));
                }
                // The wait is 100 ms per poll for up to 121 polls, about 12.1 s. It also ends
                // early when the flag leaves "0".
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 120));
                if (WinPWDServiceDataReceiveFlag == "1")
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
        /// Runs a shell command on the agent through "%%rcmd%%" and returns its raw output.
        /// </summary>
        private string GetUsers(string pValue)
        {
            try
            {
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%rcmd%%" + pValue));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%rcmd%%" + pValue));
                }
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 120));
                // No check is made on the flag here. After a timeout Tag still holds "1", which is
                // not empty, so the caller parses it.
                return Tag.ToString();
            }
            catch
            {
                return "";
            }
        }
        private string[] GetUsersListV1(string pHostName)
        {
            string[] lstGroups = null;
            try
            {
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%gul1%%" + pHostName));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%gul1%%" + pHostName));
                }
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 120));
                // The reply is a "~"-separated list; an empty reply gives an empty array rather
                // than null.
                lstGroups = Tag.ToString().Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                return lstGroups;
            }
            catch
            {
                return lstGroups;
            }
        }
        private string[] GetUserGroupsListV1(string pHostName)
        {
            string[] lstGroups = null;
            try
            {
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%gug1%%" + pHostName));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%gug1%%" + pHostName));
                }
                // Group listing allows 200 ms polls up to 151 times, about 30.2 s.
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(200);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 150));
                // Returns null only if an exception occurs; a timeout yields the marker "1" as the
                // single entry.
                lstGroups = Tag.ToString().Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                return lstGroups;
            }
            catch
            {
                return lstGroups;
            }
        }
        /// <summary>
        /// Asks the agent for the members of one group. Returns null when the socket is down, when
        /// the reply is shorter than 10 characters, or on error; otherwise returns one slot per
        /// record.
        /// </summary>
        private PIMUDEventArgs[] GetGroupUsersListV1(string pHostName, string pGroupName)
        {
            PIMUDEventArgs[] udpPIMQueryArgs = null;
            try
            {
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                // When the socket has dropped, null is returned without sending, and the caller
                // treats this group as having no members.
                if (sellerixNetwork.State != CYSALIOWinsockControl.WinsockStates.Connected)
                {
                    return udpPIMQueryArgs;
                }
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%ggu1%%" + pHostName + "/" + pGroupName));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%ggu1%%" + pHostName + "/" + pGroupName));
                }
                // Member listing allows up to 501 polls of 100 ms, about 50.1 s.
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 500));
                string lsResponseData = Tag.ToString();
                if (lsResponseData.Length < 10)
                {
                    return udpPIMQueryArgs;
                }
                // Records are split on the escaped four-character text backslash-r-backslash-n,
                // not on a real CR LF. The agent sends line breaks in this escaped form for the
                // gXX commands.
                string[] strResults = lsResponseData.Split(new string[] { "\\r\\n" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (strResults.Length > 0)
                    {
                        // The array has one slot per record, but a slot is filled only when the
                        // record has at least two "~" fields; the other slots stay null.
                        udpPIMQueryArgs = new PIMUDEventArgs[strResults.Length];
                        for (int iCnt = 0; iCnt <= (strResults.Length - 1); iCnt = iCnt + 1)
                        {
                            strResults[iCnt] = strResults[iCnt].Replace("\\r\\n", "");
                            string[] strUserInfo = strResults[iCnt].Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                            if (strUserInfo.Length > 1)
                            {
                                udpPIMQueryArgs[iCnt] = new PIMUDEventArgs();
                                udpPIMQueryArgs[iCnt].CreatedOn = "Unknown";
                                udpPIMQueryArgs[iCnt].UserDisplayName = "";
                                udpPIMQueryArgs[iCnt].LastUpdatedOn = "Unknown";
                                udpPIMQueryArgs[iCnt].PrivilegeLevel = "Unknown";
                                udpPIMQueryArgs[iCnt].IsActive = "Unknown";
                                udpPIMQueryArgs[iCnt].IsHasAccess = "Unknown";
                                udpPIMQueryArgs[iCnt].UserName = strUserInfo[0].Replace("Name", "").Replace(":", "").Trim();
                                udpPIMQueryArgs[iCnt].AdsPath = strUserInfo[1].Replace("AdsPath:", "").Trim();
                                udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].AdsPath.Replace(":", "").Trim();
                                udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace("WinNT", "");
                                udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace("/", "\\");
                                // This is a substring match, so any path containing the host name,
                                // or any NT AUTHORITY principal, is reported under the host name
                                // rather than a domain.
                                if (udpPIMQueryArgs[iCnt].DomainName.ToLower().IndexOf(pHostName.ToLower()) >= 0
                                    || udpPIMQueryArgs[iCnt].DomainName.ToLower().IndexOf(@"nt authority") >= 0)
                                {
                                    udpPIMQueryArgs[iCnt].DomainName = pHostName;
                                }
                                else
                                {
                                    udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace(udpPIMQueryArgs[iCnt].UserName, "");
                                    udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace("\\", "");
                                }
                            }
                        }
                     
                    }
                }
                catch (Exception)
                {
                }

                return udpPIMQueryArgs;
            }
            catch
            {
                return udpPIMQueryArgs;
            }
        }

        /// <summary>
        /// Asks the agent for one account's details by its AdsPath.
        /// </summary>
        private PIMUDEventArgs GetUserDetailsV1(string pAdsPath,ServerConnectionProperties ConProperties)
        {
            PIMUDEventArgs udpPIMQueryArgs = null;
            try
            {
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (sellerixNetwork.State != CYSALIOWinsockControl.WinsockStates.Connected)
                {
                    return udpPIMQueryArgs;
                }
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%gud1%%" + pAdsPath));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%gud1%%" + pAdsPath));
                }
                // Detail lookup allows up to 201 polls of 100 ms, about 20.1 s.
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 200));
                string lsResponseData = Tag.ToString();
                // A reply shorter than 10 characters, or "<nodata>", means no details. The method
                // then returns null, and the caller records "Not Found".
                if (lsResponseData.Length < 10 || lsResponseData.ToLower() == "<nodata>")
                {
                    return udpPIMQueryArgs;
                }
                string[] strResults = lsResponseData.Split(new string[] { "\\r\\n" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (strResults.Length > 0)
                    {
                        udpPIMQueryArgs = new PIMUDEventArgs();
                        strResults[0] = strResults[0].Replace("\\r\\n", "");
                        string[] strUserInfo = strResults[0].Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                        // Fields are positional: 0 Name, 1 Fullname, 4 AccountDisabled, 5
                        // IsAccountLocked, 9 LastLogin or PasswordAge, 10 PasswordAge. More than 5
                        // fields passes this check but indexes 9 and 10 may still throw; the catch
                        // then returns the partly filled object.
                        if (strUserInfo.Length > 5)
                        {
                            udpPIMQueryArgs = new PIMUDEventArgs();
                            udpPIMQueryArgs.UserDisplayName = "";
                            udpPIMQueryArgs.IsActive = "Unknown";
                            udpPIMQueryArgs.IsHasAccess = "Unknown";
                            udpPIMQueryArgs.UserName = strUserInfo[0].Replace("Name", "").Replace(":", "").Trim();
                            udpPIMQueryArgs.UserDisplayName = strUserInfo[1].Replace("Fullname", "").Replace(":", "").Trim();
                            udpPIMQueryArgs.IsActive = strUserInfo[4].Replace("AccountDisabled", "").Replace(":", "").Trim();
                            // The flags are inverted on purpose: a disabled account is reported as
                            // IsActive "No", and a locked account as IsHasAccess "No".
                            if (udpPIMQueryArgs.IsActive.ToLower() == "true") { udpPIMQueryArgs.IsActive = "No"; }
                            else { udpPIMQueryArgs.IsActive = "Yes"; }
                            udpPIMQueryArgs.IsHasAccess = strUserInfo[5].Replace("IsAccountLocked", "").Replace(":", "").Trim();
                            if (udpPIMQueryArgs.IsHasAccess.ToLower() == "true") { udpPIMQueryArgs.IsHasAccess = "No"; }
                            else { udpPIMQueryArgs.IsHasAccess = "Yes"; }
                            if (strUserInfo[9].ToString().Contains("LastLogin"))
                            {
                                udpPIMQueryArgs.LastLogon = strUserInfo[9].Replace("LastLogin", "").Replace(":", "").Trim();
                                if (udpPIMQueryArgs.LastLogon == "")
                                {
                                    udpPIMQueryArgs.LastLogon = "Never";
                                }
                            }
                            else
                            {
                                udpPIMQueryArgs.LastPasswordChange = strUserInfo[9].Replace("PasswordAge", "").Replace(":", "").Trim();
                                if (udpPIMQueryArgs.LastPasswordChange == "" || udpPIMQueryArgs.LastPasswordChange == "0")
                                {
                                    udpPIMQueryArgs.LastPasswordChange = "Never";
                                }
                                else
                                {
                                    var now = DateTime.Now;
                                    // PasswordAge is in seconds and is turned into an absolute
                                    // time. Example: 86400 gives now minus one day. A non-numeric
                                    // value throws into the catch.
                                    var fromMinutesAgo = now.AddSeconds(-Convert.ToDouble(udpPIMQueryArgs.LastPasswordChange));
                                    udpPIMQueryArgs.LastPasswordChange = fromMinutesAgo.ToString();
                                }
                            }

                            if (strUserInfo[10].ToString().Contains("PasswordAge"))
                            {
                                udpPIMQueryArgs.LastPasswordChange = strUserInfo[10].Replace("PasswordAge", "").Replace(":", "").Trim();
                                if (udpPIMQueryArgs.LastPasswordChange == "" || udpPIMQueryArgs.LastPasswordChange == "0")
                                {
                                    udpPIMQueryArgs.LastPasswordChange = "Never";
                                }
                                else
                                {
                                    var now = DateTime.Now;
                                    var fromMinutesAgo = now.AddSeconds(-Convert.ToDouble(udpPIMQueryArgs.LastPasswordChange));
                                    udpPIMQueryArgs.LastPasswordChange = fromMinutesAgo.ToString();
                                }
                            }
                        }
                        else
                        {
                            // A single field means the agent returned an error text instead of a
                            // record, so every field is marked "Win.Exception". A reply with 2 to
                            // 5 fields returns the empty object created above, which is not null.
                            if (strUserInfo.Length == 1)
                            {
                                udpPIMQueryArgs = new PIMUDEventArgs();
                                udpPIMQueryArgs.UserDisplayName = "Win.Exception";
                                udpPIMQueryArgs.IsActive = "Win.Exception";
                                udpPIMQueryArgs.IsHasAccess = "Win.Exception";
                                udpPIMQueryArgs.IsActive = "Win.Exception";
                                udpPIMQueryArgs.IsHasAccess = "Win.Exception";
                                udpPIMQueryArgs.LastLogon = "Win.Exception";
                                udpPIMQueryArgs.LastPasswordChange = "Win.Exception";
                            }
                        }
                    }
                   
                }
                catch { }

                return udpPIMQueryArgs;
            }
            catch
            {
                return udpPIMQueryArgs;
            }
        }
        /// <summary>
        /// Runs a net user | findstr query and maps its lines to fields. Unread fields keep
        /// "Unknown", and the display name stays empty.
        /// </summary>
        private PIMUDEventArgs GetUserDetails(string pValue)
        {
            PIMUDEventArgs udpPIMQueryArgs = new PIMUDEventArgs();
            try
            {
                udpPIMQueryArgs.CreatedOn = "Unknown";
                udpPIMQueryArgs.UserDisplayName = "";
                udpPIMQueryArgs.LastUpdatedOn = "Unknown";
                udpPIMQueryArgs.PrivilegeLevel = "Unknown";
                udpPIMQueryArgs.IsActive = "Unknown";
                udpPIMQueryArgs.IsHasAccess = "Unknown";
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%rcmd%%" + pValue));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%rcmd%%" + pValue));
                }
                // The findstr query allows up to 61 polls of 100 ms, about 6.1 s.
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 60));
                string lsResponseData = Tag.ToString();
                string[] strResults = lsResponseData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    // findstr returns the matched lines in the order net user prints them: Full
                    // Name, Account active, Password last set, Workstations allowed, Last logon,
                    // Local Group Memberships. Indexes 4 and 5 are read even though only 4 lines
                    // are checked, so a short reply throws into the catch below, which keeps the
                    // fields already filled in.
                    if (strResults.Length >= 4)
                    {
                        udpPIMQueryArgs.UserDisplayName = strResults[0].Replace("Full Name", "").Trim();
                        udpPIMQueryArgs.IsActive = strResults[1].Replace("Account active", "").Trim();
                        udpPIMQueryArgs.LastPasswordChange = strResults[2].Replace("Password last set", "").Trim();
                        udpPIMQueryArgs.IsHasAccess = strResults[3].Replace("Workstations allowed", "").Trim();
                        if (udpPIMQueryArgs.IsHasAccess.ToLower() == "all")
                        {
                            udpPIMQueryArgs.IsHasAccess = "Yes";
                        }
                        else
                        {
                            udpPIMQueryArgs.IsHasAccess = "No";
                        }
                        udpPIMQueryArgs.LastUpdatedOn = strResults[4].Replace("Last logon", "").Trim();
                        udpPIMQueryArgs.PrivilegeLevel = strResults[5].Replace("Local Group Memberships", "").Trim();
                        // Each run of two or more whitespace characters, the padding between
                        // groups, becomes a comma, so a group name with a single space stays
                        // whole. Example: "*Remote Desktop Users  *Users" becomes
                        // "*Remote Desktop Users,*Users", and after lowering and removing "*" it
                        // becomes "remote desktop users,users".
                        udpPIMQueryArgs.PrivilegeLevel = System.Text.RegularExpressions.Regex.Replace(udpPIMQueryArgs.PrivilegeLevel, @"\s{2,}", ",");
                        udpPIMQueryArgs.PrivilegeLevel = udpPIMQueryArgs.PrivilegeLevel.ToLower().Replace("*", "");
                    }
                }
                catch { }

                return udpPIMQueryArgs;
            }
            catch
            {
                return udpPIMQueryArgs;
            }
        }
        /// <summary>
        /// Joins the non-empty pieces of the reply with commas after the headings are removed.
        /// Returns "Unknown" on error.
        /// </summary>
        private string GetUserGroup(string pValue)
        {
            try
            {
                Tag = "1";
                CYSALIOWinsockControl.WinSockEncryptDecrypt sellerixEncram = new CYSALIOWinsockControl.WinSockEncryptDecrypt();
                WinPWDServiceDataReceiveFlag = "0";
                intCounter = 0;
                if (Convert.ToDouble(strServiceVersion, CultureInfo.InvariantCulture) >= 3.9)
                {
                    sellerixNetwork.Send(sellerixEncram.sEncryptString("%%rcmd%%" + pValue));
                }
                else
                {
                    sellerixNetwork.Send(sellerixEncram.EncryptText("%%rcmd%%" + pValue));
                }
                do
                {
                    OnParentRefresh(new PIMUDEventArgs());
                    System.Threading.Thread.Sleep(100);
                    intCounter = intCounter + 1;
                } while (WinPWDServiceDataReceiveFlag == "0" && (intCounter <= 60));
                string lsPrivilegeLevel = "";
                string lsResponseData = Tag.ToString();
                // Headings and line breaks become double spaces so that the split below treats
                // them as separators.
                lsResponseData = lsResponseData.Replace("Local Group Memberships", "  ");
                lsResponseData = lsResponseData.Replace("Account active", "  ");
                lsResponseData = lsResponseData.Replace("\r\n", "  ");
                string[] lsResult = lsResponseData.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strResults in lsResult)
                {
                    if (string.IsNullOrEmpty(strResults.Trim()))
                    {
                        continue;
                    }
                    if (lsPrivilegeLevel == "")
                    {
                        lsPrivilegeLevel = strResults;
                    }
                    else
                    {
                        lsPrivilegeLevel = lsPrivilegeLevel + "," + strResults;
                    }
                }
                return lsPrivilegeLevel;
            }
            catch
            {
                return "Unknown";
            }
        }
        private void sellerixNetwork_ErrorReceived(object sender, CYSALIOWinsockControl.WinsockErrorReceivedEventArgs e)
        {
            OnProcessLog(new PIMUDEventArgs("sellerixNetwork_ErrorReceived : " + e.Message.ToString()));
            // Resetting to "0" leaves the waiting caller polling until its timeout.
            WinPWDServiceDataReceiveFlag = "0";
        }
        private void sellerixNetwork_DataArrival(object sender, CYSALIOWinsockControl.WinsockDataArrivalEventArgs e)
        {
            try
            {
                WinPWDServiceDataReceiveFlag = "0";
                string lsResponseData = "";
                byte[] tmpReceivedArray = (byte[])((CYSALIOWinsockControl.Winsock)sender).Get();
                // The payload is decoded as ASCII, so any non-ASCII byte arrives as "?".
                lsResponseData = Encoding.ASCII.GetString(tmpReceivedArray);
                // Tag is a small state machine shared with the wait loops: "0" means the next
                // packet is a version string, "1" means it is a command result, and "2" means only
                // an acknowledgement is expected. The handler overwrites Tag with the payload, so
                // every sender must set Tag before it calls Send.
                if (Tag.ToString() == "0")//to Get Version
                {
                    // The version is lowercased so that comparisons such as "0.0" do not depend on
                    // the agent's casing.
                    Tag = lsResponseData.ToLower().ToString();
                    WinPWDServiceDataReceiveFlag = "1";
                }
                else if (Tag.ToString() == "1")//for Getting User List.
                {
                    Tag = lsResponseData;
                    WinPWDServiceDataReceiveFlag = "1";
                }
                else if (Tag.ToString() == "2")//To Get Response For Send Service(FSST)
                {
                    Tag = "";
                    WinPWDServiceDataReceiveFlag = "1";
                }
            }
            catch
            {
                // "2" marks a handler failure. It stops the wait loops, since they wait only while
                // the flag is "0", but it is not counted as success.
                WinPWDServiceDataReceiveFlag = "2";
            }
        }
        private void sellerixNetwork_SendComplete(object sender, CYSALIOWinsockControl.WinsockSendEventArgs e)
        {
            try
            {
                // With Tag "2", completion of the send itself counts as the answer, so IsSendData
                // can succeed without any reply from the agent.
                if (Tag.ToString() == "2")
                    WinPWDServiceDataReceiveFlag = "1";
            }
            catch
            {
                WinPWDServiceDataReceiveFlag = "2";
            }
        }
        public event EventHandler<PIMUDEventArgs> ProcessLogReceived;
        /// <summary>
        /// Handlers run synchronously, so a slow subscriber delays the discovery loop.
        /// </summary>
        protected virtual void OnProcessLog(PIMUDEventArgs e)
        {
            if (ProcessLogReceived != null)
                ProcessLogReceived(this, e);
        }
        
        public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;
        /// <summary>
        /// Called inside every wait loop, so the subscriber can keep its interface responsive while
        /// this thread sleeps.
        /// </summary>
        protected virtual void OnParentRefresh(PIMUDEventArgs e)
        {
            if (ParentRefreshReceived != null)
                ParentRefreshReceived(this, e);
        }


        #region WinVaulting

        /// <summary>
        /// Lists the target's services through the vaulting client. The central service is queried
        /// with the stored credentials; otherwise wmic runs on the target. Returns true only when
        /// the service output was parsed.
        /// </summary>
        public bool StartServiceDiscovery_WinVaulting(ServerConnectionProperties ConProperties,
                               string pProtocolType, bool pIsCentralService)
        {
            bool lbIsTargetConnect = false;
            OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Initializing Process......", false));
            OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Process Initialized.............", false));
            try
            {
                OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Connecting To Server "
                                          + ConProperties.HostIP_Original.ToString() + ".............", false));
                IPEndPoint ep = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ConProperties.HostIP), CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                // The TCP reachability probe waits up to 2000 ms before the vaulting client is
                // used.
                if (CheckTargateConnectivity.Connect(ep, 2000))
                {
                    WinSockClientVault.WindowsPasswordVaulting objWindowsPasswordVaulting = new WinSockClientVault.WindowsPasswordVaulting(CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    OnParentRefreshForServiceDiscovery(new PIMSDEventArgs());
                    OnParentRefreshForServiceDiscovery(new PIMSDEventArgs("Connected To Server.......", false));
                    OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Service Version : " + strServiceVersion, false));
                    string ReceivedDataFromCentralServiceClient = string.Empty;
                    OnParentRefreshForServiceDiscovery(new PIMSDEventArgs());
                    if (pIsCentralService)
                    {
                        #region For Central Service
                        ReceivedDataFromCentralServiceClient = objWindowsPasswordVaulting.GetWindowsServices(ConProperties.DomainName, ConProperties.HostName
                            , ConProperties.HostIP_Original, ConProperties.UserName, ConProperties.UserPassword);
                        #endregion
                    }
                    else
                    {
                        #region For Discovey Service
                        ReceivedDataFromCentralServiceClient = objWindowsPasswordVaulting.RunCutomeCommandsUsingCMD(ConProperties.HostName, @"wmic service get displayname,startname,state,systemname");
                        #endregion
                    }
                    int iLenth = ReceivedDataFromCentralServiceClient.Length - 0;
                    // Output without a header is logged as-is so that the agent's error text is
                    // visible.
                    if (!ReceivedDataFromCentralServiceClient.ToLower().Contains("displayname"))
                    {
                        OnProcessServiceDiscoveryLog(new PIMSDEventArgs(ReceivedDataFromCentralServiceClient));
                    }
                    DataTable objDataTable = new DataTable();
                    // The "wmic is not recognized" text (with "∞" as line breaks) marks a target
                    // without wmic; discovery is aborted in that case.
                    if (!ReceivedDataFromCentralServiceClient.ToLower().Contains(@"'wmic' is not recognized as an internal or external command,∞operable program or batch file.∞"))
                    {
                        string[] strname1 = { "--" };
                        // Spaces become "-" and the text is split on "--". Column padding (two or
                        // more spaces) therefore separates fields, while a single space inside a
                        // value survives as one "-". Example: "Print Spooler   LocalSystem"
                        // becomes "Print-Spooler---LocalSystem", which splits into "Print-Spooler"
                        // and "-LocalSystem"; both are turned back into spaces and trimmed further
                        // down.
                        string[] strService = ReceivedDataFromCentralServiceClient.Replace(" ", "-").Substring(0, iLenth).Split(strname1, StringSplitOptions.RemoveEmptyEntries);
                        int iUserCount = (strService.Length - 1) / 4;
                        objDataTable.Clear();
                        objDataTable.Columns.Add("DisplayName");
                        objDataTable.Columns.Add("StartName");
                        objDataTable.Columns.Add("state");
                        objDataTable.Columns.Add("SystemName");
                        // The first four tokens are the wmic column headers, so data starts at
                        // index 4 and each row consumes four tokens.
                        int iCountData = 4;
                        for (Int32 i = 0; i < (strService.Length - 4) / 4; i++)
                        {
                            string strDisplayName = strService[iCountData]; iCountData++;
                            string strState = strService[iCountData]; iCountData++;
                            string strStartName = strService[iCountData]; iCountData++;
                            string strSystemName = strService[iCountData]; iCountData++;


                            DataRow objDataRow;
                            objDataRow = objDataTable.NewRow();
                            objDataRow["DisplayName"] = strDisplayName.Replace("∞", "").Replace("-", " ").ToString().Trim();
                            objDataRow["StartName"] = strStartName.Replace("∞", "").Replace("-", " ").ToString().Trim();
                            objDataRow["state"] = strState.Replace("∞", "").Replace("-", " ").ToString().Trim();
                            objDataRow["SystemName"] = strSystemName.Replace("∞", "").Replace("-", " ").ToString().Trim();
                            objDataTable.Rows.Add(objDataRow);
                        }
                        foreach (DataRow dr in objDataTable.Rows)
                        {
                            OnParentRefreshForServiceDiscovery(new PIMSDEventArgs());
                            OnParentRefreshForServiceDiscovery(new PIMSDEventArgs());
                            PIMSDEventArgs udpPIMServiceDiscoveryArgs1 = new PIMSDEventArgs();
                            udpPIMServiceDiscoveryArgs1.ServiceName = Convert.ToString(dr[0]);
                            udpPIMServiceDiscoveryArgs1.State = Convert.ToString(dr[1]);
                            udpPIMServiceDiscoveryArgs1.ServiceLoggedOnAccount = Convert.ToString(dr[2]);
                            udpPIMServiceDiscoveryArgs1.HostName = Convert.ToString(dr[3]);
                            udpPIMServiceDiscoveryArgs1.HostIP = ConProperties.HostIP_Original;
                            udpPIMServiceDiscoveryArgs1.DomainName = ConProperties.DomainName;
                            OnProcessServiceDiscoveryLog(udpPIMServiceDiscoveryArgs1);
                        }
                        lbIsTargetConnect = true;
                    }
                    else
                    {
                        OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Error In Retrieving Services...."));
                        OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Services Discovery Aborted By SELLERIX PAM..."));
                    }
                }
                else
                {
                    OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Connection Failed To Server...."));
                    OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Services Discovery Aborted By SELLERIX PAM..."));
                }
            }
            catch (Exception exp)
            {
                OnProcessServiceDiscoveryLog(new PIMSDEventArgs(exp.Message.ToString()));
                OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Connection Failed To Server...."));
                OnProcessServiceDiscoveryLog(new PIMSDEventArgs("Services Discovery Aborted By SELLERIX PAM..."));
                lbIsTargetConnect = false;
            }
            return lbIsTargetConnect;
        }

        /// <summary>
        /// Same flow as StartUserDiscovery, but it uses the WinSockClientVault clients instead of
        /// the Winsock connection. Non-central mode lists all local users and then the
        /// Administrators members; each list sets the return value on its own.
        /// </summary>
        public bool StartUserDiscovery_WinVaulting(ServerConnectionProperties ConProperties,
                               string pProtocolType,
                               bool pIsCentralService)
        {
            bool lbIsTargetConnect = false;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Server "
                                        + ConProperties.HostIP_Original.ToString() + ".............", false));
                IPEndPoint ep = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ConProperties.HostIP), CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));

                if (CheckTargateConnectivity.Connect(ep, 2000))
                {
                    WinSockClientVault.WindowsPasswordVaulting objWindowsPasswordVaulting = new WinSockClientVault.WindowsPasswordVaulting(CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    OnParentRefresh(new PIMUDEventArgs());
                    OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                    OnProcessLog(new PIMUDEventArgs("Service Version : " + strServiceVersion, false));
                    if (!pIsCentralService)
                    {
                        OnParentRefresh(new PIMUDEventArgs());
                        // "chcp 437" switches the console code page first so that the English
                        // sentinel texts matched below, such as "The command completed
                        // successfully.", appear in the output.
                        string strReceivedDataFromCentralServiceClient = objWindowsPasswordVaulting.RunCutomeCommandsUsingCMD(ConProperties.HostIP, @"chcp 437 & net user ");
                        OnParentRefresh(new PIMUDEventArgs());
                        if (!(strReceivedDataFromCentralServiceClient.ToLower().Contains(@"failed to execute command on server") && strReceivedDataFromCentralServiceClient.ToLower().Contains(@"system error")) ||
                            !strReceivedDataFromCentralServiceClient.ToLower().Contains(@"access is denied"))
                        {

                            // Removing "--" pairs collapses the long dashed separator line to at
                            // most one "-". That leaves "∞-" just before the names, which is where
                            // LastIndexOf starts the list. In the agent replies "∞" stands where a
                            // line break was.
                            strReceivedDataFromCentralServiceClient = strReceivedDataFromCentralServiceClient.Replace("--", "");
                            String lstFilteredUser = strReceivedDataFromCentralServiceClient.Substring(strReceivedDataFromCentralServiceClient.LastIndexOf("∞-"));
                            string FilterData = lstFilteredUser;
                            if (lstFilteredUser.LastIndexOf("The command completed successfully.") >= 0)
                            {
                                FilterData = lstFilteredUser.Substring(0, lstFilteredUser.LastIndexOf("The command completed successfully."));
                            }
                            if (lstFilteredUser.LastIndexOf("The command completed with one or more errors.") >= 0)
                            {
                                FilterData = lstFilteredUser.Substring(0, lstFilteredUser.LastIndexOf("The command completed with one or more errors."));
                            }
                            // The collapsed separator can also show up as "∞-∞" inside the list;
                            // folding it to "∞" keeps a lone "-" from being read as a user name.
                            if (FilterData.Contains("∞-∞"))
                            {
                                FilterData = FilterData.Replace("∞-∞", "∞");
                            }
                            string[] strUsers = FilterData.Split(new string[] { "∞", " " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string strResults in strUsers)
                            {
                                OnParentRefresh(new PIMUDEventArgs());
                                // A lone "-" is what remains of the separator line and is not a
                                // user.
                                if (!string.IsNullOrEmpty(strResults.Trim()) && strResults != "-" && IsQuotableAccountName(strResults))
                                {
                                    string pUserName = strResults.Trim();
                                    PIMUDEventArgs udpPIMQueryArgs = GetUserDetails_NewWinVault(objWindowsPasswordVaulting, ConProperties.HostIP, @"net user """ + pUserName + @"""" +
                                                                                @" | findstr /C:""Local Group Memberships"" /C:""Account active"" /C:""Workstations allowed"" /C:""Last logon"" /C:""Full Name"" /C:""Password last set""");
                                    OnParentRefresh(new PIMUDEventArgs());
                                    PIMUDEventArgs udpPIMQueryArgs1 = new PIMUDEventArgs();
                                    udpPIMQueryArgs1.IPAddress = ConProperties.HostIP_Original;
                                    udpPIMQueryArgs1.HostName = ConProperties.HostName;
                                    udpPIMQueryArgs1.UserName = pUserName;
                                    udpPIMQueryArgs1.UserDisplayName = udpPIMQueryArgs.UserDisplayName;
                                    udpPIMQueryArgs1.DomainName = ConProperties.DomainName;
                                    udpPIMQueryArgs1.DBInstanceName = ConProperties.InstanceName;
                                    udpPIMQueryArgs1.Port = ConProperties.ConnectionPort;
                                    udpPIMQueryArgs1.ProtocolType = pProtocolType;
                                    udpPIMQueryArgs1.CreatedOn = udpPIMQueryArgs.CreatedOn;
                                    udpPIMQueryArgs1.LastUpdatedOn = udpPIMQueryArgs.LastUpdatedOn;
                                    udpPIMQueryArgs1.PrivilegeLevel = udpPIMQueryArgs.PrivilegeLevel;
                                    do
                                    {
                                        udpPIMQueryArgs1.PrivilegeLevel = udpPIMQueryArgs1.PrivilegeLevel.Replace(",,", ",");
                                    } while (udpPIMQueryArgs1.PrivilegeLevel.IndexOf(",,") >= 0);
                                    udpPIMQueryArgs1.IsActive = udpPIMQueryArgs.IsActive;
                                    udpPIMQueryArgs1.IsHasAccess = udpPIMQueryArgs.IsHasAccess;
                                    udpPIMQueryArgs1.ARCOSStatus = "Unknown";
                                    udpPIMQueryArgs1.LastLogon = udpPIMQueryArgs.LastUpdatedOn;
                                    udpPIMQueryArgs1.LastPasswordChange = udpPIMQueryArgs.LastPasswordChange;
                                    udpPIMQueryArgs1.LastDiscovered = System.DateTime.Now.ToString();
                                    udpPIMQueryArgs1.IsUserFound = true;
                                    OnProcessLog(udpPIMQueryArgs1);
                                }
                                else
                                {
                                    OnProcessLog(new PIMUDEventArgs("Response Skipped : " + strResults));
                                }
                            }
                            lbIsTargetConnect = true;
                        }
                        else
                        {
                            OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                        }


                        OnParentRefresh(new PIMUDEventArgs());
                        strReceivedDataFromCentralServiceClient = objWindowsPasswordVaulting.RunCutomeCommandsUsingCMD(ConProperties.HostIP, @"chcp 437 & net localgroup administrators ");
                        OnParentRefresh(new PIMUDEventArgs());
                        if (!(strReceivedDataFromCentralServiceClient.ToLower().Contains(@"failed to execute command on server") && strReceivedDataFromCentralServiceClient.ToLower().Contains(@"system error")) ||
                            !strReceivedDataFromCentralServiceClient.ToLower().Contains(@"access is denied"))
                        {

                            strReceivedDataFromCentralServiceClient = strReceivedDataFromCentralServiceClient.Replace("--", "");
                            String lstFilteredUser = strReceivedDataFromCentralServiceClient.Substring(strReceivedDataFromCentralServiceClient.LastIndexOf("∞-"));
                            string FilterData = lstFilteredUser;
                            if (lstFilteredUser.LastIndexOf("The command completed successfully.") >= 0)
                            {
                                FilterData = lstFilteredUser.Substring(0, lstFilteredUser.LastIndexOf("The command completed successfully."));
                            }
                            if (lstFilteredUser.LastIndexOf("The command completed with one or more errors.") >= 0)
                            {
                                FilterData = lstFilteredUser.Substring(0, lstFilteredUser.LastIndexOf("The command completed with one or more errors."));
                            }
                            if (FilterData.Contains("∞-∞"))
                            {
                                FilterData = FilterData.Replace("∞-∞", "∞");
                            }
                            string[] strUsers = FilterData.Split(new string[] { "∞", " " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string strResults in strUsers)
                            {
                                OnParentRefresh(new PIMUDEventArgs());
                                if (!string.IsNullOrEmpty(strResults.Trim()) && strResults != "-" && IsQuotableAccountName(strResults))
                                {
                                    string strSpecificDomain = @"";
                                    string pUserName = strResults.Trim();
                                    string pIsDomainParsamereter = "";
                                    if (pUserName.Contains("\\"))
                                    {
                                        string[] userSplitName = null;
                                        userSplitName = pUserName.Split('\\');
                                        if (userSplitName.Length == 2)
                                        {
                                            strSpecificDomain = userSplitName[0].Trim();
                                            pUserName = userSplitName[1].Trim();
                                            pIsDomainParsamereter = " /domain";
                                        }
                                    }
                                    PIMUDEventArgs udpPIMQueryArgs = GetUserDetails_NewWinVault(objWindowsPasswordVaulting, ConProperties.HostIP, @"net user """ + pUserName + @"""" + pIsDomainParsamereter +
                                                                                @" | findstr /C:""Local Group Memberships"" /C:""Account active"" /C:""Workstations allowed"" /C:""Last logon"" /C:""Full Name"" /C:""Password last set""");
                                    OnParentRefresh(new PIMUDEventArgs());
                                    PIMUDEventArgs udpPIMQueryArgs1 = new PIMUDEventArgs();
                                    udpPIMQueryArgs1.IPAddress = ConProperties.HostIP_Original;
                                    udpPIMQueryArgs1.HostName = ConProperties.HostName;
                                    udpPIMQueryArgs1.UserName = pUserName;
                                    udpPIMQueryArgs1.UserDisplayName = udpPIMQueryArgs.UserDisplayName;
                                    if (strSpecificDomain != "")
                                        udpPIMQueryArgs1.DomainName = strSpecificDomain;
                                    else
                                        udpPIMQueryArgs1.DomainName = ConProperties.DomainName;
                                    udpPIMQueryArgs1.DBInstanceName = ConProperties.InstanceName;
                                    udpPIMQueryArgs1.Port = ConProperties.ConnectionPort;
                                    udpPIMQueryArgs1.ProtocolType = pProtocolType;
                                    udpPIMQueryArgs1.CreatedOn = udpPIMQueryArgs.CreatedOn;
                                    udpPIMQueryArgs1.LastUpdatedOn = udpPIMQueryArgs.LastUpdatedOn;
                                    udpPIMQueryArgs1.PrivilegeLevel = udpPIMQueryArgs.PrivilegeLevel;
                                    do
                                    {
                                        udpPIMQueryArgs1.PrivilegeLevel = udpPIMQueryArgs1.PrivilegeLevel.Replace(",,", ",");
                                    } while (udpPIMQueryArgs1.PrivilegeLevel.IndexOf(",,") >= 0);
                                    udpPIMQueryArgs1.IsActive = udpPIMQueryArgs.IsActive;
                                    udpPIMQueryArgs1.IsHasAccess = udpPIMQueryArgs.IsHasAccess;
                                    udpPIMQueryArgs1.ARCOSStatus = "Unknown";
                                    udpPIMQueryArgs1.LastLogon = udpPIMQueryArgs.LastUpdatedOn;
                                    udpPIMQueryArgs1.LastPasswordChange = udpPIMQueryArgs.LastPasswordChange;
                                    udpPIMQueryArgs1.LastDiscovered = System.DateTime.Now.ToString();
                                    udpPIMQueryArgs1.IsUserFound = true;
                                    OnProcessLog(udpPIMQueryArgs1);
                                }
                                else
                                {
                                    OnProcessLog(new PIMUDEventArgs("Response Skipped : " + strResults));
                                }
                            }
                            lbIsTargetConnect = true;
                        }
                        else
                        {
                            OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                        }
                    }
                    else
                    {
                        #region " CONNRMATION "
                        try
                        {
                            string lsGroupCount = "0";
                            int liGroupCount = 0;
                            int liUserCount = 0;
                            List<PIMUDEventArgs> lstDiscovery = new List<PIMUDEventArgs>();
                            // The group, member and detail calls each create their own client for
                            // the target's port.
                            string[] strGroups = GetUserGroupsListV1_NewWinVault(ConProperties.HostIP, CommonFunctions.GetInt32Value(ConProperties.ConnectionPort), ConProperties.HostName);
                            if (strGroups != null)
                            {
                                #region "For All Groups"
                                try
                                {
                                    OnProcessLog(new PIMUDEventArgs(strGroups.Length + " Groups found --> " + System.DateTime.Now.ToString()));
                                    lsGroupCount = strGroups.Length.ToString();
                                    foreach (string strGroup1 in strGroups)
                                    {
                                        string strGroup = string.Empty;
                                        PIMUDEventArgs[] strGroupUsers = new PIMUDEventArgs[0];
                                        try
                                        {
                                            strGroup = strGroup1.Trim();
                                            if (strGroup.IndexOf("$") >= 0)
                                            {
                                                continue;
                                            }
                                            OnProcessLog(new PIMUDEventArgs("Retrieving Users For " + strGroup + " Group --> " + System.DateTime.Now.ToString()));
                                            strGroupUsers = GetGroupUsersListV1_NewWinVault(ConProperties.HostIP, CommonFunctions.GetInt32Value(ConProperties.ConnectionPort), ConProperties.HostName, strGroup);
                                        }
                                        catch (Exception) { }
                                        if (strGroupUsers != null)
                                        {
                                            OnProcessLog(new PIMUDEventArgs("Found " + strGroupUsers.Length
                                                            + " Users in " + strGroup + " Group --> " + System.DateTime.Now.ToString()));
                                            if (strGroupUsers.Length > 0)
                                                liGroupCount = liGroupCount + 1;
                                            #region "For All Group Users"
                                            foreach (PIMUDEventArgs strStagingInformationdetails in strGroupUsers)
                                            {
                                                try
                                                {
                                                    if (strStagingInformationdetails != null)
                                                    {
                                                        if (strStagingInformationdetails.UserName.IndexOf("$") >= 0)
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "defaultapppool")
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "interactive")
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "authenticated users")
                                                        {
                                                            continue;
                                                        }
                                                        if (strStagingInformationdetails.UserName.ToLower() == "domain users")
                                                        {
                                                            continue;
                                                        }
                                                        liUserCount = liUserCount + 1;
                                                        OnParentRefresh(new PIMUDEventArgs());
                                                    }
                                                }
                                                catch (Exception) { }
                                                if (strStagingInformationdetails != null)
                                                {
                                                    strStagingInformationdetails.IPAddress = ConProperties.HostIP_Original;
                                                    strStagingInformationdetails.HostName = ConProperties.HostName;
                                                    strStagingInformationdetails.DBInstanceName = ConProperties.InstanceName;
                                                    strStagingInformationdetails.Port = ConProperties.ConnectionPort;
                                                    strStagingInformationdetails.ProtocolType = pProtocolType;
                                                    strStagingInformationdetails.PrivilegeLevel = strGroup;
                                                    strStagingInformationdetails.ARCOSStatus = "Unknown";
                                                    strStagingInformationdetails.LastDiscovered = System.DateTime.Now.ToString();
                                                    strStagingInformationdetails.IsUserFound = true;
                                                    strStagingInformationdetails.PrivilegeLevel = strGroup;
                                                    PIMUDEventArgs udpPIMQueryArgs = GetUserDetailsV1_NewWinVault(strStagingInformationdetails.AdsPath, ConProperties);
                                                    if (udpPIMQueryArgs != null)
                                                    {
                                                        strStagingInformationdetails.UserDisplayName = udpPIMQueryArgs.UserDisplayName;
                                                        strStagingInformationdetails.LastUpdatedOn = udpPIMQueryArgs.LastLogon;
                                                        strStagingInformationdetails.IsActive = udpPIMQueryArgs.IsActive;
                                                        strStagingInformationdetails.IsHasAccess = udpPIMQueryArgs.IsHasAccess;
                                                        strStagingInformationdetails.ARCOSStatus = "Unknown";
                                                        strStagingInformationdetails.LastLogon = udpPIMQueryArgs.LastLogon;
                                                        if (strStagingInformationdetails.LastLogon == "")
                                                        {
                                                            strStagingInformationdetails.LastLogon = "Never";
                                                        }
                                                        strStagingInformationdetails.LastPasswordChange = udpPIMQueryArgs.LastPasswordChange;
                                                        if (strStagingInformationdetails.LastPasswordChange == "")
                                                        {
                                                            strStagingInformationdetails.LastPasswordChange = "Never";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strStagingInformationdetails.LastLogon = "Not Found";
                                                        strStagingInformationdetails.LastPasswordChange = "Not Found";
                                                        strStagingInformationdetails.LastUpdatedOn = "Not Found";
                                                    }
                                                    lstDiscovery.Add(strStagingInformationdetails);
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                                catch (Exception) { }
                                #endregion
                                #region " DIST"
                                try
                                {
                                    List<PIMUDEventArgs> lstFilteredDiscovery = new List<PIMUDEventArgs>();
                                    foreach (PIMUDEventArgs UD1 in lstDiscovery)
                                    {
                                        bool tmpFound = false;
                                        foreach (PIMUDEventArgs UD2 in lstFilteredDiscovery)
                                        {
                                            if (UD2.UserName == UD1.UserName && UD2.DomainName == UD1.DomainName
                                                && UD2.PrivilegeLevel == UD1.PrivilegeLevel)
                                            {
                                                tmpFound = true;
                                                break;
                                            }
                                        }
                                        if (!tmpFound)
                                        {
                                            lstFilteredDiscovery.Add(UD1);
                                            OnProcessLog(UD1);
                                        }
                                    }
                                }
                                catch (Exception) { }
                                #endregion

                                OnProcessLog(new PIMUDEventArgs("Total No of Groups Found - " + lsGroupCount));
                                OnProcessLog(new PIMUDEventArgs("Total No of Groups Having members - " + liGroupCount));
                                OnProcessLog(new PIMUDEventArgs("Total No of Users Found - " + liUserCount));
                                lbIsTargetConnect = true;
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving User Groups...."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                            }
                        }
                        catch (Exception) { }
                        #endregion
                    }
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                }


            }
            catch (Exception exp)
            {
                OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                lbIsTargetConnect = false;
            }
            return lbIsTargetConnect;
        }

        private string[] GetUserGroupsListV1_NewWinVault(string ServiceHost, int ServicePort, string pHostName)
        {
            string[] lstGroups = null;
            try
            {
                WinSockClientVault.WindowsUserDiscovry objWindowsUserDiscovry = new WinSockClientVault.WindowsUserDiscovry(ServicePort);
                string strReceivedDataFromCentralServiceClient = objWindowsUserDiscovry.GetWindowsLocalGroupList(ServiceHost, pHostName);
                lstGroups = strReceivedDataFromCentralServiceClient.ToString().Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                return lstGroups;
            }
            catch
            {
                return lstGroups;
            }
        }

        private PIMUDEventArgs[] GetGroupUsersListV1_NewWinVault(string ServiceHost, int ServerPort, string pHostName, string pGroupName)
        {
            PIMUDEventArgs[] udpPIMQueryArgs = null;
            try
            {
                WinSockClientVault.WindowsUserDiscovry objWindowsUserDiscovry = new WinSockClientVault.WindowsUserDiscovry(ServerPort);
                string strReceivedDataFromCentralServiceClient = objWindowsUserDiscovry.GetWindowsLocalGroupsMembers(ServiceHost, pHostName, pGroupName);
                // A reply shorter than 10 characters means no members and yields null.
                if (strReceivedDataFromCentralServiceClient.Length < 10)
                {
                    return udpPIMQueryArgs;
                }
                // Here records are separated by "∞" instead of the escaped CR LF text used by the
                // Winsock path; the field parsing is otherwise the same.
                string[] strResults = strReceivedDataFromCentralServiceClient.Split(new string[] { "∞" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (strResults.Length > 0)
                    {
                        udpPIMQueryArgs = new PIMUDEventArgs[strResults.Length];
                        for (int iCnt = 0; iCnt <= (strResults.Length - 1); iCnt = iCnt + 1)
                        {
                            strResults[iCnt] = strResults[iCnt].Replace("∞", "");
                            string[] strUserInfo = strResults[iCnt].Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                            if (strUserInfo.Length > 1)
                            {
                                udpPIMQueryArgs[iCnt] = new PIMUDEventArgs();
                                udpPIMQueryArgs[iCnt].CreatedOn = "Unknown";
                                udpPIMQueryArgs[iCnt].UserDisplayName = "";
                                udpPIMQueryArgs[iCnt].LastUpdatedOn = "Unknown";
                                udpPIMQueryArgs[iCnt].PrivilegeLevel = "Unknown";
                                udpPIMQueryArgs[iCnt].IsActive = "Unknown";
                                udpPIMQueryArgs[iCnt].IsHasAccess = "Unknown";
                                udpPIMQueryArgs[iCnt].UserName = strUserInfo[0].Replace("Name", "").Replace(":", "").Trim();
                                udpPIMQueryArgs[iCnt].AdsPath = strUserInfo[1].Replace("AdsPath:", "").Trim();
                                udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].AdsPath.Replace(":", "").Trim();
                                udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace("WinNT", "");
                                udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace("/", "\\");
                                if (udpPIMQueryArgs[iCnt].DomainName.ToLower().IndexOf(pHostName.ToLower()) >= 0
                                    || udpPIMQueryArgs[iCnt].DomainName.ToLower().IndexOf(@"nt authority") >= 0)
                                {
                                    udpPIMQueryArgs[iCnt].DomainName = pHostName;
                                }
                                else
                                {
                                    udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace(udpPIMQueryArgs[iCnt].UserName, "");
                                    udpPIMQueryArgs[iCnt].DomainName = udpPIMQueryArgs[iCnt].DomainName.Replace("\\", "");
                                }
                            }
                        }

                    }
                }
                catch (Exception)
                {
                }
                return udpPIMQueryArgs;
            }
            catch
            {
                return udpPIMQueryArgs;
            }
        }

        /// <summary>
        /// The vaulting-client version of GetUserDetailsV1, with the same positional fields and the
        /// same null rules.
        /// </summary>
        private PIMUDEventArgs GetUserDetailsV1_NewWinVault(string pAdsPath, ServerConnectionProperties ConProperties)
        {
            PIMUDEventArgs udpPIMQueryArgs = null;
            try
            {
                WinSockClientVault.WindowsUserDiscovry objWindowsUserDiscovry = new WinSockClientVault.WindowsUserDiscovry(CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                string strReceivedDataFromCentralServiceClient = objWindowsUserDiscovry.GetWindowsLocalUserDetails(ConProperties.HostIP, pAdsPath);
                if (strReceivedDataFromCentralServiceClient.Length < 10 || strReceivedDataFromCentralServiceClient.ToLower() == "<nodata>")
                {
                    return udpPIMQueryArgs;
                }
                string[] strResults = strReceivedDataFromCentralServiceClient.Split(new string[] { "∞" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (strResults.Length > 0)
                    {
                        udpPIMQueryArgs = new PIMUDEventArgs();
                        strResults[0] = strResults[0].Replace("∞", "");
                        string[] strUserInfo = strResults[0].Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                        if (strUserInfo.Length > 5)
                        {
                            udpPIMQueryArgs = new PIMUDEventArgs();
                            udpPIMQueryArgs.UserDisplayName = "";
                            udpPIMQueryArgs.IsActive = "Unknown";
                            udpPIMQueryArgs.IsHasAccess = "Unknown";
                            udpPIMQueryArgs.UserName = strUserInfo[0].Replace("Name", "").Replace(":", "").Trim();
                            udpPIMQueryArgs.UserDisplayName = strUserInfo[1].Replace("Fullname", "").Replace(":", "").Trim();
                            udpPIMQueryArgs.IsActive = strUserInfo[4].Replace("AccountDisabled", "").Replace(":", "").Trim();
                            if (udpPIMQueryArgs.IsActive.ToLower() == "true") { udpPIMQueryArgs.IsActive = "No"; }
                            else { udpPIMQueryArgs.IsActive = "Yes"; }
                            udpPIMQueryArgs.IsHasAccess = strUserInfo[5].Replace("IsAccountLocked", "").Replace(":", "").Trim();
                            if (udpPIMQueryArgs.IsHasAccess.ToLower() == "true") { udpPIMQueryArgs.IsHasAccess = "No"; }
                            else { udpPIMQueryArgs.IsHasAccess = "Yes"; }

                            if (strUserInfo[9].ToString().Contains("LastLogin"))
                            {
                                udpPIMQueryArgs.LastLogon = strUserInfo[9].Replace("LastLogin", "").Replace(":", "").Trim();
                                if (udpPIMQueryArgs.LastLogon == "")
                                {
                                    udpPIMQueryArgs.LastLogon = "Never";
                                }
                            }
                            else
                            {
                                udpPIMQueryArgs.LastPasswordChange = strUserInfo[9].Replace("PasswordAge", "").Replace(":", "").Trim();
                                if (udpPIMQueryArgs.LastPasswordChange == "" || udpPIMQueryArgs.LastPasswordChange == "0")
                                {
                                    udpPIMQueryArgs.LastPasswordChange = "Never";
                                }
                                else { var now = DateTime.Now;
                                    var fromMinutesAgo = now.AddSeconds(-Convert.ToDouble(udpPIMQueryArgs.LastPasswordChange));
                                    udpPIMQueryArgs.LastPasswordChange = fromMinutesAgo.ToString();
                                }
                            }

                            if (strUserInfo[10].ToString().Contains("PasswordAge"))
                            {
                                udpPIMQueryArgs.LastPasswordChange = strUserInfo[10].Replace("PasswordAge", "").Replace(":", "").Trim();
                                if (udpPIMQueryArgs.LastPasswordChange == "" || udpPIMQueryArgs.LastPasswordChange == "0")
                                {
                                    udpPIMQueryArgs.LastPasswordChange = "Never";
                                }
                                else
                                {
                                    var now = DateTime.Now;
                                    var fromMinutesAgo = now.AddSeconds(-Convert.ToDouble(udpPIMQueryArgs.LastPasswordChange));
                                    udpPIMQueryArgs.LastPasswordChange = fromMinutesAgo.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (strUserInfo.Length == 1)
                            {
                                udpPIMQueryArgs = new PIMUDEventArgs();
                                udpPIMQueryArgs.UserDisplayName = "Win.Exception";
                                udpPIMQueryArgs.IsActive = "Win.Exception";
                                udpPIMQueryArgs.IsHasAccess = "Win.Exception";
                                udpPIMQueryArgs.IsActive = "Win.Exception";
                                udpPIMQueryArgs.IsHasAccess = "Win.Exception";
                                udpPIMQueryArgs.LastLogon = "Win.Exception";
                                udpPIMQueryArgs.LastPasswordChange = "Win.Exception";
                            }
                        }
                    }

                }
                catch { }
                return udpPIMQueryArgs;
            }
            catch
            {
                return udpPIMQueryArgs;
            }
        }

        /// <summary>
        /// Runs a net user | findstr query through the vaulting client and maps its lines in the
        /// same order as GetUserDetails.
        /// </summary>
        private PIMUDEventArgs GetUserDetails_NewWinVault(WinSockClientVault.WindowsPasswordVaulting _objWindowsPasswordVaulting, string HostName, string pValue)
        {
            PIMUDEventArgs udpPIMQueryArgs = new PIMUDEventArgs();
            try
            {
                udpPIMQueryArgs.CreatedOn = "Unknown";
                udpPIMQueryArgs.UserDisplayName = "";
                udpPIMQueryArgs.LastUpdatedOn = "Unknown";
                udpPIMQueryArgs.PrivilegeLevel = "Unknown";
                udpPIMQueryArgs.IsActive = "Unknown";
                udpPIMQueryArgs.IsHasAccess = "Unknown";

                string lsResponseData = _objWindowsPasswordVaulting.RunCutomeCommandsUsingCMD(HostName, pValue);
                // One fixed header block is removed from the reply so that the first line read is
                // "Full Name".
                lsResponseData = lsResponseData.Replace("∞User accounts for \\\\∞-------------------------------------------------------------------------------∞___VMware_Conv_SA___     ", "");
                string[] strResults = lsResponseData.Split(new string[] { "∞" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (strResults.Length >= 4)
                    {
                        udpPIMQueryArgs.UserDisplayName = strResults[0].Replace("Full Name", "").Trim();
                        udpPIMQueryArgs.IsActive = strResults[1].Replace("Account active", "").Trim();
                        udpPIMQueryArgs.LastPasswordChange = strResults[2].Replace("Password last set", "").Trim();
                        udpPIMQueryArgs.IsHasAccess = strResults[3].Replace("Workstations allowed", "").Trim();
                        if (udpPIMQueryArgs.IsHasAccess.ToLower() == "all")
                        {
                            udpPIMQueryArgs.IsHasAccess = "Yes";
                        }
                        else
                        {
                            udpPIMQueryArgs.IsHasAccess = "No";
                        }
                        udpPIMQueryArgs.LastUpdatedOn = strResults[4].Replace("Last logon", "").Trim();
                        udpPIMQueryArgs.PrivilegeLevel = strResults[5].Replace("Local Group Memberships", "").Trim();
                        // Groups are listed as "*Name" entries. Example: "*Administrators  *Users"
                        // splits into "", "Administrators  " and "Users", which gives
                        // "administrators,users". An empty piece in the last position leaves a
                        // trailing comma.
                        string[] arrGroups = udpPIMQueryArgs.PrivilegeLevel.Split('*');
                        string NewPrivilegeLevel = string.Empty;
                        for (int i = 0; i < arrGroups.Length; i++)
                        {
                            if (arrGroups[i] != "")
                                if (i == arrGroups.Length - 1)
                                    NewPrivilegeLevel += arrGroups[i].Trim();
                                else
                                    NewPrivilegeLevel += arrGroups[i].Trim() + ",";
                        }
                        udpPIMQueryArgs.PrivilegeLevel = NewPrivilegeLevel.ToLower();
                    }
                }
                catch { }

                return udpPIMQueryArgs;
            }
            catch
            {
                return udpPIMQueryArgs;
            }
        }

        #endregion

        #region " Service Discovery "
        public event EventHandler<PIMSDEventArgs> ProcessLogReceivedForService;
        protected virtual void OnProcessServiceDiscoveryLog(PIMSDEventArgs e)
        {
            if (ProcessLogReceivedForService != null)
                ProcessLogReceivedForService(this, e);
        }

        public event EventHandler<PIMSDEventArgs> ParentRefreshReceivedForService;
        protected virtual void OnParentRefreshForServiceDiscovery(PIMSDEventArgs e)
        {
            if (ParentRefreshReceivedForService != null)
                ParentRefreshReceivedForService(this, e);
        }
        #endregion

        /// <summary>
        /// Windows Server - Domain Reconciliation
        /// </summary>
        public string WindowsServerDomainReconciliation(ServerConnectionProperties ConProperties, string pProtocolType)
        {
            // Returns a PIMPRStatus text, or the exception message when setup fails. The default
            // is ConnectionFailed.
            PIMPRStatus objPIMPRStatus = new PIMPRStatus();

            String ReconciliationRequestValue = objPIMPRStatus.ConnectionFailed;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));

            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Server "
                                             + ConProperties.HostIP_Original.ToString() + ".............", false));
                bool loginException = false;
                if (ConProperties.IsDomainUserAccount(ConProperties))
                {
                    PrincipalContext tmpPrincipal = null; 
                    try
                    {
                        try
                        {
                            // First the target address is used as the domain context; if that
                            // throws, the configured domain name is tried.
                            tmpPrincipal = new PrincipalContext(ContextType.Domain, ConProperties.HostIP, ConProperties.UserName, ConProperties.UserPassword);
                            // ValidateCredentials returning false gives AuthenticationFailed, not
                            // an exception.
                            ReconciliationRequestValue = tmpPrincipal.ValidateCredentials(ConProperties.UserName, ConProperties.UserPassword) ? objPIMPRStatus.AuthenticationSuccessful : objPIMPRStatus.AuthenticationFailed;
                            if (ReconciliationRequestValue == objPIMPRStatus.AuthenticationSuccessful)
                            {
                                OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                            }
                        }
                        catch (Exception)
                        {
                            loginException = true;
                        }
                        if (loginException)
                        {
                                tmpPrincipal = new PrincipalContext(ContextType.Domain, ConProperties.DomainName, ConProperties.UserName, ConProperties.UserPassword);
                                ReconciliationRequestValue = tmpPrincipal.ValidateCredentials(ConProperties.UserName, ConProperties.UserPassword) ? objPIMPRStatus.AuthenticationSuccessful : objPIMPRStatus.AuthenticationFailed;
                                if (ReconciliationRequestValue == objPIMPRStatus.AuthenticationSuccessful)
                                {
                                    OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                                }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure of the second attempt is reported as AuthenticationFailed.
                        OnProcessLog(new PIMUDEventArgs("en User Password Not Found....", false));
                        ReconciliationRequestValue = objPIMPRStatus.AuthenticationFailed;
                    }
                }
                else
                {
                    try
                    {
                        DirectoryEntry entry = new DirectoryEntry("WinNT://" + ConProperties.HostIP, ConProperties.UserName, ConProperties.UserPassword);
                        // Reading NativeObject forces the WinNT bind with these credentials, so
                        // wrong credentials throw here.
                        object nativeObject = entry.NativeObject;
                        ReconciliationRequestValue = objPIMPRStatus.AuthenticationSuccessful;
                        OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                    }
                    catch (Exception)
                    {
                        OnProcessLog(new PIMUDEventArgs("User Password Not Found....", false));
                        ReconciliationRequestValue = objPIMPRStatus.AuthenticationFailed;
                    }
                }

            }
            catch (Exception exp)
            {
                OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server.Please try to connect by changing Ipaddress to Domain Name in Arcos PAM Manage Services Confirguation...."));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                // The caller receives the raw exception text instead of a status value.
                ReconciliationRequestValue = exp.Message;
            }
            return ReconciliationRequestValue;
        }

    }
}
