namespace APP.Common
{

    /// <summary>
    /// Numeric values identify operation kinds in audit records. Renumbering a member changes the
    /// meaning of rows already stored with the old number.
    /// </summary>
    public enum ARCOSOperationTypes
    {
        Created = 1,
        Modified = 2,
        Deleted = 3,
        Assigned = 4,
        Revoked = 5,
        CheckerApproved = 6,
        CheckerNotApproved = 7,
        Accessed = 8,
        Viewed = 9,
        Shared = 10,
        UnShared = 11,
    }
    /// <summary>
    /// Object kinds for audit records. The numbers are persisted, so existing values must not
    /// change, and a new member needs an unused number.
    /// </summary>
    public enum ARCOSObjectTypes
    {
        Groups = 1,
        Users = 2,
        Services = 3,
        User_Group = 4,
        Service_Group = 5,
        User_Service = 6,
        UserGroup_ServiceGroup = 7,
        User_Service_RestrictCommand = 8,
        User_Privileges = 9,
        LOB_Profile = 10,
        LOB_Profile_Users = 11,
        LOB_Profile_Service = 12,
        LOB_Profile_ServiceGroup = 13,
        LOB_Profile_UserGroup = 14,
        Service_Windows_Services = 15,
        Service_Windows_DCOM = 16,
        Service_Windows_Task = 17,
        Service_Depends_Password_Change = 18,
        Command_Profiler = 19,
        User_Security_Setting = 20,
        DEFCONF_Application_Configuration = 21,
        DEFCONF_User_Account_Policy = 22,
        DEFCONF_Domain_Configuration = 23,
        DEFCONF_Server_Reference_Call_Log = 24,
        DEFCONF_Log_Manager_Service = 25,
        DEFCONF_VPN_Configuration = 26,
        DEFCONF_Service_Reference_Template = 27,
        Password_Policy_Editor = 28,
        DEFCONF_HardwareToken_Radius = 29,
        DEFCONF_PasswordDictionary = 30,
        DEFCONF_SMTP_Configuration = 31,
        DEFCONF_MessageBoard = 32,
        DEFCONF_DualFactor = 33,
        DEFCONF_SMS_Gateway = 34,
        DEFCONF_Server_Monitoring = 35,
        DEFCONF_Password_Change_Defaults = 36,
        DEFCONF_User_Door_Access = 37,
        DEFCONF_Voice_Biometric = 38,
        DEFCONF_StagingLog_Server = 39,
        DEFCONF_Web_API = 40,
        DEFCONF_Network_Segment = 41,
        DEFCONF_Service_Reference_Template_LOB = 42,
        ADVCD_Service_Classification = 43,
        ADVCD_Service_Critical_Commands = 44,
        ADVCD_Alert_Notification = 45,
        ADVCD_ARCOS_Server_Master = 46,
        ADVCD_ARCOS_Workflow_Approval_Matrix = 47,
        ADVCD_Scheduler_Master = 48,
        ADVCD_Schedule_Report = 49,
        ADVCD_User_Request_Approval_Overriding_Workflow = 50,
        Service_Parameters = 51,
        DEFCONF_Global_Configuration = 52,
        ADVCD_Schedule_Password_Envelope = 53,
        ADVCD_Reconiliation_Schedule = 54,
        SLA_Configuration = 55,
        Service_Parameters_Configuration = 56,
        Approver_Delegation = 57,
        Privileged_Account_Password_Change = 58,
        User_Service_Onboarding_Configuration = 59,
        /// <summary>
        /// Enable_Disable_Service_Type and Modify_Service_Type both equal 60, so a stored 60 cannot
        /// tell the two apart. Enum.ToString and Enum.GetName may return either name for it.
        /// </summary>
        Enable_Disable_Service_Type = 60,
        Modify_Service_Type = 60,
        /// <summary>
        /// The sequence resumes at 61 after the shared 60, so every later value sits one below a
        /// strict one-per-member count.
        /// </summary>
        DEFCONF_AROCS_Server_Configuration = 61,
        Desktop_User_Onboarding_Configuration = 62,
        Device_Onboarding_Configuration = 63,
        DEFCONF_LOB_Wise_Global_Configuration = 64,
        Server_Access_Outside_ARCONPAM = 65,
        DEFCONF_GenServiceConf = 66,
        PEDM_Profile = 67,
        PSR_Profile = 68,
        PEDM_Application = 69,
        PEDM_Assign_Profile = 70,
        //Added for pre-defined template
        DEFCONF_Service_Reference_Predefined_Template = 71,
        CCC_CustomCommand = 72,

        DEFCONF_LOBStagingLog_Server = 73,
        LOB_COMMAND_PASSWORD_POLICY = 74,
        DEFCONF_Hsm_Configuration = 75,
        DEFCONF_ADVANCED_UTILITY = 76,
        DEFCONF_LOBASSIGNEDGATEWAY = 77,
        DEFCONF_LOB_PROFILE_CONFIGURATION = 78,

        LOB_COMMAND_PROFILE = 79,
        DEFCONF_API_REF_Mapping = 80,
        Windows_Services_Profiler = 81,
        //Added for Privileged user discovery schedular
        Privileged_User_Discovery_Scheduler = 82,
        DEFCONF_CENTRAL_PWD_CHANGE_CONFIGURATION = 83,
        DEFCONF_ARCOs_Web_API_Registration = 84,
        DEFCONF_VPN_VIP_Configuration = 85,
        /// <summary>
        /// Values from here on are out of order and skip 86, 88 and 95. Numbers are assigned
        /// explicitly, so pick a new value by checking every member, not by adding one to the last
        /// line.
        /// </summary>
        DEFCONF_Config_User_Tag = 90,
        /// <summary>
        /// 87 is declared after 90.
        /// </summary>
        HolidayMaster = 87,

        MacIpFilter = 92,
        /// <summary>
        /// 89 is declared after 92.
        /// </summary>
        ConnectionRDP = 89,
        Service_Mandatory_Field_Config = 91,
        Video_Log_Information = 93,
        ATS_IP_Range = 94,
        /// <summary>
        /// 96 follows 94, with 95 unassigned.
        /// </summary>
        DEFCONF_ARCOs_UserAccessReview = 96,
    }
    /// <summary>
    /// Tracks a record's change state. 0 means unchanged, which is also the default for an
    /// uninitialised field of this type.
    /// </summary>
    public enum RecordStatus
    {
        NotChanged = 0,
        Updated = 1,
        NewAdded = 2
    }
    /// <summary>
    /// Unlike SchedulerMasterType, this has no Interval member, so Monthly keeps 5 and 4 is left
    /// unassigned. A value of 4 casts to this type without error but matches no member.
    /// </summary>
    public enum ScheduleType
    {
        OneTime = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 5
    }
    /// <summary>
    /// Shares its numbers with ScheduleType for the common kinds, so a value such as 3 (Weekly)
    /// means the same in both. Only Interval (4) is specific to this type.
    /// </summary>
    public enum SchedulerMasterType
    {
        OneTime = 1,
        Daily = 2,
        Weekly = 3,
        Interval = 4,
        Monthly = 5
    }

    /// <summary>
    /// Connection and client-tool kinds. The numbers are stored and compared, so values must not be
    /// reused or shifted.
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// -100 stands apart from the real kinds, which start at 0. SSHTelnet therefore holds 0,
        /// the default of this enum type, so an uninitialised field reads as SSHTelnet, not NONE.
        /// </summary>
        NONE = -100,
        SSHTelnet = 0,		//for SSH/Telnet2
        WindowsRDP = 1,		//for Windows Explorer
        MSSQLEMLocal = 2,	//for EM Express MSSQL Local
        SybaseQA = 3,		//for Sybase Query Analyzer
        MySQLQA = 4,		//for MySQL Query Analyzer
        TelnetROUTER = 5,	//for Telnet/SSH2 -> Router
        SSHUNIX = 6,		//for PAC-SSH -> UNIX
        SSHLINUX = 7,		//for PAC_SSH-> Linux
        DB2QA = 8,			//for DB2 QA
        AIX = 9,			//for PAC-SSh -> AIX
        IBMAS400 = 10,		//for Remote 5250->AS400
        IBMAS390 = 11,		//for Remote 5250->AS390
        OracleQA = 12,		//for Oracle QA
        MSSQLQA = 13,		//for MSSQL QA
        MSSQLEMRDP = 14,	//for EM Express MSSQL RDP
        SSHOracleSQLPlus = 15,	//For SSH/Telnet -> SQL Plus
        DMZSSHLinux = 16,	//for PAC DMZ Endpoint SSH -> Linux/Unix
        DMZSSHTelnet = 17,	//for PAC DMZ Endpoint SSH/Telnet2

        /// <summary>
        /// 18 to 20 are not assigned.
        /// </summary>
        TelnetJuniperRouterSSG20 = 21,	//for Telnet/SSH2 -> Juniper Router SSG20
        TelnetJuniperRouterJ2300 = 22,	//for Telnet/SSH2 -> Juniper Router J2300

        /// <summary>
        /// 24 to 30 are not assigned. Application kinds start at 31.
        /// </summary>
        DMZWindowsRDP = 23,		//for DMZ Endpoint Windows Explorer

        AppToadOracle = 31,		//for Approved Application ( Toad For Oracle )
        AppToadDB2 = 32,		//for Approved Application ( Toad For DB2 )
        AppSQLDeveloperOracle = 33,	//for Approved Application ( SQL Developer )
        AppSmarTermTelnet = 34,		//for Approved Application ( SmarTerm VT-420 Telnet )
        AppSmarTermSSH2 = 35,		//for Approved Application ( SmarTerm VT-420 SSH2 )
        AppWebBrowser = 36,		//for Approved Application ( Web Browser )
        AppUNIXGUI = 37,		//for Approved Application ( UNIX GUI ) 
        AppKVMSwitchSSH2 = 38,		//for Approved Application ( KVM Switch SSH2 )
        AppKVMSwitchBrowser = 39,	//for Approved Application ( KVM Switch Browser )
        AppHMCBrowser = 40,		//for Approved Application ( HMC Browser )
        AppBrocadeSwitchBrowser = 41,	//for Approved Application ( Brocade Switch Browser )
        AppMDSSwitchJAVAClient = 42,	//for Approved Application ( MDS Switch JAVA Client )
        AppIBMTotalStorageProductivityCenter = 43,	//for Approved Application ( IBM Total Storage Productivity Center )
        AppCiscoDeviceManager = 44,	//for Approved Application ( Cisco Device Manager )
        AppClearCaseRemoteClient = 45,	//for Approved Application ( ClearCase Remote Client )
        AppIBMConsoleBrowser = 46,	//for Approved Application ( IBM Console Browser )
        AppPortalInternalAdministrationBrowser = 47, //for Approved Application ( Portal Iternal Administration Browser )
        AppVMwarevSphereClient = 48,	//for Approved Application ( VMware vSphere Client )

        SSHRouter = 49,			//for Device SSH/Telnet2 -> Router
        SSHSwitch = 50,			//for Device SSH/Telnet2 -> Switch
        SSHFirewall = 51,		//for Device SSH/Telnet2 -> Firewall
        /// <summary>
        /// TelnetSwitch sits between the device kinds 49 to 52 and reuses the Switch comment text,
        /// but its value differs from SSHSwitch (50).
        /// </summary>
        TelnetSwitch = 52,		//for Device SSH/Telnet2 -> Switch

        AppMySQLAdministrator = 53,	//for Approved Application ( MySQL Administrator )

        AppNetnumanZTEGSMBSC = 54,	//for Approved Application ( Netnuman ZTE GSM BSC )
        AppNetnumanZTEGSMMSC = 55,	//for Approved Application ( Netnuman ZTE GSM MSC )
        AppNetnumanZTEGSMMINOS = 56,	//for Approved Application ( Netnuman ZTE GSM MINOS )
        AppNetnumanZTEGSMUGMSC = 57,	//for Approved Application ( Netnuman ZTE GSM UGW MSC )
        AppGOGlobalAlcatel = 58,	//for Approved Application ( GOGLOBAL Alcatel )
        AppHuaweiHLRSMU = 59,		//for Approved Application ( Huawei HLR SMU )
        AppNetnumanZTEGSMMGW = 60,	//for Approved Application ( Netnuman ZTE GSM MGW )
        AppNetnumanZTEGSMEMS = 61,	//for Approved Application ( Netnuman ZTE GSM EMS )
        AppNetnumanZTEGSMNGN = 62,	//for Approved Application ( Netnuman ZTE GSM NGN )
        AppNetnumanZTECDMABSC = 63,	//for Approved Application ( Netnuman ZTE CDMA BSC )
        AppNetnumanZTECDMAMSC = 64,	//for Approved Application ( Netnuman ZTE CDMA MSC )
        AppNetnumanZTECDMAMGW = 65,	//for Approved Application ( Netnuman ZTE CDMA MGW )
        AppNetnumanZTECDMAGMGW = 66,	//for Approved Application ( Netnuman ZTE CDMA GMGW )
        AppNetnumanZTECDMAGMSC = 67,	//for Approved Application ( Netnuman ZTE CDMA GMSC )
        AppNetnumanZTECDMAPOMC = 68,	//for Approved Application ( Netnuman ZTE CDMA POMC )
        AppNetnumanZTECDMAEMS = 69,	//for Approved Application ( Netnuman ZTE CDMA EMS )

        AppCheckPoint = 70,		//for Approved Application ( Check Point )
        AppCiscoASDM = 71,		//for Approved Application ( Cisco ASDM)
        AppPLSQLDeveloperOracle = 72,	//for Approved Application ( PLSQL Developer )

        AppAMDOCSCRM = 73,		//for Approved Application ( Amdocs CRM)
        AppClarifyClient = 74,			//for Approved Application ( Clarify)
        AppSingleView = 75,				//for Approved Application ( Single View)
        AppSAPLogon = 76,				//for Approved Application ( SAP Logon)
        AppIBMProventiaSiteProtector = 77,			//for Approved Application ( IBM Proventia Site Protector)
        AppIBMDB2Client = 78,				//for Approved Application ( IBM DB2 Client)
        AppIBMDataStudio = 79,				//for Approved Application ( IBM Data Studio)
        AppDBVisualizer = 80,			//for Approved Application ( DB VISUALIZER)
        /// <summary>
        /// This member has no App prefix although its comment groups it with the approved
        /// applications.
        /// </summary>
        SELLERIXDeskInsight = 81,		//for Approved Application ( SELLERIX Desk Insight)
        AppIBMRationalClearQuest = 82,	//for Approved Application ( IBM Rational Clear Quest)
        AppIBMRationalClearCase = 83,	//for Approved Application ( IBM Rational Clear Case)
        AppIBMSASEnterpriseGuide = 84,	//for Approved Application ( IBM SAS Enterprise Guide)
        AppIBMSASDataIntegrationStudio = 85,	//for Approved Application ( IBM SAS Data Integration Studio)
        AppComverseCustomerCareClient = 86,		//for Approved Application ( Comverse Customer Care Client)
        AppJuniperNetworksNSM = 87,		//for Approved Application ( Juniper Networks NSM)
        /// <summary>
        /// IBMZOS also has no App prefix but is listed as an approved application.
        /// </summary>
        IBMZOS = 88,		//for Approved Application ( IBM-ZOS)
        AppMochaSoft = 89,		//for Approved Application ( MochaSoft)
        AppNSCCNCMSClient = 90,		//for Approved Application ( NSCC NCMS Client)
        AppOutsideView = 91,		//for Approved Application ( Outside View)
        /// <summary>
        /// SSHSybaseISQL (92) is an SSH kind placed among the application values.
        /// </summary>
        SSHSybaseISQL = 92,		//for PAC-SSH -> Sybase ISQL
        AppEnterpriseManagerConsoleOracle=93,//For Oracle Enterprise Manager Console
        AppAttachmateReflection=94,//for Approved Application ( Attachmate Reflection)
        AppHuaweiLMTClient=95,//for Approved Application ( Huawei LMT Client)
        AppHuaweiiManagerI2000=96,//for Approved Application ( Huawei iManager I2000)
        AppHuaweiSAUPMS=97,//for Approved Application ( Huawei SAU PMS)
        AppHuaweiOAMClient=98,//for Approved Application ( Huawei OAM Client)
        AppHuaweiLMTClientOMS2600=99,//for Approved Application ( Huawei LMT Client OMS2600)
        AppHuaweiAirbridge=100,//for Approved Application ( Huawei Airbridge)
        AppHuaweiiManagerN2000=101,//for Approved Application ( Huawei iManager N2000)
        AppTippingPointSMSClient=102,//for Approved Application ( Tipping Point SMS Client)
        AppOracleDiscoverer=103,//for Approved Application ( Oracle Discoverer)
        AppOracleWorkflowBuilder=104,//for Approved Application ( Oracle WorkflowBuilder)
        AppHuaweiiManagerU2000=105,//for Approved Application ( Huawei iManager U2000)
        AppHuaweiiManagerM2000=106,//for Approved Application ( Huawei iManager M2000)
        AppHuaweiServiceSMAP=107,//for Approved Application ( Huawei Service SMAP)
        AppHuaweiSystemSMAP=108,//for Approved Application ( Huawei System SMAP)
        AppSecureShellClient = 109,//for Approved Application ( Secure Shell Client)
        AppSQuirreLSQLClient = 110,//for Approved Application ( SQuirreL SQL Client)
        AppMobaXterm = 111,//for Approved Application ( MobaXterm)
        AppEmbarcaderoDBArtisan=112,//for Approved Application ( Embarcadero DBArtisan)
        AppCitrixXenApp=113,//for Approved Application ( Citrix XenApp)
        AppOracleEBS=114,//for Approved Application ( Oracle EBS)
        AppDameWare=115,//for Approved Application ( Dame Ware)
        AppArcSightConsole=116,//for Approved Application ( ArcSight Console)
        AppdqMan=117,//for Approved Application ( dqMan)
        AppNetnumenHLR=118,//for Approved Application ( Netnumen HLR)
        AppNetnumenHLRAgent=119,//for Approved Application ( Netnumen HLR Agent)
        AppNetnumenHLREMS=120,//for Approved Application ( Netnumen HLR EMS)
        AppNetnumenHLRIQT=121,//for Approved Application ( Netnumen HLR IQT)
        AppSymantecProcommPlus=122,//for Approved Application ( Symantec Procomm Plus)
        AppDelliDRAC=123,//for Approved Application ( Delli DRAC)
        AppCeraMapPolyView=124,//for Approved Application ( Cera Map Poly View)
        AppMRWIN6530=125,//for Approved Application ( MRWIN 6530)
        AppIBMNotesLotus = 126,//for Approved Application ( IBM Notes LOTUS)
        /// <summary>
        /// The comma for this member is at the start of the next line; the next value is still 128.
        /// </summary>
        AppCiscoNetworkAssistant = 127//for Approved Application ( Cisco Network Assistant)
        , AppAvayaCMSSupervisor = 128,//for Approved Application ( Avaya CMS Supervisor)
        AppNTSWinCashLogistics = 129,//for Approved Application ( NTS WinCash Logistics)
        AppVeeamONEMonitor = 130,//for Approved Application ( Veeam ONE Monitor)
        AppCGClusterZTEMSC = 131,//for Approved Application ( CG Cluster ZTE MSC)
        AppMySQLWorkBench = 132,//for Approved Application ( MySQL Work Bench)
        AppSqlDbx =133,//for Approved Application ( SQLDBX)
        AppMcafeeStoneSoft = 134,//for Approved Application ( McAfee Stone Soft)
        AppFileZilla = 135,//for Approved Application ( FileZilla)
        AppTeraTerm = 136,//for Approved Application ( TeraTerm)
        AppAvamarDataCenter = 137,//for Approved Application ( Avamar Data Center)
        AppAvamarLocation = 138,//for Approved Application ( Avamar Location)
        AppSQLNavigator=139 ,//for Approved Application ( SQL Navigator)
        AppWinSCP=140,//for Approved Application ( WinSCP)
        AppPgAdminPostgreSQL=141,//for Approved Application ( pgAdmin PostgreSQL)
        AppMongoDbStudio3T=142,//for Approved Application ( MongoDB Studio 3T)
        AppIBMWIntegrate=143,//for Approved Application ( IBM Wintegrate)
        AppSQLyog=144,//for Approved Application (SQLyog)
        AppIBMNetezzaAdmin=145,//for Approved Application (IBM Netezza Admin)
        AppAvayaSiteAdministration=146,//for Approved Application (Avaya Site Administration)
        AppAginityWorkbench=147,//for Approved Application (AginityWorkbench)
        AppSQLTools=148, //for Approved Application (SQLTools)
        AppMySqlDreamCoder=149, //for Approved Application (MySqlDreamCoder)
        AppForeScoutCounterACTAdmin = 150,//for Approved Application (ForeScoutCounterACTAdmin)
        AppAbInitioGDE=151, //for Approved Application (AbInitioGDE)
        AppIBMSASManagementConsole=152, //for Approved Application (IBMSASManagementConsole)
        AppReflectionX = 153, //for Approved Application (ReflectionX)
        AppSecureCRT = 154, //for Approved Application (SecureCRT)
        AppIBMSASWorkflowStudio = 155, //for Approved Application (IBMSASWorkflowStudio)
        AppIBMBigFixConsole = 156, //for Approved Application (IBMBigFixConsole)
        AppFastrackBrowser = 157,	//for Approved Application (FastrackBrowser)
        AppWatchGuardSystemManager = 158, //for Approved Application (AppWatchGuardSystemManager)
        AppTn3270 = 159, //for Approved Application (AppTn3270)
        AppExtraEnterprise2000 = 160, //for Approved Application (AppExtraEnterprise2000)
        AppTSSKeyManager = 161,
        AppOracleJDEdwardsEnterpriseOne = 162,
        AppPowerShellISE = 163, 
        AppSAPHanaStudio = 164, 
        AppVmwareHorizon = 165, 
        AppAventailVPNConnection = 166,
        AppCitrixXenCenter = 167,
        AppSymantecEndpointProtectionManager = 168,
        AppNetHorizhonTelecomDevice = 169,
        AppSANSwitch = 170,
        AppSMCForcePoint = 171,   
        AppXRDP = 172,
        AppPeopleTools = 173,
        AppBMCclient = 174,
        AppVmwareVspherePowerCli = 175,
        AppASEClient = 176,
        /// <summary>
        /// 177 is not assigned; values jump from 176 to 178.
        /// </summary>
        AppOracleDataIntegrator = 178,
        AppSybaseCentral = 179,
        AppSQLAdvantage=180
    }
}
