/*
 * Finds the user accounts on a Unix-like host over SSH and checks whether stored credentials still
 * log in. Both discovery methods connect, authenticate, open a VirtualTerminal and run shell
 * commands one at a time. Each reply is read by GetComponentProTerminalResponse, which keeps
 * collecting output until the terminal goes quiet. Each /etc/passwd line is turned into a
 * PIMUDEventArgs record and raised through ProcessLogReceived, the same event that carries the
 * progress messages. ParentRefreshReceived carries empty arguments between steps. The sudo variant
 * first replaces the password with a value read from the database and answers any password prompt
 * with it, while reconciliation returns a status string instead of raising per-user records.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using SELLERIX.NetPF3;
using System.Data;
using System.Net;
using TalveRel;

namespace SELLERIX.PIMUD
{
    /// <summary>
    /// Runs user discovery and password checks against one host per call. It holds no state besides
    /// the two event fields, so every method builds and drops its own SSH client and terminal.
    /// </summary>
    public class UNIX
    {
        #region User_Discovery
        /// <summary>
        /// Returns true only once the user listing reply has passed its length check and every line
        /// has been handled. Connect or authentication failures return false at once. Any exception
        /// while the users are handled ends the whole run with false, because this method has no
        /// per-line catch.
        /// </summary>
        public bool StartUserDiscovery(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            // Stays false on every path except the one that reaches the end of the user loop.
            bool ret = false;
            OnProcessLog(new PIMUDEventArgs("Initializing Process.", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.", false));
            try
            {
                // The message shows HostIP_Original, but the connection below uses HostIP, so the
                // two properties may differ.
                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original + ".", false));
                SshClient objSSHCon = new SshClient();

                // The sudo variant uses the same value, and reconciliation uses 20000.
                objSSHCon.Timeout = 60000;
                string strLastLine = string.Empty;

                {
                    try
                    {
                        // The port is kept in ConProperties in a form that
                        // CommonFunctions.GetInt32Value converts before it is passed to Connect.
                        objSSHCon.Connect(ConProperties.HostIP, CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    }
                    catch (Exception e)
                    {
                        OnProcessLog(new PIMUDEventArgs("Error : " + e.Message.ToString(), false));
                        OnProcessLog(new PIMUDEventArgs("Connection Issue. Target server not reachable.", false));
                        OnProcessLog(new PIMUDEventArgs("Please check connectivity to target server.", false));
                        ret = false;
                        return ret;
                    }
                    // IsConnected is checked even after Connect returned without an exception.
                    // When it is false, only the failure messages are logged and ret stays false.
                    if (objSSHCon.IsConnected)
                    {

                        OnProcessLog(new PIMUDEventArgs("Connected To Server.", false));
                        // The refresh event carries an empty PIMUDEventArgs, so listeners get a
                        // signal and no data.
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Validating User.", false));
                        try
                        {
                            // str1 is reused for almost every command reply below, so the value it
                            // holds depends on which command ran last.
                            string str1 = "";
                            string strGetUsers = "";
                            // st12 keeps the uname -a reply for the whole run, and every OS check
                            // in the user loop reads it.
                            string st12 = "";
                            try
                            {
                                // A thrown exception here is taken to mean wrong credentials. The
                                // catch returns false without going on to the user listing.
                                objSSHCon.Authenticate(ConProperties.UserName, ConProperties.UserPassword);
                            }
                            catch (Exception ex)
                            {
                                OnProcessLog(new PIMUDEventArgs("Error : " + ex.Message.ToString(), false));
                                OnProcessLog(new PIMUDEventArgs("Authentication Failed : User Name or Password is incorrect.", false));
                                ret = false;
                                return ret;
                            }
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("User Validated.", false));
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("Gathering User List.", false));
                            OnParentRefresh(new PIMUDEventArgs());



                            // SetScreenSize is called right after construction and before any
                            // command is sent.
                            VirtualTerminal virtTerm = new VirtualTerminal(objSSHCon, 80, 250);

                            virtTerm.SetScreenSize(120, 30);

                            // The reply holds the echoed command, the expanded shell path and the
                            // prompt. Only the check for "/bash" below uses it.
                            virtTerm.SendCommand("echo $SHELL");
                            // The second argument has no effect, because
                            // GetComponentProTerminalResponse clears that parameter before it
                            // reads anything.
                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);

                            virtTerm.SendCommand(@"uname -a");
                            // The lowered text of this reply is searched for "aix ", "solaris" and
                            // "hp-ux " to choose the per-user commands.
                            st12 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);

                            // The bash test is needed because the full listing command uses
                            // process substitution, <(...), which is a bash feature. Other shells
                            // get the plain command.
                            if (str1.ToLower().IndexOf("/bash") >= 0)
                            {
                                // AIX takes the plain command even under bash, so AIX lines never
                                // carry a group list.
                                if (st12.ToLower().IndexOf("aix ") >= 0)
                                {
                                    // With one file, paste just copies /etc/passwd. cut then keeps
                                    // the name, the password field, the comment field and the
                                    // shell. For example, root:x:0:0:admin:/root:/bin/sh becomes
                                    // root:x:admin:/bin/sh, which is four fields.
                                    strGetUsers = "paste -d: /etc/passwd | cut -d: -f1,2,5,7,8";
                                }
                                else
                                {
                                    // groups prints "user : g1 g2" for each account, and sed
                                    // strips the text up to ": ". paste joins that list to the
                                    // matching passwd line with ':', so field 8 becomes the group
                                    // list. For example, root:x:0:0:admin:/root:/bin/bash plus
                                    // "root wheel" gives root:x:admin:/bin/bash:root wheel.
                                    strGetUsers = "paste -d: /etc/passwd <(groups $(cut -d: -f1 /etc/passwd) | sed 's/.*: //') | cut -d: -f1,2,5,7,8";
                                }
                            }
                            else
                            {
                                // Without groups the output has at most four fields, and the
                                // four-field lines take the branch without a group list below.
                                strGetUsers = "paste -d: /etc/passwd | cut -d: -f1,2,5,7,8";
                            }

                            
                            // The listing runs without sudo and relies on /etc/passwd being
                            // readable by the logged-in user.
                            virtTerm.SendCommand(strGetUsers);

                            // The 10000 wait lets a long passwd file arrive in pieces. Reading
                            // stops at the first wait that brings no data.
                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 10000);

                            // A reply of ten characters or fewer counts as no listing. The raw
                            // reply is then logged, and the method returns false.
                            if (str1.Length > 10)
                            {
                                string[] sep = { "\n" };
                                // Splits only on '\n', so each line keeps a trailing '\r'. The
                                // terminal's echo of the command, the first line, is left out; the
                                // closing prompt goes through the same loop.
                                string[] lines = str1.Substring(str1.IndexOf('\n') + 1).Split(sep, StringSplitOptions.None);

                                // Each line gets its per-user commands before its field count is
                                // checked, so the trailing prompt and any blank line also make the
                                // host run those commands before they reach the skip branch.
                                foreach (string s in lines)
                                {
                                    // Fields are [0] name, [1] password field, [2] comment, [3]
                                    // shell and [4] groups when present. The trailing '\r' stays
                                    // on the last field.
                                    string[] result = s.Split(':');
                                    // The user name is quoted once here and reused in every
                                    // command for this line, so a name with spaces or quotes stays
                                    // one argument.
                                    string strUserArg = QuoteShellArgument(result[0].Trim());
                                    if (st12.ToLower().IndexOf("aix ") >= 0)
                                    {
                                        // pwdadm -q prints a line in the form lastupdate =
                                        // seconds, and the text after '=' on the second reply line
                                        // is passed on below.
                                        virtTerm.SendCommand("pwdadm -q " + strUserArg);
                                        str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);
                                        // Index 1 is the line after the echoed command. A reply
                                        // with fewer than two lines throws here, and in this
                                        // method that ends the whole run through the outer catch.
                                        string[] pasLast1 = str1.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
                                            

                                        // Perl's localtime in scalar context turns a count of
                                        // epoch seconds into a readable local date string. The
                                        // count is quoted so that the shell passes it as a single
                                        // argument.
                                        strGetUsers = "perl -e 'print scalar localtime $ARGV[0];' " + QuoteShellArgument(pasLast1[1].Substring(pasLast1[1].IndexOf('=') + 1).Trim());
                                       
                                        
                                        virtTerm.SendCommand(strGetUsers);

                                        // str1 keeps this perl reply until the record is built,
                                        // and LastPasswordChange is cut from it below.
                                        str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);

                                        // last -X is read through awk fields 4 to 8, and head -1
                                        // keeps only the first record.
                                        strGetUsers = @"last " + strUserArg + @" -X | awk '{print $4,$5,$6,$7,$8}' | head -1";
                                        virtTerm.SendCommand(strGetUsers);
                                        string strLast = (GetComponentProTerminalResponse(virtTerm, str1, "", 500));
                                        // Ten characters is the threshold again. Shorter replies
                                        // give an empty LastLogon.
                                        if (strLast.Length > 10)
                                        {
                                            // Keeps the text before the first Environment.NewLine.
                                            // A reply with no such break gives IndexOf -1, and
                                            // Substring then throws.
                                            strLast = strLast.Substring(0, strLast.IndexOf(System.Environment.NewLine));
                                        }
                                        else
                                        {
                                            strLast = "";
                                        }

                                        // lsuser prints the user name followed by
                                        // account_locked=true or account_locked=false, and only
                                        // the exact text account_locked=false counts as active.
                                        strGetUsers = @"lsuser -a account_locked " + strUserArg;
                                        virtTerm.SendCommand(strGetUsers);
                                        string strIsActive = (GetComponentProTerminalResponse(virtTerm, str1, "", 500));
                                        // Without a group list, an AIX line has at most four
                                        // fields. This branch and the three-field branch set the
                                        // same values, so any line with three or more fields gives
                                        // a record.
                                        if (result.Length >= 4)
                                        {
                                            OnParentRefresh(new PIMUDEventArgs());
                                            PIMUDEventArgs poArg = new PIMUDEventArgs();

                                            poArg.IPAddress = ConProperties.HostIP_Original;
                                            poArg.HostName = ConProperties.HostName;

                                            poArg.UserName = result[0].Trim();
                                            // Commas in the comment field become spaces, and Trim
                                            // removes the ends. For example, "Ops,Room 1,,"
                                            // becomes "Ops Room 1".
                                            poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                            poArg.DomainName = ConProperties.DomainName;
                                            poArg.DBInstanceName = ConProperties.InstanceName;
                                            poArg.Port = ConProperties.ConnectionPort;
                                            poArg.ProtocolType = pProtocolType;
                                            poArg.CreatedOn = "Unknown";
                                            poArg.LastUpdatedOn = "Unknown";
                                            poArg.PrivilegeLevel = "Unknown";
                                            // Any reply without that exact text, including an
                                            // empty one or one with an error, gives "No".
                                            if (strIsActive.Contains("account_locked=false"))
                                            {
                                                poArg.IsActive = "Yes";
                                            }
                                            else
                                            {
                                                poArg.IsActive = "No";
                                            }
                                            poArg.IsHasAccess = "Unknown";
                                            poArg.ARCOSStatus = "Unknown";
                                            // Local time is formatted with the current culture, so
                                            // the text form depends on the machine running this
                                            // code.
                                            poArg.LastDiscovered = DateTime.Now.ToString();
                                            // Drops the last two characters of the perl reply. A
                                            // reply shorter than two characters throws.
                                            poArg.LastPasswordChange = str1.Substring(0, str1.Length - 2);
                                            poArg.LastLogon = strLast.Trim();
                                            poArg.IsUserFound = true;
                                            poArg.GroupIDName = "";
                                            // The record goes out through the same event as the
                                            // log lines. IsUserFound set to true is what sets it
                                            // apart from a message.
                                            OnProcessLog(poArg);

                                        }
                                        else if (result.Length >= 3)
                                        {
                                            OnParentRefresh(new PIMUDEventArgs());
                                            PIMUDEventArgs poArg = new PIMUDEventArgs();
                                            poArg.IPAddress = ConProperties.HostIP_Original;
                                            poArg.HostName = ConProperties.HostName;

                                            poArg.UserName = result[0].Trim();
                                            poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                            poArg.DomainName = ConProperties.DomainName;
                                            poArg.DBInstanceName = ConProperties.InstanceName;
                                            poArg.Port = ConProperties.ConnectionPort;
                                            poArg.ProtocolType = pProtocolType;
                                            poArg.CreatedOn = "Unknown";
                                            poArg.LastUpdatedOn = "Unknown";
                                            poArg.PrivilegeLevel = "Unknown";
                                            if (strIsActive.Contains("account_locked=false"))
                                            {
                                                poArg.IsActive = "Yes";
                                            }
                                            else
                                            {
                                                poArg.IsActive = "No";
                                            }
                                            poArg.IsHasAccess = "Unknown";
                                            poArg.ARCOSStatus = "Unknown";
                                            poArg.LastDiscovered = DateTime.Now.ToString();
                                            poArg.LastPasswordChange = str1.Substring(0, str1.Length - 2);
                                            poArg.LastLogon = strLast.Trim();
                                            poArg.IsUserFound = true;
                                            poArg.GroupIDName = "";
                                            OnProcessLog(poArg);

                                        }
                                        else
                                        {
                                            // Lines with fewer than three fields, such as the
                                            // closing prompt, are only logged. Their commands have
                                            // already run.
                                            OnProcessLog(new PIMUDEventArgs("Response Skipped : " + s));
                                        }
                                    }
                                    else
                                    {
                                        // Solaris and HP-UX get passwd -s, and every other system
                                        // gets passwd -S. The lowered uname text decides which.
                                        if (st12.ToLower().IndexOf("solaris") >= 0 || st12.ToLower().IndexOf("hp-ux ") >= 0)
                                        {
                                            virtTerm.SendCommand("passwd -s " + strUserArg);
                                        }
                                        else
                                        {
                                            virtTerm.SendCommand("passwd -S " + strUserArg);
                                        }

                                        string[] pasFlag = new string[] { " " };

                                        // This reply is used three times below: for the "Only
                                        // root" test, the date token and the locked or set status.
                                        string strPassane = (GetComponentProTerminalResponse(virtTerm, str1, "", 500));

                                        if (st12.ToLower().IndexOf("solaris") >= 0 || st12.ToLower().IndexOf("hp-ux ") >= 0)
                                        {
                                            // The last flag differs by system as well. awk keeps
                                            // fields 3 to 8, and head -1 keeps the newest record.
                                            strGetUsers = @"last " + strUserArg + @" -a" + @" | awk '{print $3,$4,$5,$6,$7,$8}' | head -1";
                                        }
                                        else
                                        {
                                            strGetUsers = @"last " + strUserArg + @" -R" + @" | awk '{print $3,$4,$5,$6,$7,$8}' | head -1";
                                        }
                                        virtTerm.SendCommand(strGetUsers);
                                        // str1 now holds the last reply, which is no longer the
                                        // listing. The foreach keeps its own lines array, so the
                                        // loop is unaffected.
                                        str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);

                                        // Cuts off the echoed command and splits the rest on
                                        // Environment.NewLine, so pasLast[0] is the first line of
                                        // last output.
                                        string[] pasLast = str1.Substring(str1.IndexOf('\n') + 1).Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
                                        // The terminal's echo of the command, the first line, is
                                        // left out. If the next line looks like a shell prompt
                                        // (#, $, > or ~), last printed nothing useful, so the
                                        // logon is reported as empty.
                                        if (pasLast[0].Contains("#") || pasLast[0].Contains("$") || pasLast[0].Contains(">") || pasLast[0].Contains("~"))
                                        {
                                            pasLast[0] = "";
                                        }

                                        // The 15-slot array makes sure index 2 exists in the
                                        // root-required case, where only that slot is filled.
                                        string[] pasLastString = new string[15];
                                        // Without root rights passwd -S refuses, and the record
                                        // then shows that text instead of a date.
                                        if (strPassane.Contains("Only root can do that."))
                                        {
                                            pasLastString[2] = "Root User Required";
                                        }
                                        else
                                        {
                                            // passwd -S prints space-separated fields after the
                                            // echoed command, and the third field [2] is used as
                                            // the last-change date.
                                            pasLastString = strPassane.Substring(strPassane.IndexOf('\n') + 1).Split(pasFlag, StringSplitOptions.RemoveEmptyEntries);
                                        }

                                        // id -a is sent without sudo. Its reply is split on '=' to
                                        // pull out the group list.
                                        string[] sa = null;
                                        strGetUsers = "id " + strUserArg + " -a";
                                        virtTerm.SendCommand(strGetUsers);
                                        // The 500 wait here is longer than the 300 used by the
                                        // sudo variant's other per-user commands.
                                        str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);

                                        #region changed for SUDO login
                                        // A reply such as uid=0(root) gid=0(root)
                                        // groups=0(root),1(bin) splits into exactly four parts.
                                        // sa[3] then begins with "0(root),1(bin)".
                                        sa = str1.Split('=');
                                        string GID = "";
                                        // Any other count of '=' leaves GID empty. That covers a
                                        // missing user, extra '=' in the prompt, or a reply with
                                        // no groups part.
                                        if (sa.Length == 4)
                                        {
                                            // The group list ends at the first '\r', which drops
                                            // the line break and the prompt that follows it.
                                            GID = sa[3].ToString().Split('\r')[0].ToString();
                                        }
                                        #endregion


                                        // Five or more fields means the group list was appended,
                                        // and it feeds PrivilegeLevel. Three or four fields fall
                                        // to the branch below, which sets "Unknown".
                                        if (result.Length >= 5)
                                        {
                                            OnParentRefresh(new PIMUDEventArgs());
                                            PIMUDEventArgs poArg = new PIMUDEventArgs();
                                            poArg.IPAddress = ConProperties.HostIP_Original;
                                            poArg.HostName = ConProperties.HostName;

                                            poArg.UserName = result[0].Trim();
                                            poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                            poArg.DomainName = ConProperties.DomainName;
                                            poArg.DBInstanceName = ConProperties.InstanceName;
                                            poArg.Port = ConProperties.ConnectionPort;
                                            poArg.ProtocolType = pProtocolType;
                                            poArg.CreatedOn = "Unknown";
                                            poArg.LastUpdatedOn = "Unknown";
                                            // Spaces in the group list become commas, and Trim
                                            // removes the trailing '\r'. For example, "root
                                            // wheel\r" becomes "root,wheel".
                                            poArg.PrivilegeLevel = result[4].Replace(" ", ",").Trim();
                                            // When the reply contains neither phrase, IsActive
                                            // keeps whatever value PIMUDEventArgs gives it by
                                            // default.
                                            if (strPassane.Contains("Password locked"))
                                            {
                                                poArg.IsActive = "No";
                                            }
                                            else if (strPassane.Contains("Password set"))
                                            {
                                                poArg.IsActive = "Yes";
                                            }
                                            poArg.IsHasAccess = "Unknown";
                                            poArg.ARCOSStatus = "Unknown";
                                            poArg.LastDiscovered = DateTime.Now.ToString();
                                            // Token [2] of the passwd reply is used as the
                                            // last-change date. A reply with fewer than three
                                            // tokens throws here and ends the whole run.
                                            poArg.LastPasswordChange = pasLastString[2].ToString();
                                            // This is empty when the prompt check above cleared
                                            // the line.
                                            poArg.LastLogon = pasLast[0].Trim();
                                            poArg.IsUserFound = true;
                                            poArg.GroupIDName = GID;
                                            OnProcessLog(poArg);

                                        }
                                        else if (result.Length >= 3)
                                        {
                                            OnParentRefresh(new PIMUDEventArgs());
                                            PIMUDEventArgs poArg = new PIMUDEventArgs();
                                            poArg.IPAddress = ConProperties.HostIP_Original;
                                            poArg.HostName = ConProperties.HostName;
                                            poArg.UserName = result[0].Trim();
                                            poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                            poArg.DomainName = ConProperties.DomainName;
                                            poArg.DBInstanceName = ConProperties.InstanceName;
                                            poArg.Port = ConProperties.ConnectionPort;
                                            poArg.ProtocolType = pProtocolType;
                                            poArg.CreatedOn = "Unknown";
                                            poArg.LastUpdatedOn = "Unknown";
                                            poArg.PrivilegeLevel = "Unknown";
                                            if (strPassane.Contains("Password locked"))
                                            {
                                                poArg.IsActive = "No";
                                            }
                                            else if (strPassane.Contains("Password set"))
                                            {
                                                poArg.IsActive = "Yes";
                                            }
                                            poArg.IsHasAccess = "Unknown";
                                            poArg.ARCOSStatus = "Unknown";
                                            poArg.LastDiscovered = DateTime.Now.ToString();
                                            // Same date token as in the five-field branch, with
                                            // the same failure if the reply is short.
                                            poArg.LastPasswordChange = pasLastString[2].ToString();
                                            poArg.LastLogon = pasLast[0].Trim();
                                            poArg.IsUserFound = true;
                                            // GID is filled the same way in both branches, even
                                            // though this branch has no group field of its own.
                                            poArg.GroupIDName = GID;   
                                            OnProcessLog(poArg);

                                        }
                                        else
                                        {
                                            OnProcessLog(new PIMUDEventArgs("Response Skipped : " + s));
                                        }
                                    }
                                }
                                // This is set even if some lines were skipped, so true means the
                                // loop finished, not that every account was reported.
                                ret = true;
                            }
                            else
                            {
                                // Logs the whole short reply before the abort messages, so the
                                // operator can see what the host printed.
                                OnProcessLog(new PIMUDEventArgs("Response :  " + str1));
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the listing or from a user line lands here. The
                            // run then ends with false, and the SSH session is closed below.
                            OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                            OnProcessLog(new PIMUDEventArgs("Validating Failed."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                            ret = false;
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Server."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                    }
                    // Reached after both the success and the handled-failure paths inside this
                    // block. The early returns above leave before it.
                    objSSHCon.Disconnect();
                }

            }
            catch (Exception ex)
            {
                // Catches exceptions thrown outside the inner handlers, for example from creating
                // the client. The message is logged and false is returned.
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Follows the same steps as StartUserDiscovery, but prefixes the system commands with sudo
        /// and answers password prompts. A try around each line means one bad user line is logged
        /// as skipped and the loop goes on.
        /// </summary>
        public bool StartUserDiscoveryUsingSudo(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            bool ret = false;

            #region overwrite existing password
            // The password is replaced before connecting, so the database value is used both for
            // SSH login and for every sudo prompt.
            ConProperties = UpdateConnectionPassword(ConProperties);

            // Copied once so that the sudo prompts keep using the value loaded above.
            string strSudoPassword = ConProperties.UserPassword;
            #endregion

            OnProcessLog(new PIMUDEventArgs("Initializing Process.", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.", false));
            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original + ".", false));
                SshClient objSSHCon = new SshClient();

                objSSHCon.Timeout = 60000;
                string strLastLine = string.Empty;
                {
                    try
                    {

                        objSSHCon.Connect(ConProperties.HostIP, CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                    }
                    catch (Exception e)
                    {
                        OnProcessLog(new PIMUDEventArgs("Error : " + e.Message.ToString(), false));
                        OnProcessLog(new PIMUDEventArgs("Connection Issue. Target server not reachable.", false));
                        OnProcessLog(new PIMUDEventArgs("Please check connectivity to target server.", false));
                        ret = false;
                        return ret;
                    }
                    if (objSSHCon.IsConnected)
                    {

                        OnProcessLog(new PIMUDEventArgs("Connected To Server.", false));
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Validating User.", false));
                        try
                        {
                            string str1 = "";
                            string strPassword = "";
                            string strUnamecmd = "";
                            try
                            {


                                objSSHCon.Authenticate(ConProperties.UserName, ConProperties.UserPassword);
                            }
                            catch (Exception ex)
                            {
                                OnProcessLog(new PIMUDEventArgs("Error : " + ex.Message.ToString(), false));
                                OnProcessLog(new PIMUDEventArgs("Authentication Failed : User Name or Password is incorrect.", false));
                                ret = false;
                                return ret;
                            }
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("User Validated.", false));
                            OnParentRefresh(new PIMUDEventArgs());
                            OnProcessLog(new PIMUDEventArgs("Gathering User List.", false));
                            OnParentRefresh(new PIMUDEventArgs());

                            #region create virtualterminal
                            VirtualTerminal virtTerm = new VirtualTerminal(objSSHCon, 80, 250);
                            #endregion

                            virtTerm.SetScreenSize(120, 30);


                            // $SHELL is expanded by the login shell before sudo runs, so the reply
                            // shows the user's shell. The sudo prefix may still trigger a password
                            // prompt.
                            virtTerm.SendCommand("sudo echo $SHELL");
                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);
                            // Any "password" in the reply is taken as a sudo prompt. The password
                            // is sent, and the reply to it replaces str1.
                            if (str1.ToLower().IndexOf("password") >= 0)
                            {
                                virtTerm.SendCommand(strSudoPassword);
                                str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);
                            }

                            virtTerm.SendCommand("sudo uname -a");
                            // A prompt here is answered the same way, and strUnamecmd then holds
                            // the reply that follows the password.
                            strUnamecmd = GetComponentProTerminalResponse(virtTerm, str1, "", 500);
                            if (strUnamecmd.ToLower().IndexOf("password") >= 0)
                            {
                                virtTerm.SendCommand(strSudoPassword);
                                strUnamecmd = GetComponentProTerminalResponse(virtTerm, str1, "", 500);
                            }

                            // After a prompt, str1 holds the reply to the password, and that reply
                            // is still expected to contain the shell path.
                            if (str1.ToLower().IndexOf("/bash") >= 0)
                            {
                                if (strUnamecmd.ToLower().IndexOf("aix ") >= 0)
                                {
                                    strPassword = "paste -d: /etc/passwd | cut -d: -f1,2,5,7,8";
                                }
                                else
                                {
                                    strPassword = "paste -d: /etc/passwd <(groups $(cut -d: -f1 /etc/passwd) | sed 's/.*: //') | cut -d: -f1,2,5,7,8";
                                }
                            }
                            else
                            {
                                strPassword = "paste -d: /etc/passwd | cut -d: -f1,2,5,7,8";
                            }
                            // The listing itself is sent without sudo, and its reply gets the same
                            // length check and line split as in StartUserDiscovery.
                            virtTerm.SendCommand(strPassword);

                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 10000);

                            if (str1.Length > 10)
                            {
                                string[] sep = { "\n" };
                                string[] lines = str1.Substring(str1.IndexOf('\n') + 1).Split(sep, StringSplitOptions.None);



                                #region all user command fire
                                foreach (string s in lines)
                                {
                                    // Any exception for one line, such as a short reply or a
                                    // missing index, is caught at the end of the loop body. That
                                    // line is logged as skipped, and the next line is handled.
                                    try
                                    {
                                        string[] result = s.Split(':');
                                        string strUserArg = QuoteShellArgument(result[0].Trim());

                                        if (strUnamecmd.ToLower().IndexOf("aix ") >= 0)
                                        {
                                            // The AIX commands use a 300 wait, and each one
                                            // answers a prompt that contains "password".
                                            virtTerm.SendCommand("sudo pwdadm -q " + strUserArg);
                                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            if (str1.ToLower().IndexOf("password") >= 0)
                                            {
                                                virtTerm.SendCommand(strSudoPassword);
                                                str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            }
                                            #region password change
                                            // Index 1 is the lastupdate line. If the reply is
                                            // shorter, only this user is skipped.
                                            string[] pasLast1 = str1.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);


                                            // Same epoch-to-date conversion as in the plain
                                            // method, run through sudo.
                                            strPassword = "sudo perl -e 'print scalar localtime $ARGV[0];' " + QuoteShellArgument(pasLast1[1].Substring(pasLast1[1].IndexOf('=') + 1).Trim());
                                            virtTerm.SendCommand(strPassword);



                                            // str1 keeps the perl reply, or the reply after the
                                            // password, and LastPasswordChange is cut from it.
                                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            if (str1.ToLower().IndexOf("password") >= 0)
                                            {
                                                virtTerm.SendCommand(strSudoPassword);
                                                str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 300);

                                            }
                                            #region last login
                                            // Same last -X pipeline with sudo in front.
                                            strPassword = @"sudo last " + strUserArg + @" -X | awk '{print $4,$5,$6,$7,$8}' | head -1";
                                            virtTerm.SendCommand(strPassword);
                                            string strLast = (GetComponentProTerminalResponse(virtTerm, str1, "", 300));
                                            // The prompt check looks for the word password
                                            // anywhere in the reply.
                                            if (strLast.ToLower().IndexOf("password") >= 0)
                                            {
                                                virtTerm.SendCommand(strSudoPassword);
                                                strLast = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            }
                                            // Same ten-character threshold and first-line cut as
                                            // in the plain method.
                                            if (strLast.Length > 10)
                                            {
                                                strLast = strLast.Substring(0, strLast.IndexOf(System.Environment.NewLine));
                                            }
                                            else
                                            {
                                                strLast = "";
                                            }
                                            #endregion
                                            #region active
                                            // Lock state query, run through sudo with the same
                                            // prompt handling.
                                            strPassword = @"sudo lsuser -a account_locked " + strUserArg;
                                            virtTerm.SendCommand(strPassword);
                                            string strIsActive = (GetComponentProTerminalResponse(virtTerm, str1, "", 300));
                                            if (strIsActive.ToLower().IndexOf("password") >= 0)
                                            {
                                                virtTerm.SendCommand(strSudoPassword);
                                                strIsActive = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            }
                                            #endregion
                                            #endregion


                                            // The two branches set the same fields. Lines with
                                            // fewer than three fields are logged as skipped.
                                            if (result.Length >= 4)
                                            {
                                                OnParentRefresh(new PIMUDEventArgs());
                                                PIMUDEventArgs poArg = new PIMUDEventArgs();

                                                poArg.IPAddress = ConProperties.HostIP_Original;
                                                poArg.HostName = ConProperties.HostName;
                                                poArg.UserName = result[0].Trim();
                                                poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                                poArg.DomainName = ConProperties.DomainName;
                                                poArg.DBInstanceName = ConProperties.InstanceName;
                                                poArg.Port = ConProperties.ConnectionPort;
                                                poArg.ProtocolType = pProtocolType;
                                                poArg.CreatedOn = "Unknown";
                                                poArg.LastUpdatedOn = "Unknown";
                                                poArg.PrivilegeLevel = "Unknown";
                                                if (strIsActive.Contains("account_locked=false"))
                                                {
                                                    poArg.IsActive = "Yes";
                                                }
                                                else
                                                {
                                                    poArg.IsActive = "No";
                                                }
                                                poArg.IsHasAccess = "Unknown";
                                                poArg.ARCOSStatus = "Unknown";
                                                poArg.LastDiscovered = DateTime.Now.ToString();
                                                // Drops the last two characters of the perl reply,
                                                // or of the reply that followed the password.
                                                poArg.LastPasswordChange = str1.Substring(0, str1.Length - 2);
                                                poArg.LastLogon = strLast.Trim();
                                                poArg.IsUserFound = true;
                                                poArg.GroupIDName = "";
                                                OnProcessLog(poArg);

                                            }
                                            else if (result.Length >= 3)
                                            {
                                                OnParentRefresh(new PIMUDEventArgs());
                                                PIMUDEventArgs poArg = new PIMUDEventArgs();
                                                poArg.IPAddress = ConProperties.HostIP_Original;
                                                poArg.HostName = ConProperties.HostName;
                                                poArg.UserName = result[0].Trim();
                                                poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                                poArg.DomainName = ConProperties.DomainName;
                                                poArg.DBInstanceName = ConProperties.InstanceName;
                                                poArg.Port = ConProperties.ConnectionPort;
                                                poArg.ProtocolType = pProtocolType;
                                                poArg.CreatedOn = "Unknown";
                                                poArg.LastUpdatedOn = "Unknown";
                                                poArg.PrivilegeLevel = "Unknown";
                                                if (strIsActive.Contains("account_locked=false"))
                                                {
                                                    poArg.IsActive = "Yes";
                                                }
                                                else
                                                {
                                                    poArg.IsActive = "No";
                                                }
                                                poArg.IsHasAccess = "Unknown";
                                                poArg.ARCOSStatus = "Unknown";
                                                poArg.LastDiscovered = DateTime.Now.ToString();
                                                poArg.LastPasswordChange = str1.Substring(0, str1.Length - 2);
                                                poArg.LastLogon = strLast.Trim();
                                                poArg.IsUserFound = true;
                                                poArg.GroupIDName = "";
                                                OnProcessLog(poArg);

                                            }
                                            else
                                            {
                                                OnProcessLog(new PIMUDEventArgs("Response Skipped : " + s));
                                            }
                                        }
                                        else
                                        {
                                            // Only Solaris gets lowercase -s in this method. HP-UX
                                            // takes passwd -S, unlike in StartUserDiscovery.
                                            if (strUnamecmd.ToLower().IndexOf("solaris") >= 0)
                                            {
                                                virtTerm.SendCommand("sudo passwd -s " + strUserArg);
                                            }
                                            else
                                            {
                                                virtTerm.SendCommand("sudo passwd -S " + strUserArg);
                                            }
                                            string strPassane = (GetComponentProTerminalResponse(virtTerm, str1, "", 300));
                                            // The passwd -S status text contains "(Password set"
                                            // or "(Password locked", which lowercases to
                                            // "(password ". A reply with that marker is not
                                            // treated as a prompt, so the password is not sent
                                            // into a status reply.
                                            if ((strPassane.ToLower().IndexOf("password") >= 0 && strPassane.ToLower().IndexOf("(password ") < 0))
                                            {
                                                virtTerm.SendCommand(strSudoPassword);
                                                strPassane = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            }

                                            #region password change
                                            // The last flag is chosen by the Solaris test alone,
                                            // as passwd was above.
                                            if (strUnamecmd.ToLower().IndexOf("solaris") >= 0)
                                            {
                                                strPassword = @"sudo last " + strUserArg + @" -a" + @" | awk '{print $3,$4,$5,$6,$7,$8}' | head -1";
                                            }
                                            else
                                            {
                                                strPassword = @"sudo last " + strUserArg + @" -R" + @" | awk '{print $3,$4,$5,$6,$7,$8}' | head -1";
                                            }

                                            virtTerm.SendCommand(strPassword);
                                            // str1 now holds the last reply, or the reply after
                                            // the password when a prompt was answered.
                                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            if (str1.ToLower().IndexOf("password") >= 0)
                                            {
                                                virtTerm.SendCommand(strSudoPassword);
                                                str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 300);
                                            }
                                            // Drops the echoed command. pasLast[0] is then cleared
                                            // below if it looks like a prompt.
                                            string[] pasLast = str1.Substring(str1.IndexOf('\n') + 1).Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
                                            if (pasLast[0].Contains("#") || pasLast[0].Contains("$") || pasLast[0].Contains(">") || pasLast[0].Contains("~"))
                                            {
                                                pasLast[0] = "";
                                            }

                                            string[] pasFlag = new string[] { " " };
                                            // The placeholder array again keeps index 2 valid when
                                            // only the root message is stored.
                                            string[] pasLastString = new string[15];
                                            if (strPassane.Contains("Only root can do that.")) //Root User Required
                                            {
                                                pasLastString[2] = "Root User Required";
                                            }
                                            else
                                            {
                                                // Splits the text after the echoed command on single
                                                // spaces and drops empty tokens. Token [2] is the
                                                // date used below.
                                                pasLastString = strPassane.Substring(strPassane.IndexOf('\n') + 1).Split(pasFlag, StringSplitOptions.RemoveEmptyEntries);
                                            }
                                            #endregion







                                            string[] sa = null;
                                            // id runs without sudo and uses a 500 wait. The '='
                                            // split below works as in StartUserDiscovery.
                                            strPassword = "id " + strUserArg + " -a";
                                            virtTerm.SendCommand(strPassword);
                                            str1 = GetComponentProTerminalResponse(virtTerm, str1, "", 500);


                                            #region changed for SUDO login
                                            sa = str1.Split('=');
                                            string GID = "";
                                            if (sa.Length == 4)
                                            {
                                                GID = sa[3].ToString().Split('\r')[0].ToString();
                                            }

                                            #endregion

                                            // Five or more fields means the group list is present,
                                            // and it becomes PrivilegeLevel with spaces turned
                                            // into commas.
                                            if (result.Length >= 5)
                                            {
                                                OnParentRefresh(new PIMUDEventArgs());
                                                PIMUDEventArgs poArg = new PIMUDEventArgs();
                                                poArg.IPAddress = ConProperties.HostIP_Original;
                                                poArg.HostName = ConProperties.HostName;

                                                poArg.UserName = result[0].Trim();
                                                poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                                poArg.DomainName = ConProperties.DomainName;
                                                poArg.DBInstanceName = ConProperties.InstanceName;
                                                poArg.Port = ConProperties.ConnectionPort;
                                                poArg.ProtocolType = pProtocolType;
                                                poArg.CreatedOn = "Unknown";
                                                poArg.LastUpdatedOn = "Unknown";
                                                poArg.PrivilegeLevel = result[4].Replace(" ", ",").Trim();
                                                if (strPassane.Contains("Password locked"))
                                                {
                                                    poArg.IsActive = "No";
                                                }
                                                else if (strPassane.Contains("Password set"))
                                                {
                                                    poArg.IsActive = "Yes";
                                                }
                                                poArg.IsHasAccess = "Unknown";
                                                poArg.ARCOSStatus = "Unknown";
                                                poArg.LastDiscovered = DateTime.Now.ToString();
                                                // A missing token [2] throws, and the per-line catch
                                                // then marks only this user as skipped.
                                                poArg.LastPasswordChange = pasLastString[2].ToString();
                                                poArg.LastLogon = pasLast[0].Trim();
                                                poArg.IsUserFound = true;
                                                poArg.GroupIDName = GID;
                                                OnProcessLog(poArg);

                                            }
                                            else if (result.Length >= 3)
                                            {
                                                OnParentRefresh(new PIMUDEventArgs());
                                                PIMUDEventArgs poArg = new PIMUDEventArgs();
                                                poArg.IPAddress = ConProperties.HostIP_Original;
                                                poArg.HostName = ConProperties.HostName;
                                                poArg.UserName = result[0].Trim();
                                                poArg.UserDisplayName = result[2].Replace(",", " ").Trim();
                                                poArg.DomainName = ConProperties.DomainName;
                                                poArg.DBInstanceName = ConProperties.InstanceName;
                                                poArg.Port = ConProperties.ConnectionPort;
                                                poArg.ProtocolType = pProtocolType;
                                                poArg.CreatedOn = "Unknown";
                                                poArg.LastUpdatedOn = "Unknown";
                                                poArg.PrivilegeLevel = "Unknown";
                                                if (strPassane.Contains("Password locked"))
                                                {
                                                    poArg.IsActive = "No";
                                                }
                                                else if (strPassane.Contains("Password set"))
                                                {
                                                    poArg.IsActive = "Yes";
                                                }
                                                poArg.IsHasAccess = "Unknown";
                                                poArg.ARCOSStatus = "Unknown";
                                                poArg.LastDiscovered = DateTime.Now.ToString();
                                                poArg.LastPasswordChange = pasLastString[2].ToString();
                                                poArg.LastLogon = pasLast[0].Trim();
                                                poArg.IsUserFound = true;
                                                poArg.GroupIDName = GID;
                                                OnProcessLog(poArg);

                                            }
                                            else
                                            {
                                                OnProcessLog(new PIMUDEventArgs("Response Skipped : " + s));
                                            }
                                        }
                                    }
                                    catch { OnProcessLog(new PIMUDEventArgs("Response Skipped : " + s)); };
                                }
                                #endregion
                                // True once the loop is done, even if every line was skipped.
                                ret = true;
                            }
                            else
                            {
                                OnProcessLog(new PIMUDEventArgs("Response :  " + str1));
                                OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users."));
                                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only failures outside the per-line catch reach here, such as a
                            // failed listing command.
                            OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                            OnProcessLog(new PIMUDEventArgs("Validating Failed."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                            ret = false;
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Server."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                    }
                    // Closes the session on both the success and the handled-failure paths in this
                    // block.
                    objSSHCon.Disconnect();
                }

            }
            catch (Exception ex)
            {
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM."));
                ret = false;
            }
            return ret;
        }
        #endregion

        #region Password_Reconciliation
        /// <summary>
        /// Checks whether ConProperties' credentials can log in and returns a status string. With
        /// ConPropertiesUseService, it logs in as that account and runs su to the target user over
        /// a terminal. Without it, it authenticates over SSH directly. Returned values are
        /// PIMPRStatus strings, the unreachable message, or an exception message.
        /// </summary>
        public string StartPasswordReconciliation(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType, EllaVex.ServerConnectionProperties ConPropertiesUseService = null)
        {


            // The status values are strings held by PIMPRStatus, and results are compared against
            // them with string equality.
            PIMPRStatus Status = new PIMPRStatus();
            // Returned unchanged when the client reports not connected after Connect.
            string strStatus = Status.ConnectionFailed;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original + ".............", false));
                SshClient objSSHCon = new SshClient();

                objSSHCon.Timeout = 20000;

                // IPAddress.Parse needs HostIP to be a literal address. A host name throws
                // FormatException, and the outer catch returns that message.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ConProperties.HostIP), CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                // A TCP reachability check with 2000 comes before the SSH connect. If it fails, a
                // literal message is returned instead of a PIMPRStatus value, and no client has
                // been connected.
                if (CheckTargetConnection.Connect(ep, 2000))
                {
                    objSSHCon.Connect(ConProperties.HostIP, CommonFunctions.GetInt32Value(ConProperties.ConnectionPort));
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Issue. Target server not reachable...", false));
                    OnProcessLog(new PIMUDEventArgs("Please check connectivity to target server.....", false));
                    strStatus = "Connection Issue. Target server not reachable...";
                    return strStatus;
                }

                if (objSSHCon.IsConnected == true)
                {

                    OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                    OnParentRefresh(new PIMUDEventArgs());
                    try
                    {
                        string strResponse_PassRec = "";
                        try
                        {
                            // A service account means the target user is checked through su inside
                            // a terminal instead of by SSH authentication.
                            if (ConPropertiesUseService != null)
                            {
                                #region login target machine with SSO-User
                                OnProcessLog(new PIMUDEventArgs("Validating Lock To Console User.......", false));
                                // If the service account cannot authenticate, the exception goes
                                // to the handler below. That handler keeps only "reading timed
                                // out" messages as success.
                                objSSHCon.Authenticate(ConPropertiesUseService.UserName, ConPropertiesUseService.UserPassword);
                                OnParentRefresh(new PIMUDEventArgs());
                                OnProcessLog(new PIMUDEventArgs("Lock To Console User Validated.......", false));
                                // This terminal is built with the default constructor and no
                                // screen size call, unlike the discovery terminals.
                                VirtualTerminal virtTermSSOUser = new VirtualTerminal(objSSHCon);
                                // No command has been sent yet, so this reads the login banner and
                                // first prompt.
                                strResponse_PassRec = GetComponentProTerminalResponse(virtTermSSOUser, strResponse_PassRec, "", 500);
                                // A banner with the words existing, old, current or ldap, or with
                                // login(ldap), marks the service account as needing a password
                                // change. The status is set to failed, but the su attempt below
                                // still runs.
                                if (System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bexisting\b")
                                    || System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bold\b")
                                    || System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bcurrent\b")
                                    || strResponse_PassRec.ToLower().IndexOf("login(ldap)") >= 0
                                    || System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bldap\b"))
                                {
                                    OnProcessLog(new PIMUDEventArgs("Password is expired for " + ConPropertiesUseService.UserName + ". Please change password first for " + ConPropertiesUseService.UserName, false));
                                    strStatus = Status.AuthenticationFailed;
                                }
                                #endregion

                                //To switch user                                
                                OnProcessLog(new PIMUDEventArgs("User login for SU user (" + ConProperties.UserName + ").......", false));
                                // LANG is set only for this su command, so su's messages come in
                                // English and the keyword checks below can match them.
                                virtTermSSOUser.SendCommand(@"LANG=en_US.UTF-8 su " + ConProperties.UserName);
                                strResponse_PassRec = GetComponentProTerminalResponse(virtTermSSOUser, strResponse_PassRec, "", 500);


                                OnProcessLog(new PIMUDEventArgs("Validating User.......", false));
                                // A password prompt is answered with the target password. The
                                // reply read after it is then checked for failure words.
                                if ((strResponse_PassRec.ToLower().IndexOf("password") >= 0))
                                {
                                    virtTermSSOUser.SendCommand(ConProperties.UserPassword);
                                    // su answers a wrong password only after the PAM fail delay (about 2 s).
                                    strResponse_PassRec = GetComponentProTerminalResponse(virtTermSSOUser, strResponse_PassRec, "", 4000);
                                }
                                else if (strResponse_PassRec.IndexOf(ConProperties.UserName) >= 0 || ConProperties.UserName.ToLower().ToString().Trim() == "root")
                                {
                                    // No prompt, but the reply shows the user name, or the target
                                    // is root. The switch is taken as done, and the status is left
                                    // as it was.
                                    OnProcessLog(new PIMUDEventArgs("User Switched Without Password Prompt.......", false));
                                }
                                else
                                {
                                    // Neither a prompt nor the user name was seen, so the check
                                    // fails and no password is sent.
                                    OnProcessLog(new PIMUDEventArgs("User " + ConProperties.UserName + " password prompt not found.......", false));
                                    strStatus = Status.AuthenticationFailed;

                                }

                                // If the reply to su asks for an existing, old or current
                                // password, as an expiry change would, the target password is sent
                                // once more. The reply to that send is not read.
                                if (System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bexisting\b")
                                    || System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bold\b")
                                    || System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bcurrent\b")
                                    || strResponse_PassRec.ToLower().IndexOf("login(ldap)") >= 0
                                    || System.Text.RegularExpressions.Regex.IsMatch(strResponse_PassRec.ToLower(), @"\bldap\b"))
                                {
                                    virtTermSSOUser.SendCommand(ConProperties.UserPassword);
                                }
                                // Any mention of incorrect, wrong, error or failure (Linux su:
                                // "Authentication failure") in the su reply marks the password as wrong.
                                if ((strResponse_PassRec.ToLower().IndexOf("incorrect") >= 0) ||
                                    (strResponse_PassRec.ToLower().IndexOf("wrong") >= 0) ||
                                    (strResponse_PassRec.ToLower().IndexOf("error") >= 0) ||
                                    (strResponse_PassRec.ToLower().IndexOf("failure") >= 0))
                                {
                                    OnProcessLog(new PIMUDEventArgs("User " + ConProperties.UserName + " Password is wrong ...."));
                                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                                    strStatus = Status.AuthenticationFailed;

                                }
                                #region validated

                                // Success needs every earlier check to have left the status unset
                                // to failed. A failed banner check on the service account
                                // therefore also fails the run.
                                if (strStatus != Status.AuthenticationFailed)
                                {
                                    OnParentRefresh(new PIMUDEventArgs());
                                    OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                                    strStatus = Status.AuthenticationSuccessful;
                                }
                                #endregion
                            }
                            else
                            {
                                // Direct check: the status becomes successful only if Authenticate
                                // returns without throwing.
                                OnProcessLog(new PIMUDEventArgs("Validating User.......", false));

                                objSSHCon.Authenticate(ConProperties.UserName, ConProperties.UserPassword);
                                OnParentRefresh(new PIMUDEventArgs());
                                OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                                strStatus = Status.AuthenticationSuccessful;
                            }

                        }
                        catch (Exception excp)
                        {
                            // A message with "reading timed out" past its first character counts
                            // as success, because IndexOf must be above zero. For example, "error
                            // reading timed out" gives 6 and passes, while a message that starts
                            // with those words gives 0 and is thrown again.
                            if (excp.Message.ToLower().IndexOf("reading timed out") > 0)
                                strStatus = Status.AuthenticationSuccessful;
                            else
                                throw excp;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure to authenticate or switch user that reaches here ends as
                        // AuthenticationFailed, whatever the message says.
                        OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                        OnProcessLog(new PIMUDEventArgs("Validating Failed ...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                        strStatus = Status.AuthenticationFailed;

                    }
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                }
                // Runs after both the connected and the not-connected outcomes. The unreachable
                // return above leaves before any SSH connection.
                objSSHCon.Disconnect();
            }
            catch (Exception ex)
            {
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                // The caller gets the raw exception message instead of a PIMPRStatus value.
                // Callers comparing against the status strings see it as none of them.
                strStatus = ex.Message;
            }
            return strStatus;
        }
        #endregion Password_Reconcile_End

        /// <summary>
        /// Keeps calling WaitForData with waittime and adds ReceivedData each time the result is
        /// DataReceived. Any other result ends the loop, and the text built so far is returned. It
        /// returns an empty string if nothing arrives. The strLastLine argument is cleared before
        /// use, and strpass is not read, so callers' values for both have no effect.
        /// </summary>
        private string GetComponentProTerminalResponse(VirtualTerminal _ObjVirtualTeminal, string strLastLine, string strpass, int waittime)
        {
            string strTerminalResponse = "";
            strLastLine = "";
            while (_ObjVirtualTeminal.WaitForData(waittime) == ShellProcessingResult.DataReceived)
            {
                strTerminalResponse = _ObjVirtualTeminal.ReceivedData;
                strLastLine += strTerminalResponse;
            }

            return strLastLine;
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '"'"', so the shell
        /// sees one literal word. For example, a'b becomes 'a'"'"'b', and null becomes ''.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\"'\"'") + "'";
        }


        /// <summary>
        /// Sends one ICMP echo with a 3000 ms timeout. It returns "success" only when the reply
        /// status, lowercased, equals "success", and "failure" for any other status or a null
        /// reply. Any exception is replaced by a new Exception with a fixed message, so the
        /// original error is not passed on.
        /// </summary>
        private static string SendPing(string HostIP)
        {
            System.Net.NetworkInformation.Ping objPingRequest;
            System.Net.NetworkInformation.PingReply objPingReply;
            try
            {
                objPingRequest = new System.Net.NetworkInformation.Ping();
                objPingReply = objPingRequest.Send(HostIP, 3000);
                if ((objPingReply != null))
                {
                    // IPStatus.Success prints as "Success", so the check is done on the lowercased
                    // name.
                    if (objPingReply.Status.ToString().ToLower() != "success")
                        return "failure";
                    else
                        return "success";
                }
                else
                    return "failure";
            }
            catch
            {
                throw new Exception("Connection cannot be established with server..");
            }

        }

        /// <summary>
        /// Looks up the row for ConProperties.ID, decrypts its ss_password with
        /// CommonFunctionsUtils.DecryptText_XWD, and stores the result in UserPassword. It returns
        /// ConProperties in every case. With no row, the password stays as it was. With an error,
        /// such as an ID that Convert.ToInt64 cannot parse or a failed query, ShowDatabaseError is
        /// called and the unchanged ConProperties is returned.
        /// </summary>
        public EllaVex.ServerConnectionProperties UpdateConnectionPassword(EllaVex.ServerConnectionProperties ConProperties)
        {

            try
            {
                #region Fetch target password and set in connection property

                DataTable dtBranch = CommonFunctions.ReturnDataTable(CommandType.Text, "select ss_password from sso_services where ss_service_id=" + Convert.ToInt64(ConProperties.ID));
                if (dtBranch.Rows.Count > 0)
                {
                    // Only the first row is read if the query returns several.
                    ConProperties.UserPassword = CommonFunctionsUtils.DecryptText_XWD(dtBranch.Rows[0]["ss_password"].ToString());
                }
                return ConProperties;
                #endregion

            }
            catch (Exception exDB)
            {
                CommonFunctions.ShowDatabaseError(exDB);
                return ConProperties;
            }
        }

        /// <summary>
        /// Carries both progress messages and per-user records. Listeners tell them apart through
        /// the fields the discovery code sets, such as IsUserFound.
        /// </summary>
        public event EventHandler<PIMUDEventArgs> ProcessLogReceived;

        /// <summary>
        /// With no subscribers, the message is dropped. Every log line and every discovered user
        /// goes through this method.
        /// </summary>
        protected virtual void OnProcessLog(PIMUDEventArgs e)
        {
            if (ProcessLogReceived != null)
                ProcessLogReceived(this, e);
        }

        /// <summary>
        /// Raised with empty arguments between steps as a plain refresh signal.
        /// </summary>
        public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;

        /// <summary>
        /// Does nothing when no listener is attached, so the discovery and reconciliation runs do
        /// not depend on a subscriber.
        /// </summary>
        protected virtual void OnParentRefresh(PIMUDEventArgs e)
        {
            if (ParentRefreshReceived != null)
                ParentRefreshReceived(this, e);
        }
    }
}
