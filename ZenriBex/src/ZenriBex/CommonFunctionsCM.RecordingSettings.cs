/*
 * Reads session-recording, video-log, window-capture and command-control settings through
 * GetARCOSConfig, falling back to fixed values or static members of CommonFunctionsCM when no row
 * comes back or the lookup throws. It also screens terminal commands against the static
 * RestrictedCommands, CriticalwithApprovalCommands and CriticalCommands lists. IsCommandRestricted
 * writes the shared RestrictedCommandsPeriod text, which ShowRestrictedCommandError later puts
 * into its dialog, so the two must be called in that order. Database helpers build SqlParameter
 * arrays and run stored procedures or SQL text over GetSqlConnection, whose connection string
 * depends on the static ARCOSModeConn that CreateUserConnectionLogID sets and clears around its
 * own call. Smaller helpers build VPN forwarding details, copy streams, turn bytes into bitmaps,
 * compress captured frames to JPEG and check whether a process id is running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Timers;

using TalveRel;
using GartaTro;
using EvdaNia;
using LanvaLix;
using CYSALIOImageCompressionV3;
using IxleVel;

using Microsoft.Win32;


namespace ZenriBex
{
    public static partial class CommonFunctionsCM
    {
        //===============VideoLog=====
        public static bool IsSSHVideoLogEnabled()
        {
            // The getters in this file share one pattern: query GetARCOSConfig, read
            // aps_defaultvalue from the first row, and fall back to a fixed value when the table
            // is null or empty or the query throws. Here both fallbacks are true, so the setting
            // counts as on unless configuration turns it off.
            try
            {
                DataTable dtValue;
                // Most getters here differ only in the middle key; the empty first argument and
                // the trailing "1" are passed as they stand.
                dtValue = GetARCOSConfig("", "48", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    // Only the first row counts; any further rows for the same key are ignored.
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The database error is shown through ShowDatabaseError before the default is
                // returned, so a failed lookup does not stop the caller.
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Same lookup pattern with its own key; it reads as enabled when no row comes back or the
        /// query fails.
        /// </summary>
        public static bool IsSSMEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "238", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Unlike the switches above, this one gives false both when the key is absent and when the
        /// query fails.
        /// </summary>
        public static bool IsOracleQAClientAppOnlyVideoLogEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "92", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Gives true on a missing row or a failed query, so the setting stays on without
        /// configuration.
        /// </summary>
        public static bool IsSELLERIXDeskInsightVideoLogEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "51", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Gives false, the off state, unless a configuration row reads as true.
        /// </summary>
        public static bool IsTerminateLockedSession()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "103", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the raw configuration text rather than a number, so a caller that parses it must
        /// cope with non-numeric text; the fallback is the string "10".
        /// </summary>
        public static string GetARCOSRDPDBSQLConnectTimeout()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "93", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return dtValue.Rows[0]["aps_defaultvalue"].ToString();
                }
                else
                {
                    return "10";
                }
            }
            catch
            {
                // Errors are swallowed here without the database error dialog the other getters
                // show.
                return "10";
            }
        }

        /// <summary>
        /// Gives false when no row is found or the query fails.
        /// </summary>
        public static bool IsEnableToolbarInAppAttachmateReflection()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "153", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return false;
            }
        }

        /// <summary>
        /// The fallback depends on the path taken: false when no row comes back, true after an
        /// exception.
        /// </summary>
        public static bool IsCaptureWindowActiveStateEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "95", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Numeric settings go through GetInt32Value; when the key is missing or the query fails,
        /// the static TSMonitorKeepAliveMaxValue is returned instead.
        /// </summary>
        public static int GetTSMonitorKeepAliveMaxValue()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "112", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return TSMonitorKeepAliveMaxValue;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return TSMonitorKeepAliveMaxValue;
            }
        }

        /// <summary>
        /// Reads its own key but shares the TSMonitorKeepAliveMaxValue fallback with
        /// GetTSMonitorKeepAliveMaxValue, so without a row both return the same number.
        /// </summary>
        public static int GetTSMonitorConnectionTimeout()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "151", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return TSMonitorKeepAliveMaxValue;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return TSMonitorKeepAliveMaxValue;
            }
        }

        /// <summary>
        /// Gives true on both fallback paths.
        /// </summary>
        public static bool IsRDPVideoLogThreadingEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "94", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// As with IsCaptureWindowActiveStateEnabled, a missing row gives false while an exception
        /// gives true.
        /// </summary>
        public static bool IsProcessLevelRestrictionEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "111", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Missing row gives false; an exception during the lookup gives true.
        /// </summary>
        public static bool IsCaptureWindowStateEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "96", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Same split fallback: false when unconfigured, true when the query throws.
        /// </summary>
        public static bool IsCaptureMouseEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "97", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// When the key is absent, the fallback is the static IsRDPRecordCompression flag rather
        /// than a literal, so the answer follows whatever that member holds at call time.
        /// </summary>
        public static bool IsVideoLogImageConfigEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "74", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return CommonFunctionsCM.IsRDPRecordCompression;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return CommonFunctionsCM.IsRDPRecordCompression;
            }
        }
        /// <summary>
        /// Gives true when unconfigured or when the query fails.
        /// </summary>
        public static bool IsVideoLogImageCompressionEnabled()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "77", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return true;
            }
        }
        /// <summary>
        /// Falls back to the static RDPImageWidthInDB, the same member GetARCOSVideoLogConfig
        /// copies into RDPRecordImageWidth.
        /// </summary>
        public static int VideoLogImageWidth()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "75", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return CommonFunctionsCM.RDPImageWidthInDB;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return CommonFunctionsCM.RDPImageWidthInDB;
            }
        }
        /// <summary>
        /// Falls back to RDPImageHeightInDB, which GetARCOSVideoLogConfig copies into
        /// RDPRecordImageHeight.
        /// </summary>
        public static int VideoLogImageHeight()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "76", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return CommonFunctionsCM.RDPImageHeightInDB;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return CommonFunctionsCM.RDPImageHeightInDB;
            }
        }
        /// <summary>
        /// Falls back to the static RDPRecordQuality, the value GetARCOSVideoLogConfig copies into
        /// the session properties.
        /// </summary>
        public static int VideoLogImageQuality()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "78", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return CommonFunctionsCM.RDPRecordQuality;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return CommonFunctionsCM.RDPRecordQuality;
            }
        }

        /// <summary>
        /// Falls back to the static ARCOSWindowMinWidth when no row exists or the query fails.
        /// </summary>
        public static int GetARCOSWindowMinWidth()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "99", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return ARCOSWindowMinWidth;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return ARCOSWindowMinWidth;
            }
        }

        /// <summary>
        /// Falls back to the static ARCOSWindowMinHeight on both fallback paths.
        /// </summary>
        public static int GetARCOSWindowMinHeight()
        {
            try
            {
                DataTable dtValue;
                dtValue = GetARCOSConfig("", "100", "1");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return ARCOSWindowMinHeight;
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return ARCOSWindowMinHeight;
            }
        }

        /// <summary>
        /// Builds the message from the shared RestrictedCommandsPeriod, so it belongs right after
        /// IsCommandRestricted for the same command. With no time window the period is empty,
        /// giving "reboot Is Restricted Command." and then RestrictedCommandErrMsg on the next
        /// line. Any exception from the dialog is ignored.
        /// </summary>
        public static void ShowRestrictedCommandError(string pValue)
        {
            try
            {
                
                MessageBox.Show(pValue + " Is Restricted Command"+ RestrictedCommandsPeriod +".\n" + RestrictedCommandErrMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks a command against RestrictedCommands, whose entries are either a bare command
        /// text or "command|start|end|flag" with a time window; the first entry that stays
        /// restricted after refinement ends the loop. The result is inverted when
        /// IsCommandWhitelisting is true, so in that mode a match means the command is allowed.
        /// </summary>
        public static bool IsCommandRestricted(string CurrentCommand, string ConUserName)
        {
            bool IsRestricted = false;
            int i;
            string[] arr;
            string RestrictedCommandValue = string.Empty;
            string RestrictedCommandErrorMessage = string.Empty;
            // Cleared on every call so a period left from an earlier command never reaches
            // ShowRestrictedCommandError.
            RestrictedCommandsPeriod = string.Empty;
            string[] tmpArrStartDate = null;
            string[] tmpArrEndDate = null;
            string IsTimePeriod = string.Empty;

            try
            {
                // Collapses any run of whitespace, tabs and newlines included, to one space, so
                // "rm   -rf" and "rm -rf" compare the same.
                CurrentCommand = Regex.Replace(CurrentCommand, @"\s+", " ");
                // An empty list returns false at once, before the whitelisting inversion at the
                // end, so in whitelisting mode an empty list still yields false.
                if (RestrictedCommands.GetUpperBound(0) < 0)
                {
                    return IsRestricted;
                }
                for (i = 0; i <= RestrictedCommands.GetUpperBound(0); i++)
                {
                    // Entries with four or more pipe-separated fields carry a window: start, end
                    // and a flag in the fourth field; shorter entries use only the first field.
                    arr = RestrictedCommands[i].Split('|');
                    if (arr.Length > 3)
                    {
                        // Splitting on spaces keeps the time part of each date-time as the second
                        // token, which the daily-window message below formats.
                        tmpArrStartDate = arr[1].Split(' ');
                        tmpArrEndDate = arr[2].Split(' ');
                        IsTimePeriod = arr[3];
                    }
                    RestrictedCommandValue = arr[0];
                    // The match is a case-insensitive substring test on the trimmed command, so
                    // entry "rm" also hits "format"; the boundary check further down narrows this
                    // only when a user name is given.
                    if (CurrentCommand.ToString().Trim().ToLower().IndexOf(RestrictedCommandValue.Trim().ToLower()) >= 0 && CurrentCommand.ToString().Trim().ToLower().IndexOf(RestrictedCommandValue.Trim().ToLower()) >= 0)
                    {
                        if (arr.Length > 3)
                        {
                            try
                            {
                                // The web API client is created on first need and kept in the
                                // static objIARCOSWebAPI for later calls.
                                if (objIARCOSWebAPI == null)
                                {
                                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                                }
                                // The server decides whether the current time falls in the window;
                                // the entry text and the three raw window fields are sent
                                // unchanged.
                                string[] Params = { RestrictedCommandValue, arr[1], arr[2], arr[3] };

                                // If the server answers false, IsRestricted stays false for this
                                // entry and the loop moves on to the next one.
                                if (objIARCOSWebAPI.IsCommandRestrictedInTime(Params) == true)
                                {
                                    IsRestricted = true;
                                    // Flag "1" means one continuous span, shown as two full
                                    // date-times; any other flag shows a date range plus a daily
                                    // time span taken from the second space-separated token of
                                    // each field.
                                    if (arr[3] == "1")
                                    {
                                        RestrictedCommandsPeriod = " for the period between " + Convert.ToDateTime(arr[1]).ToString("dd MMM yyyy HH:mm tt") + "  to  " + Convert.ToDateTime(arr[2]).ToString("dd MMM yyyy HH:mm tt");
                                    }
                                    else
                                    {
                                        RestrictedCommandsPeriod = " for the period between " + Convert.ToDateTime(arr[1]).ToString("dd MMM yyyy") + "  to  " + Convert.ToDateTime(arr[2]).ToString("dd MMM yyyy") + " between time " + Convert.ToDateTime(tmpArrStartDate[1]).ToString("HH:mm tt") + " and " + Convert.ToDateTime(tmpArrEndDate[1]).ToString("HH:mm tt");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure to reach or ask the server shows the error and blocks
                                // the command rather than letting it through.
                                MessageBox.Show(ex.Message);
                                IsRestricted = true;
                            }
                        }
                        else
                        {
                            // Entries without a window restrict on any match.
                            IsRestricted = true;
                        }
                        // With a user name present, the substring match is refined: a passwd
                        // command can be released, and other matches are released when the hit is
                        // joined to a preceding ordinary character.
                        if (ConUserName.Length > 0)
                        {
                            // This path is taken when "passwd" appears after the first character
                            // and the command does not end in passwd.
                            if (((!CurrentCommand.Trim().ToLower().EndsWith("passwd")) && CurrentCommand.ToLower().IndexOf("passwd") > 0))
                            {
                                // Example: command "sudo passwd alice" with user "root": passwd
                                // sits at index 5, there is no trailing root, the user contains
                                // root, "root" is absent from the command so IndexOf gives -1
                                // (below 5), and no sysadm appears, so the command is released.
                                if (CurrentCommand.ToLower().IndexOf("passwd") > 0 && (!CurrentCommand.Trim().ToLower().EndsWith("root")) && ConUserName.ToLower().IndexOf("root") >= 0 && CurrentCommand.ToLower().IndexOf("root") < 5 && CurrentCommand.ToLower().IndexOf("sysadm") == -1 && CurrentCommand.ToLower().IndexOf("sysadmin") == -1)
                                {
                                    IsRestricted = false;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // The last occurrence is checked, and only when it is past the
                                    // start; a hit at index 0 keeps the restriction.
                                    int RestPos = CurrentCommand.ToLower().LastIndexOf(RestrictedCommandValue.Trim().ToLower());
                                    if (RestPos > 0)
                                    {
                                        string preChar = CurrentCommand.Substring(RestPos - 1, 1);
                                        // Example with entry "reboot": "sudo reboot" has a space
                                        // before the hit and stays restricted, while "xreboot" has
                                        // 'x' before it and is released. Any exception here is
                                        // ignored and the earlier decision stands.
                                        if (preChar != "\n" && preChar != " " && preChar != ">" && preChar != "#" && preChar != "$" && preChar != ":" && preChar != "|" && preChar != ";")
                                        {
                                            IsRestricted = false;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        // Stop at the first entry that is still restricted so its period text is
                        // the one kept for the dialog.
                        if (IsRestricted)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged to file and the current IsRestricted value is still returned,
                // subject to the inversion below.
                WriteARCOSLogInFile("IsCommandRestricted", ex);
            }
            if (IsCommandWhitelisting==true)
            {
                IsRestricted = !IsRestricted;
            }
            return IsRestricted;
        }

        /// <summary>
        /// Scans CriticalwithApprovalCommands and returns false as soon as one entry matches the
        /// command as a whole word or right after a shell separator; true means no entry matched.
        /// Only the first pipe-separated field of each entry is compared.
        /// </summary>
        public static bool IsExecuteCriticalwithApprovalCommand(string CurrentCommand, string ConUserName)
        {
            bool IsAllowed = true;
            int i;
            string[] arr;
            string RestrictedCommandValue = string.Empty;
            string RestrictedCommandErrorMessage = string.Empty;
            string[] tmpArrStartDate = null;
            string[] tmpArrEndDate = null;
            string IsTimePeriod = string.Empty;
            try
            {
                // Whitespace is normalised as in IsCommandRestricted before matching.
                CurrentCommand = Regex.Replace(CurrentCommand, @"\s+", " ");
                // An empty list allows everything.
                if (CriticalwithApprovalCommands.GetUpperBound(0) < 0)
                {
                    return IsAllowed;
                }
                for (i = 0; i <= CriticalwithApprovalCommands.GetUpperBound(0); i++)
                {
                    arr = CriticalwithApprovalCommands[i].Split('|');
                    if (arr.Length > 3)
                    {
                        tmpArrStartDate = arr[1].Split(' ');
                        tmpArrEndDate = arr[2].Split(' ');
                        IsTimePeriod = arr[3];
                    }
                    RestrictedCommandValue = arr[0];
                    // Padding both sides with spaces turns the test into a whole-word match: for
                    // entry "rm", " sudo rm -rf " contains " rm ", so that command is stopped.
                    if ((" " + CurrentCommand + " ").ToString().ToLower().Contains(" " + RestrictedCommandValue.ToString().Trim().ToLower().ToString() + " "))
                    {
                        IsAllowed = false;
                        break;

                    }
                    else
                    {
                        try
                        {
                            // Fallback when the word test fails: look at the character before the
                            // last occurrence. Example: "ls;rm" has ';' before "rm" at index 3 and
                            // is stopped, while "perform" has 'o' before it and stays allowed.
                            int RestPos = CurrentCommand.ToLower().LastIndexOf(RestrictedCommandValue.ToString().Trim().ToLower());
                            if (RestPos > 0)
                            {
                                string preChar = CurrentCommand.Substring(RestPos - 1, 1);
                                if (preChar == "\n" || preChar == " " || preChar == ">" || preChar == "#" || preChar == "$" || preChar == ":" || preChar == "|" || preChar == ";")
                                {
                                    IsAllowed = false;
                                    break;
                                }
                                else
                                {
                                    // IsAllowed can only be true here, because any earlier false
                                    // would already have broken out of the loop.
                                    IsAllowed = true;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged under the IsExecuteCriticalCommand label; the result then reflects
                // whatever was decided before the error.
                WriteARCOSLogInFile("IsExecuteCriticalCommand", ex);
            }
            return IsAllowed;
        }
        
        /// <summary>
        /// Same two-step test as IsExecuteCriticalwithApprovalCommand, but over CriticalCommands,
        /// whose entries are compared whole without splitting on '|'.
        /// </summary>
        public static bool IsExecuteCriticalCommand(string CurrentCommand, string ConUserName)
        {
            bool IsAllowed = true;
            try
            {
                CurrentCommand = Regex.Replace(CurrentCommand, @"\s+", " ");
                if (CriticalCommands.GetUpperBound(0) < 0)
                {
                    return IsAllowed;
                }
                for (int i = 0; i <= CriticalCommands.GetUpperBound(0); i++)
                {
                    // Whole-word match: with entry "shutdown", "sudo shutdown now" becomes " sudo
                    // shutdown now " and contains " shutdown ".
                    if ((" " + CurrentCommand + " ").ToString().ToLower().IndexOf(" " + CriticalCommands[i].ToString().Trim().ToLower().ToString() + " ") >= 0)
                    {
                        IsAllowed = false;
                        break;
                    }
                    else
                    {
                        try
                        {
                            // No hit, or a hit at index 0, leaves IsAllowed unchanged; otherwise
                            // the preceding character decides.
                            int RestPos = CurrentCommand.ToLower().LastIndexOf(CriticalCommands[i].ToString().Trim().ToLower());
                            if (RestPos > 0)
                            {
                                string preChar = CurrentCommand.Substring(RestPos - 1, 1);
                                if (preChar == "\n" || preChar == " " || preChar == ">" || preChar == "#" || preChar == "$" || preChar == ":" || preChar == "|" || preChar == ";")
                                {
                                    IsAllowed = false;
                                    break;
                                }
                                else
                                {
                                    IsAllowed = true;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("IsExecuteCriticalCommand", ex);
            }
            return IsAllowed;
        }

        /// <summary>
        /// Runs usp_SetLOGUsers with action "usersinlobs" in the first slot and the user id in the
        /// fourth; other parameters keep whatever the parameter factory gave them. Returns null
        /// after showing the error.
        /// </summary>
        public static DataTable GetUsersLOB(string pUserID)
        {
            try
            {
                SqlParameter[] ARCOSSqlParams = objUSPSqlParameterMaster.GetSqlParameter_usp_SetLOGUsers();
                ARCOSSqlParams[0].Value = "usersinlobs";
                ARCOSSqlParams[3].Value = pUserID;
                // Only the first table of the returned DataSet is used.
                DataSet List = CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_SetLOGUsers", ARCOSSqlParams);
                return List.Tables[0];
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return null;
            }
        }

        /// <summary>
        /// Only the first parameter is set, to "SupportedServiceTypes"; the rest keep their factory
        /// values.
        /// </summary>
        public static DataTable GetScriptManagerSupportedServiceTypes()
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServiceScriptManagerData();
                objSqlParameter[0].Value = "SupportedServiceTypes";
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetServiceScriptManagerData", objSqlParameter);
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return null;
            }
        }

        /// <summary>
        /// The filter text goes through EncryptText before it is sent; slots 2 and 3 keep their
        /// factory values and slot 6 is fixed to "defaultip". Returns null after showing any
        /// database error.
        /// </summary>
        public static DataTable SearchAllowedConnections_Filters(string pLOBID, string pUserID, string pFilterData, string pServiceTypeID)
        {
            DataTable dtResult = new DataTable();

            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchAllowdConnections_Filters();
                objSqlParameter[0].Value = pLOBID;
                objSqlParameter[1].Value = pUserID;
                objSqlParameter[4].Value = EncryptText(pFilterData);
                objSqlParameter[5].Value = pServiceTypeID;
                objSqlParameter[6].Value = "defaultip";
                return ReturnDataTable(CommandType.StoredProcedure, "usp_SearchAllowdConnections_Filters", objSqlParameter);
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return null;
            }
        }

        /// <summary>
        /// Creates a session log row for a user on a server and returns the id from the first cell
        /// of the first result table, or "0" when nothing comes back or the call fails.
        /// </summary>
        public static string CreateUserConnectionLogID(string ServerID, string UserID)
        {
            try
            {
                SqlParameter[] ARCOSSqlParams = new SqlParameter[3];
                ARCOSSqlParams[0] = new SqlParameter("@UserLogID", SqlDbType.VarChar, 50);
                ARCOSSqlParams[0].Value = UserID;
                ARCOSSqlParams[1] = new SqlParameter("@ServerConnectionID", SqlDbType.VarChar, 50);
                ARCOSSqlParams[1].Value = ServerID;
                ARCOSSqlParams[2] = new SqlParameter("@ServerConnectionLogID", SqlDbType.VarChar, 50);
                // Declared as output, but the returned id is read from the result set below, not
                // from this parameter.
                ARCOSSqlParams[2].Direction = ParameterDirection.Output;

                // ARCOSModeConn steers GetSqlConnection toward the restricted connection string;
                // it is set only for this one call.
                if (ARCOSMode == "RESTRICTED")
                {
                    ARCOSModeConn = "RESTRICTED";
                }
                else
                {
                    ARCOSModeConn = "";
                }
                DataTable dtResult = CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateUserSessionLog", ARCOSSqlParams).Tables[0];
                // Cleared at once, in the catch and again in finally, so no later query inherits
                // the restricted connection even if something in between throws.
                ARCOSModeConn = "";
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return dtResult.Rows[0][0].ToString();
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception ex)
            {
                ARCOSModeConn = "";
                ShowDatabaseError(ex);
                return "0";
            }
            finally
            {
                ARCOSModeConn = "";
            }
        }

        /// <summary>
        /// Closes the session through ServerSessionLogger.EndSessionDB with reason "Logout"; every
        /// exception is caught and dropped, so this call does not raise.
        /// </summary>
        public static void EndConnectionLogID(string pSessionID)
        {
            try
            {
                ServerSessionLogger objServerSessionLogger = new ServerSessionLogger();
                objServerSessionLogger.EndSessionDB(pSessionID, "Logout");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inserts the reference number and other details for a session; null values are stored as
        /// empty strings through the ?? coalescing. Errors go back to the caller, and a completed
        /// insert returns true.
        /// </summary>
        public static bool LogServerReferenceNo(ARCOSServiceReference lServiceReference, string SessionID)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[3];
                // SessionID arrives as text and is typed BigInt, so ADO.NET converts it when the
                // command runs and a non-numeric value fails there.
                objSqlParameter[0] = new SqlParameter("@SessionID", SqlDbType.BigInt);
                objSqlParameter[0].Value = SessionID;
                objSqlParameter[1] = new SqlParameter("@ReferenceNo", (object)lServiceReference.ServiceReferenceNo ?? "");
                objSqlParameter[2] = new SqlParameter("@OtherDetails", (object)lServiceReference.OtherDetails ?? "");
                CGExecuteNonQuery(GetSqlConnection(), CommandType.Text, "insert into sso_service_reference_log(ssr_ssl_log_id,ssr_reference_no,ssr_other_details) values(@SessionID,@ReferenceNo,@OtherDetails)", objSqlParameter);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Uses the same procedure as GetServiceScriptManagerData with service type "-1" and "2" in
        /// the fourth slot, where that method passes "0" or "1"; returns null on any error.
        /// </summary>
        public static DataTable GetServiceScriptVersionHistory(string ScriptID)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServiceScriptManagerData();
                objSqlParameter[1].Value = "-1";
                objSqlParameter[2].Value = ScriptID;
                objSqlParameter[3].Value = "2";
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetServiceScriptManagerData", objSqlParameter);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns 1 on success and -1 on any failure, including an id that cannot convert to the
        /// BigInt parameters; the exception itself is discarded.
        /// </summary>
        public static int CreateNewServiceScript(string ServiceTypeID, string ScriptID, string ScriptName, string ScriptData, string UserID)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[5];

                objSqlParameter[0] = new SqlParameter("@ServiceTypeID", SqlDbType.BigInt);
                objSqlParameter[0].Value = ServiceTypeID;

                objSqlParameter[1] = new SqlParameter("@ScriptID", SqlDbType.BigInt);
                objSqlParameter[1].Value = ScriptID;

                objSqlParameter[2] = new SqlParameter("@ScriptName", SqlDbType.VarChar, 100);
                objSqlParameter[2].Value = ScriptName;

                // Size int.MaxValue maps to NVARCHAR(MAX), so script text has no length cap on
                // this side.
                objSqlParameter[3] = new SqlParameter("@ScriptData", SqlDbType.NVarChar, int.MaxValue);
                objSqlParameter[3].Value = ScriptData;

                objSqlParameter[4] = new SqlParameter("@ScriptCreatedBy", SqlDbType.BigInt);
                objSqlParameter[4].Value = UserID;

                CGExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateNewServiceScript", objSqlParameter);
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// IsVersionData switches the fourth slot from "0" to "1"; OperationBy goes in the fifth.
        /// Returns null on any error.
        /// </summary>
        public static DataTable GetServiceScriptManagerData(string ServiceTypeID, string ScriptID, bool IsVersionData, string OperationBy)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServiceScriptManagerData();
                objSqlParameter[1].Value = ServiceTypeID;
                objSqlParameter[2].Value = ScriptID;
                objSqlParameter[3].Value = "0";
                if (IsVersionData)
                {
                    objSqlParameter[3].Value = "1";
                }
                objSqlParameter[4].Value = OperationBy;
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetServiceScriptManagerData", objSqlParameter);
            }
            catch { return null; }
        }

        /// <summary>
        /// Stores script output in pieces of at most 8000 characters, one procedure call per piece
        /// under the same session id. Example: 20000 characters give pieces of 8000, 8000 and 4000,
        /// three calls. An empty string makes no call and still returns 1; a failure part-way
        /// leaves earlier pieces stored and returns -1.
        /// </summary>
        public static int CreateScriptManagerDataLog(string pServerSessionID, string pScriptOutput)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[2];

                objSqlParameter[0] = new SqlParameter("@ServerSessionID", SqlDbType.BigInt);
                objSqlParameter[0].Value = pServerSessionID;
                int index = 0;
                int tLength = 8000;
                while (pScriptOutput.Length > index)
                {
                    // Each piece gets a new VarChar parameter sized 8000 in the second slot, while
                    // the session id parameter is reused.
                    objSqlParameter[1] = new SqlParameter("@LogData", SqlDbType.VarChar, 8000);
                    if (pScriptOutput.Length - index > 8000)
                    {
                        tLength = 8000;
                    }
                    else
                    {
                        tLength = pScriptOutput.Length - index;
                    }
                    objSqlParameter[1].Value = pScriptOutput.Substring(index, tLength);
                    // The index always advances by a full 8000, even after the shorter last piece;
                    // the loop test then ends it.
                    index = index + 8000;
                    CGExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateScriptManagerDataLog", objSqlParameter);
                }
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Both ids are sent as BigInt; returns null on any error without showing it.
        /// </summary>
        public static DataTable GetScriptManagerDataLog(string pServiceTypeID, string pUserID)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[2];

                objSqlParameter[0] = new SqlParameter("@ServiceTypeID", SqlDbType.BigInt);
                objSqlParameter[0].Value = pServiceTypeID;


                objSqlParameter[1] = new SqlParameter("@UserID", SqlDbType.BigInt);
                objSqlParameter[1].Value = pUserID;

                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetScriptManagerDataLog", objSqlParameter);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the jump server for a service and fills an ARCOSVPNDetails with its SSH login
        /// plus a local-to-remote port forward; returns null when no row comes back, and rethrows
        /// errors.
        /// </summary>
        public static ARCOSVPNDetails GetARCOSVPNDetails_LOBVPN(Servers pService, string RemoteIP)
        {
            ARCOSVPNDetails vARCOSVPNDetails = null;
            try
            {
                DataTable dtValue = GetServersSupportingServer("selectforpwd", pService.CommonDetails.ID.ToString(), RemoteIP);
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    vARCOSVPNDetails = new ARCOSVPNDetails();
                    // avd_isen decides whether the four SSH fields are stored encrypted; when it
                    // reads true, each is passed through DecryptText.
                    if (GetBooleanFrom1OR0(dtValue.Rows[0]["avd_isen"].ToString()) == false)
                    {
                        vARCOSVPNDetails.SSHServerIPAddress = dtValue.Rows[0]["ss_server_ip"].ToString();
                        vARCOSVPNDetails.SSHServerPort = dtValue.Rows[0]["ss_port"].ToString();
                        vARCOSVPNDetails.SSHServerUserName = dtValue.Rows[0]["ss_username"].ToString();
                        vARCOSVPNDetails.SSHServerUserPassword = dtValue.Rows[0]["ss_password"].ToString();
                    }
                    else
                    {
                        vARCOSVPNDetails.SSHServerIPAddress = DecryptText(dtValue.Rows[0]["ss_server_ip"].ToString());
                        vARCOSVPNDetails.SSHServerPort = DecryptText(dtValue.Rows[0]["ss_port"].ToString());
                        vARCOSVPNDetails.SSHServerUserName = DecryptText(dtValue.Rows[0]["ss_username"].ToString());
                        vARCOSVPNDetails.SSHServerUserPassword = DecryptText(dtValue.Rows[0]["ss_password"].ToString());
                    }

                    // The forward listens on a local loopback address from GetRandomLocalhostIP.
                    vARCOSVPNDetails.ForwardingLocalIP = GetRandomLocalhostIP();
                    // The local port mirrors the service port for "sp" services and HTTPS, and
                    // when Field4 carries the <USP> marker; otherwise GetRandomPort picks one.
                    if ((pService.Field3.ToLower() == "sp") || (pService.ServerServiceType == ServiceType.HTTPS))
                    {
                        vARCOSVPNDetails.ForwardingLocalPort = pService.Port;
                    }
                    else if (pService.Field4.IndexOf("<USP>") >= 0)
                    {
                        // Field4 on the caller's Servers object is rewritten without the marker,
                        // so a second call with the same object takes the random-port branch.
                        vARCOSVPNDetails.ForwardingLocalPort = pService.Port;
                        //Remove extra tag
                        pService.Field4 = pService.Field4.Replace("<USP>", "");
                    }
                    else
                    {
                        vARCOSVPNDetails.ForwardingLocalPort = GetRandomPort();
                    }
                    // The remote end of the forward is always the service's own address and port.
                    vARCOSVPNDetails.ForwardingRemoteIPAddress = pService.IPAddress;
                    vARCOSVPNDetails.ForwardingRemotePort = pService.Port;
                }
                return vARCOSVPNDetails;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Sends the remote IP encrypted with EncryptText and returns the first result table;
        /// exceptions are rethrown.
        /// </summary>
        public static DataTable GetServersSupportingServer(string Action, string ServerID, string RemoteIP)
        {
            try
            {
                SqlParameter[] ARCOSSqlParams = new SqlParameter[3];
                ARCOSSqlParams[0] = new SqlParameter("@Action", SqlDbType.VarChar, 20);
                ARCOSSqlParams[0].Value = Action;
                ARCOSSqlParams[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                ARCOSSqlParams[1].Value = ServerID;
                ARCOSSqlParams[2] = new SqlParameter("@RemoteIP", SqlDbType.VarChar, 100);
                ARCOSSqlParams[2].Value = EncryptText(RemoteIP);
                DataSet List = CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetServersSupportingServer", ARCOSSqlParams);
                return List.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the Bitmap type converter to decode the bytes, so any format that converter accepts
        /// works and bad data throws to the caller.
        /// </summary>
        public static Bitmap ByteToBitmap(byte[] ImageByte)
        {
            return (Bitmap)TypeDescriptor.GetConverter(typeof(Bitmap)).ConvertFrom(ImageByte);
        }


        /// <summary>
        /// Returns the raw text of the setting, or "0" when absent or after an error; unlike most
        /// getters here, it passes "0" as the last GetARCOSConfig argument.
        /// </summary>
        public static string AddMinutesInValidTill()
        {
            try
            {
                DataTable dtValue;

                dtValue = GetARCOSConfig("", "40", "0");
                if (dtValue != null && dtValue.Rows.Count > 0)
                {
                    return dtValue.Rows[0]["aps_defaultvalue"].ToString();
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return "0";
            }
        }

        /// <summary>
        /// Copies the stream.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="output">The output.</param>
        public static void CopyStream(Stream input, Stream output)
        {
            // Copies from the current positions in reads of up to 8192 bytes until Read returns 0;
            // neither stream is rewound, flushed or closed here. Example: 20000 remaining bytes
            // usually take reads of 8192, 8192 and 3616.
            byte[] buffer = new byte[8192];

            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }

        /// <summary>
        /// Queries configuration on every read of the property; 30 is returned when the key is
        /// absent or the query fails.
        /// </summary>
        public static int BiometricFingerPrintMinimumMatchScore
        {
            get
            {
                int lint = 30;
                try
                {
                    DataTable dtValue;
                    dtValue = GetARCOSConfig("", "128", "1");
                    if (dtValue != null && dtValue.Rows.Count > 0)
                    {
                        return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                    }
                    else
                    {
                        return lint;
                    }
                }
                catch (Exception ex)
                {
                    CommonFunctionsCM.ShowDatabaseError(ex);
                    return lint;
                }
            }
        }

        /// <summary>
        /// Same per-read lookup with a default of 0.
        /// </summary>
        public static int BiometricFingerPrintDevice
        {
            get
            {
                int lint = 0;
                try
                {
                    DataTable dtValue;
                    dtValue = GetARCOSConfig("", "197", "1");
                    if (dtValue != null && dtValue.Rows.Count > 0)
                    {
                        return GetInt32Value(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                    }
                    else
                    {
                        return lint;
                    }
                }
                catch (Exception ex)
                {
                    CommonFunctionsCM.ShowDatabaseError(ex);
                    return lint;
                }
            }
        }

        /// <summary>
        /// Calls usp_ModifyData with the action name in the first slot and the user id in the
        /// second; errors are rethrown unchanged.
        /// </summary>
        public static DataTable ActiveBiometricFingerPrintDevice(string UserID)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_ModifyData();
                objSqlParameter[0].Value = "GetUserWiseBioMetricDeviceDetails";

                objSqlParameter[1].Value = UserID;
                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_ModifyData", objSqlParameter).Tables[0];


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Copies the static recording settings onto the given object and returns that same
        /// instance, so the caller's object is changed in place.
        /// </summary>
        public static RDPSessionProperties GetARCOSVideoLogConfig(RDPSessionProperties pValue)
        {
            try
            {
                // Recording on/off and interval come from the static members, not from fresh
                // configuration queries.
                pValue.RDPIsRecord = CommonFunctionsCM.RDPRecordIsEnabled;
                pValue.RDPRecordInterval = CommonFunctionsCM.RDPSessionLogInterval;

                pValue.IsRDPRecordCompression = CommonFunctionsCM.IsRDPRecordCompression;
                pValue.RDPRecordImageWidth = CommonFunctionsCM.RDPImageWidthInDB;
                pValue.RDPRecordImageHeight = CommonFunctionsCM.RDPImageHeightInDB;
                pValue.RDPRecordQuality = CommonFunctionsCM.RDPRecordQuality;

                // SSM and text-log flags are copied too, so callers get every recording setting on
                // one object.
                pValue.SSMIsEnabled = CommonFunctionsCM.SSMIsEnabled;
                pValue.SSMDataProcessLocal = CommonFunctionsCM.SSMDataProcessLocal;
                pValue.TextLogIsEnabled = CommonFunctionsCM.TextLogIsEnabled;
            }
            catch { }
            // The catch is empty, so if copying fails part-way the object comes back with only
            // some fields updated.
            return pValue;
        }

        /// <summary>
        /// When compression is on, the image is first resized to the width, height and quality held
        /// in the session properties; either way the result is encoded as JPEG. Errors propagate.
        /// </summary>
        public static byte[] CompressImageToByteArray(Image pImage, RDPSessionProperties pRDPSessionProperties)
        {
            try
            {
                if (pRDPSessionProperties.IsRDPRecordCompression == true)
                {
                    // The cast requires pImage to be a Bitmap; any other Image type throws here.
                    pImage = CompressImage.ResizeBitmap((Bitmap)pImage, pRDPSessionProperties.RDPRecordImageWidth, pRDPSessionProperties.RDPRecordImageHeight, pRDPSessionProperties.RDPRecordQuality);
                }
                return CompressImage.ConvertImageToByteArray(pImage, ImageFormat.Jpeg);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Walks every running process and compares ids; pProcessID is uint and Process.Id is int,
        /// so both are widened to long before comparing.
        /// </summary>
        public static bool IsProcessRunning(uint pProcessID)
        {
            Process[] processArray = Process.GetProcesses();
            foreach (Process processArrayi in processArray)
            {
                if (processArrayi.Id == pProcessID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when IsUseSyneTroDTForDatabase is set; otherwise it picks
        /// ARCOSRAConnectionString only while ARCOSModeConn is "RESTRICTED", as set by
        /// CreateUserConnectionLogID, and ARCOSConnectionString the rest of the time.
        /// </summary>
        internal static SqlConnection GetSqlConnection()
        {
            if (IsUseSyneTroDTForDatabase == true)
            {
                return null;
            }
            else
            {
                string ARCOSConnString;
                if (ARCOSModeConn == "RESTRICTED")
                {
                    ARCOSConnString = ARCOSRAConnectionString;
                }
                else
                {
                    ARCOSConnString = ARCOSConnectionString;
                }
                // Connection creation is handed to MSSqlDBConnection with the chosen string.
                return MSSqlDBConnection.GetSqlConnection(ARCOSConnString);
            }
        }

        /// <summary>
        /// Unlike GetSqlConnection, this variant checks ARCOSMode itself, so the restricted string
        /// applies throughout restricted mode, not just during a single call.
        /// </summary>
        internal static SqlConnection GetSqlConnectionALT()
        {
            if (IsUseSyneTroDTForDatabase == true)
            {
                return null;
            }
            else
            {
                if (ARCOSMode == "RESTRICTED")
                {
                    return MSSqlDBConnection.GetSqlConnectionALT(ARCOSRAConnectionString);
                }
                else
                {
                    return MSSqlDBConnection.GetSqlConnectionALT(GetConnectionStringALT);
                }
            }
        }
    }
}
