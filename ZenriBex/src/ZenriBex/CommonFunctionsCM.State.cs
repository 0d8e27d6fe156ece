/*
 * Holds process-wide static settings and session state for the client: feature flags, defaults,
 * connection and identity values, timers and form references, all as static fields that any caller
 * can read or change. The database helpers fill parameter arrays by position, call a stored
 * procedure and return a DataTable or a value derived from it. MonitorPacket starts capturing for
 * one IP address as soon as it is constructed and passes on only TCP packets sent to that address
 * and port, raising exactly one of its two events for each. CustomFormTitleBarMenus wraps Win32
 * system-menu calls that add or replace items by position.
 */
namespace ZenriBex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using EvdaNia;
    using System.Timers;
    using System.Web;
    using LanvaLix;
    using System.Net.NetworkInformation;
    using System.Diagnostics;
    using FenvoNor;
    using System.Net;
    using System.Management;
    using System.Runtime.InteropServices;
    using Microsoft.Win32.SafeHandles;

    static public partial class CommonFunctionsCM
    {
        #region Delcartion
        public static string ARCOSMode = "";

        static frmSplashScreen SplashScreen = null;

        static bool IsEnableSplashScreen = true;

        public static bool IsMultitab = false;
        /// <summary>
        /// MonitorPacket 
        /// </summary>
        static MonitorPacket objMonitorPacket = null;
        /// <summary>
        /// ARCOS RDP Control
        /// </summary>
        /// 
        public static bool IsRDPRecordCompression = true;

        /// <summary>
        /// Defaults of 1024 by 768; as public static fields they hold these values only until some
        /// caller assigns others.
        /// </summary>
        public static int RDPImageWidthInDB = 1024;
        public static int RDPImageHeightInDB = 768;

        public static int RDPRecordQuality = 30;
        public static bool RDPRecordIsEnabled = true;
        public static bool SSMIsEnabled = false;
        public static bool TextLogIsEnabled = false;
        public static bool SSMDataProcessLocal = true;
        public static int RDPSessionLogInterval = 2;
        public static int ARCOSRDPDBSQLConnectTimeout = 10;

        public static bool RDPVideoLogThreadingEnabled = true;
        public static bool CaptureWindowStateEnabled = false;
        public static bool CaptureMouseEnabled = false;
        public static bool CaptureWindowActiveStateEnabled = false;

        public static int CapturedLogNo = 0;

        public static int TSMonitorKeepAliveMaxValue = 2;

        public static int TSMonitorConnectionTimeout = 30;

        public static bool ProcessLevelRestrictionEnabled = false;

        public static bool IsSSMActive= false;

        public static bool IsFWActive = false;

        public static bool IsRedBox = true;

        public static int VisualLogTime = 0;

        public static string PuttyExeNameInACM = "ARCOSPutty.exe";

        public static string SELLERIXRunAsExeNameInACM = "SELLERIXRunAs.exe";

        public static string ARCOSAWBExeNameInACM = "ARCONAWB.exe";

        //ARCOS Window Min.Width Min.Height
        public static int ARCOSWindowMinWidth = 800;
        public static int ARCOSWindowMinHeight = 600;

        static FenvoNor.StreamAgent lObjStreamAgent = null;
        #region Default RealTime Logging
        static EvdaNia.ServiceLogRealTime lServiceLogRealTime = null;
        static System.Timers.Timer tmrServiceLogRealTime = null;
        #endregion
        #region Common Properties
        public static System.Windows.Forms.Form ParentFormToShowError = null;

        static string ApplicationPassword = "<application-password>";

        public static string ApplicationName = "";

        public static string ARCOSLogFileName = "ARCOS";
        #endregion

        public static bool lTakeRDPConsole = false;

        #region COmmands Restrictions
        public static string RestrictedCommandErrMsg = "Contact SELLERIX PAM Administrator To Get Access On Restricted Command.";
        #endregion

        #region Command Filter
        public static bool IsCommandWhitelisting = false;
        #endregion

        public static int gARCOSSSHTerminalCLEL = 1;

        public static int gARCONVPNClientVersion = 1;

        #region USP Node Validation
        static string ARCOSConnectionString = "";
        static string ARCOSConnectionStringALT = "";
        static string ARCOSRAConnectionString = "";

        /// <summary>
        /// Three separate form references, all null until assigned, so each must be checked before
        /// use.
        /// </summary>
        static frmLanvaLixV4 objfrmLanvaLixDB = null;
        static frmLanvaLixV4 objfrmLanvaLixServer = null;
        static frmLanvaLixV4 objfrmLanvaLixServer2 = null;

        /// <summary>
        /// Unlike the other timers here, this one is built when the type is initialized; a
        /// System.Timers.Timer starts disabled, so it does not fire until enabled.
        /// </summary>
        static System.Timers.Timer tmrLanvaLixKeepAlive = new System.Timers.Timer();
        #endregion

        /// <summary>
        /// Database Server IP Address
        /// </summary>
        public static string _serverIP = "";
        /// <summary>
        /// Database Port
        /// </summary>
        public static string _serverPort = "";
        /// <summary>
        /// Data Source created by IP Address and Port
        /// </summary>
        static string _dataSource = "";
        /// <summary>
        /// Database Name
        /// </summary>
        public static string _dataBaseName = "WL37+Tv5QDVT30WJTslu9A==";
        /// <summary>
        /// Kept in encoded form; the RA database names below start with the same encoded values as
        /// these two.
        /// </summary>
        static string _dataBaseNameRDP = "MSVTcDdpY7hclW8x52EJ8Tuzu6O2dh3RexQMEjpdSw8=";

        #region RA Database
        static string _RAserverIP = "";
        static string _RAserverPort = "";
        static string _RAdataSource = "";
        public static string _RAdataBaseName = "WL37+Tv5QDVT30WJTslu9A==";
        static string _RAdataBaseNameRDP = "MSVTcDdpY7hclW8x52EJ8Tuzu6O2dh3RexQMEjpdSw8=";
        #endregion

        public static string UserID = "0";

        /// <summary>
        /// ServerID is used to Identify the RDP/SSH Client for Current Target Server
        /// </summary>
        public static string ServerID = "0";
        /// <summary>
        /// Created at type initialization, so it is not null before first use, but it is public and
        /// can be replaced.
        /// </summary>
        public static EvdaNia.Servers objServer = new EvdaNia.Servers();

        public static bool IsServiceObjectLoaded = false;

        public static string RestrictedCommandsPeriod = string.Empty;

        public static string ProcessLevelRestrictionCommand = string.Empty;

        public static string SessionID = "0";

        private static EvdaNia.UserAccessPrivilegeSetting uaps = null;

        /// <summary>
        /// One parameter factory shared by the helpers below; they fill its arrays by index, so
        /// those indices must follow the order in which the factory builds the parameters.
        /// </summary>
        private static TalveRel.USPSqlParameterMaster objUSPSqlParameterMaster = new TalveRel.USPSqlParameterMaster();

        #region arcosweb

        public static string SyneTroDTURL = "";
        public static string ARCOSPuttyWebServiceCLURL = "";

        static bool IsUseSyneTroDTForDatabase = false;

        static SyneTro.IARCOSWebAPI objIARCOSWebAPI = null;

        static string SyneTroDTWHO = "<service-access-key>";
        static string ACMOURL = "";
        #endregion

        #region ARCOS Staging Log Server
        public static string ARCOSStagingLogServerURL = "";
        public static string ARCOSStagingLogServerAPI = "ARCOSSLS001.asmx";
        static bool IsUseARCOSStagingLogServer = false;
        static SyneTro.IARCOSSLS objIARCOSSLS = null;
        static string ARCOSStagingLogServerWHO = "<service-access-key>";
        #endregion

        public static bool IsSnippingBlockingEnabled = false;

        //ARCOS WebServer WebSession ID
        public static string WebServerSessionID = "0";

        #region "Time Based" Access
        static bool IsTimeBasedSession = false;
        public static string TimeBasedAccessID = "0";
        static string TimeBasedAccessID_Extended = "0";
        static int TimeBasedAccessHH = 0;
        static int TimeBasedAccessMM = 0;
        static int TimeBasedAccessMM_Total = 0;
        /// <summary>
        /// Set when the class is first touched, not when a timed session begins, unless it is
        /// reassigned later.
        /// </summary>
        static DateTime TimeBasedAccessMM_StartTime = DateTime.Now;

        /// <summary>
        /// Stays null until a timed session creates it.
        /// </summary>
        static System.Timers.Timer tmrTimeBasedAccess = null;

        static bool IsTimeBasedSessionExpiryNotifiedAt15 = false;
        static bool IsTimeBasedSessionExpiryNotifiedAt05 = false;

        /// <summary>
        /// Signature for the session-freeze window call: message text, show or hide, whether to
        /// merge session details into the title, and whether to show a terminate button and with
        /// what text.
        /// </summary>
        delegate void SessionFreezeSessionWindowDelegate(string pMessage, bool pIsShow, bool pMergeSessionDetailsInTitle, bool pShowTerminateButton, string pTerminateButtonText);

        #endregion

        public static string ARCOSModeConn = "";

        public static bool IsSFTPLatestCiphersEnabled = false;

        public static bool ComProSecureGatewayVersion = false;

        public static string UDFKey = "";

        public static int EncryptionLevel = 1;
        #endregion

        /// <summary>
        /// Returns the DelegatedUserID of each row the delegation procedure yields for the given
        /// action, delegating user and approval type; on any failure it returns the list built so
        /// far, possibly empty, never null.
        /// </summary>
        public static List<int> GetDelegatedUserListBy_DelegationUserAndType(string pActionType, int DelegationUserId, int ApprovalType)
        {
            List<int> vlUserList = new List<int>();
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetAllDelegationDetail();

                // Only slots 0, 3 and 5 are set; the other parameters keep whatever the factory
                // gave them.
                objSqlParameter[0].Value = pActionType;
                objSqlParameter[3].Value = DelegationUserId;
                objSqlParameter[5].Value = ApprovalType;

                // Calls the ReturnDataTable of TalveRel.CommonFunctionsDB, not the one the other
                // helpers in this class call unqualified.
                DataTable dt = TalveRel.CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetWorkFlowDelegationDetail", objSqlParameter);

                foreach (DataRow dr in dt.Rows)
                {
                    // A DBNull in this column makes Convert.ToInt32 throw; the catch then returns
                    // the IDs from earlier rows only, e.g. 2 IDs if the third row is null.
                    vlUserList.Add(Convert.ToInt32(dr["DelegatedUserID"]));
                }

                return vlUserList;
            }
            catch (Exception ex)
            {

                // A caller cannot tell this partial result apart from a short but complete one.
                return vlUserList;
            }
        }
        public static string ARCONRPAExeNameInACM = "ARCONRPA.EXE";
        public static bool IsRDPSConnection = false;
        public static bool UseRDPDB = true;

        public static bool UseWebDtImageWebapI = false;

        public static string ImageEncryptionKey = "";
        public static int ImageEncryptionType = 0;
        #region SSH File Encryption Start

        public static bool SSHFileEncryption = false;

        #endregion

        #region SSH Output in File 
        public static bool SSHOutputToFile = false;
        public static bool SSHOutputLog = false;
        #endregion

        #region SSH Terminate Process Forcefully
        public static bool TerminateProcessForcefully = false;
        #endregion

        public static bool IsATS = false;


        /// <summary>
        /// Reads supporting-server SSH credentials for a service and returns them with the listed
        /// columns decrypted, or null after showing an error box.
        /// </summary>
        public static DataTable GetSuSshkeyFromIP(string pServerID, string pUserID)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[3];

                objSqlParameter[0] = new SqlParameter("@Action", SqlDbType.VarChar, 20);
                objSqlParameter[0].Value = "get_su_sshkey_fromip";

                objSqlParameter[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                objSqlParameter[1].Value = pServerID;

                objSqlParameter[2] = new SqlParameter("@RemoteIP", SqlDbType.VarChar, 100);
                // The second argument, named pUserID, fills the @RemoteIP parameter (up to 100
                // characters).
                objSqlParameter[2].Value = pUserID;

                DataTable dt = ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetServersSupportingServer", objSqlParameter);
                // The same five column names are passed as both column arguments of
                // DecryptDataTable.
                string[] strToDecryptCols = new string[] { "ss_username", "ss_password", "ss_domain_name", "ssv_sshkey_putty_encrypted", "ssv_passphrase" };
                return DecryptDataTable(dt, strToDecryptCols, false, strToDecryptCols);
            }
            catch (Exception ex)
            {
                // Blocks on a modal error box, then returns null, so callers must check for null
                // before reading rows.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        #region "ARCOSWebClient Methods"

        #region "WebAPI Methods..."

        static EvdaNia.LoginUserDetail gLoginUserDetail = null;

        public static string gLoginUserName = "";

        #endregion

        #endregion
        #region Common Methods
        /// <summary>
        /// True only when the first cell of the first row, as lowercase text, is exactly "true":
        /// "True" gives true, "1" or a DBNull (empty text) give false, as do no rows and any
        /// exception.
        /// </summary>
        public static bool GetKeyGenerateStatus(string ServiceId)
        {
            try
            {
                DataTable dt = GetKeyGenerateStatus(ServiceId, "GetKeyStatus");

                if (dt.Rows.Count > 0 && (dt.Rows[0][0]).ToString().ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs usp_SSHKeyChange with the given action in slot 0 and the service id in slot 1;
        /// exceptions are rethrown to the caller.
        /// </summary>
        public static DataTable GetKeyGenerateStatus(string Serviceid, string actiontype)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_SSHKeyChange();
                objSqlParameter[0].Value = actiontype;
                objSqlParameter[1].Value = Serviceid;
                return ReturnDataTable(CommandType.StoredProcedure, "usp_SSHKeyChange", objSqlParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same procedure and parameter layout as above, with the action fixed to
        /// "Getcurrentkeydetails".
        /// </summary>
        public static DataTable GetCurrentKeyDetails(string serviceId)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_SSHKeyChange();

                objSqlParameter[0].Value = "Getcurrentkeydetails";
                objSqlParameter[1].Value = serviceId;

                return ReturnDataTable(CommandType.StoredProcedure, "usp_SSHKeyChange", objSqlParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region ARCOSWebServerServiceRequests, Added on 28/12/2018

        #region "Session Freeze"

        /// <summary>
        /// IntPtr.Zero means no monitoring window handle is held.
        /// </summary>
        static nint RealTimeSessionMonitoringHandle = IntPtr.Zero;

        static bool IsRealTimeSessionMonitoringActive = false;

        static frmSessionFreeze frmSF = null;

        #endregion

        #endregion
    }

    /// <summary>
    /// Wraps a packet monitor for one IP address and turns matching TCP packets into
    /// DataCapturedEventArgs carrying the session ID, the packet text and the current ParentHandle.
    /// </summary>
    public class MonitorPacket
    {
        #region Delcaration

        private SELLERIX.Packet.PacketMonitor _packetMonitors;

        private string _ipAddressToBeMonitor = "";
        private string _portToBeMonitor = "";
        private string _sessionID = "";

        private bool _raiseDataCaptured = true;
        /// <summary>
        /// Read at the moment each packet is handled, so setting ParentHandle after construction
        /// affects later events only.
        /// </summary>
        private nint _parentHandle = IntPtr.Zero;
        #endregion

        #region Constructor

        public MonitorPacket(string pIPAddressToBeMonitor, string pPortToBeMonitor, string pSessionID, bool pRaiseDataCaptured)
        {
            //Assign to Class Member
            _ipAddressToBeMonitor = pIPAddressToBeMonitor;
            _portToBeMonitor = pPortToBeMonitor;
            _sessionID = pSessionID;
            _raiseDataCaptured = pRaiseDataCaptured;

            // The constructor already starts capturing; StartMonitorPacket stops that monitor
            // before it starts a new one. IPAddress.Parse throws FormatException on an empty or
            // malformed address, so the object is never built in that case.
            _packetMonitors = new SELLERIX.Packet.PacketMonitor(System.Net.IPAddress.Parse(_ipAddressToBeMonitor));
            _packetMonitors.NewPacket += new SELLERIX.Packet.NewPacketEventHandler(OnNewPacket);
            _packetMonitors.Start();
        }
        #endregion

        public nint ParentHandle
        {
            get { return _parentHandle; }
            set { _parentHandle = value; }
        }
        /// <summary>
        /// Stops the current monitor, builds a new one for the same address, subscribes the handler
        /// and starts it; always returns true, and throws if the stored address cannot be parsed.
        /// </summary>
        public bool StartMonitorPacket()
        {
            StopMonitorPacket();
            _packetMonitors = new SELLERIX.Packet.PacketMonitor(System.Net.IPAddress.Parse(_ipAddressToBeMonitor));
            _packetMonitors.NewPacket += new SELLERIX.Packet.NewPacketEventHandler(OnNewPacket);
            _packetMonitors.Start();
            return true;
        }

        /// <summary>
        /// Stops the current monitor but keeps the reference, so a later StartMonitorPacket can
        /// replace it; always returns true.
        /// </summary>
        public bool StopMonitorPacket()
        {
            if (_packetMonitors != null)
            {
                _packetMonitors.Stop();
            }
            return true;
        }

        /// <summary>
        /// Raised instead of DataCaptured when the object was built with pRaiseDataCaptured set to
        /// false.
        /// </summary>
        public event EventHandler<DataCapturedEventArgs> NewPacket;

        /// <summary>
        /// Packets pass three checks in turn: destination address, destination port, then TCP;
        /// anything else is dropped without an event.
        /// </summary>
        private void OnNewPacket(SELLERIX.Packet.PacketMonitor pm, SELLERIX.Packet.Packet p)
        {
            if (p.DestinationAddress.ToString() == _ipAddressToBeMonitor)
            {
                if ((p.DestinationPort.ToString() == _portToBeMonitor && p.Protocol == SELLERIX.Packet.Protocol.Tcp))
                {
                    // Exactly one event fires per matching packet; with no handler attached to the
                    // chosen event, the packet is discarded.
                    if (_raiseDataCaptured)
                    {
                        OnDataCaptured(new DataCapturedEventArgs(_sessionID, p.ToStringTrue(), ParentHandle));
                    }
                    else
                    {
                        if (this.NewPacket != null)
                        {
                            this.NewPacket(this, new DataCapturedEventArgs(_sessionID, p.ToStringTrue(), ParentHandle));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plain carrier for the session ID, packet text and window handle passed to both events.
        /// </summary>
        public class DataCapturedEventArgs : EventArgs
        {
            private string _sessionID = "";
            private string _packetData = "";
            private nint _parentHandle = IntPtr.Zero;

            public DataCapturedEventArgs(string pSessionID, string pPacketData, nint pParentHandle)
            {
                this.SessionID = pSessionID;
                this.PacketData = pPacketData;
                this.ParentHandle = pParentHandle;
            }

            public string SessionID
            {
                get { return _sessionID; }
                set { _sessionID = value; }
            }

            public string PacketData
            {
                get { return _packetData; }
                set { _packetData = value; }
            }

            public nint ParentHandle
            {
                get { return _parentHandle; }
                set { _parentHandle = value; }
            }
        }

        /// <summary>
        /// Default event when pRaiseDataCaptured is true; OnDataCaptured raises it only if a
        /// handler is attached.
        /// </summary>
        public event EventHandler<DataCapturedEventArgs> DataCaptured;

        protected virtual void OnDataCaptured(DataCapturedEventArgs e)
        {
            if (DataCaptured != null)
            {
                DataCaptured(this, e);
            }
        }
    }

    /// <summary>
    /// Adds custom entries to a window's system menu through user32 calls; the menu handle is
    /// expected to come from GetSystemMenu.
    /// </summary>
    public static class CustomFormTitleBarMenus
    {
        #region Declaration
        //System Menu Const
        public const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// Sent to windows when activation moves to or from another application.
        /// </summary>
        public const int WM_ACTIVATEAPP = 0x001C;

        //My Menu Flags
        public const int MF_BYPOSITION = 0x400;
        public const int MF_SEPARATOR = 0x800;

        //My Menu Const
        public const int MYMENUCustomApplicationHeader = 1000;
        public const int MYMENUDebug = 1001;

        //GetMenu Dll Import
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        //InsertMenu Dll Import
        [DllImport("user32.dll")]
        public static extern bool InsertMenu(IntPtr hMenu, Int32 wPosition, Int32 wFlags, Int32 wIDNewItem, string lpNewItem);

        //RemoveMenu Dll Import
        [DllImport("user32.dll")]
        public static extern bool RemoveMenu(IntPtr hMenu, Int32 uPosition, Int32 uFlags);
        #endregion

        #region public static void Menus

        public static void ADDCustomApplicationHeaderMenu(IntPtr pMenuHandle)
        {
            try
            {
                // 0x0C00 is MF_BYPOSITION combined with MF_SEPARATOR (0x400 | 0x800), so this puts
                // a separator at position 5 and the custom item right after it, at position 6.
                CustomFormTitleBarMenus.InsertMenu(pMenuHandle, 5, 0x0C00, 0, string.Empty);
                CustomFormTitleBarMenus.InsertMenu(pMenuHandle, 6, MF_BYPOSITION, MYMENUCustomApplicationHeader, "Custom Application Header");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces whatever item sits at position 1 of the menu with a "Debug" entry; calling it
        /// twice removes the first Debug entry and inserts a new one.
        /// </summary>
        public static void ADDDebugMenu(IntPtr pMenuHandle)
        {
            try
            {
                // RemoveMenu and InsertMenu report failure through their bool results, which are
                // ignored here, so the catch only sees exceptions from the interop call itself.
                RemoveMenu(pMenuHandle, 1, MF_BYPOSITION);
                InsertMenu(pMenuHandle, 1, MF_BYPOSITION, MYMENUDebug, "Debug");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
