/*
 * Holds the data objects for an access-request workflow system. They cover workflow matrices with
 * up to five approver slots, report filters, secret-storage records, server inventory with sampled
 * utilization, SLA and staging-log settings, change tickets with their search criteria, and
 * command profiles. Almost every member is a public field or auto-property with a default, so
 * callers fill objects by assignment and pass them between layers. ARCOSTicketDetails extends
 * ARCOSTicketEntity and adds a composed ServiceDisplay string, and ARCOSWorkflowDetails derives
 * the current approver from CurrentLevel. ARCOSWorkflowActionXMLFormat builds and strips the tag
 * strings that wrap a stored-procedure name, parameter count and parameters, and ARCOSAppTypeName
 * maps an ARCOSAppType to a short code.
 */
using System;
using System.Collections.Generic;

namespace EvdaNia
{
    #region Asccess Workflow Matrix


    /// <summary>
    /// Describes one access-request workflow rule: the LOB, user group and service group it applies
    /// to, optional time, IP, account and user restrictions, and five flat approver slots beside
    /// the ApproverDetails list. The flat slots and the list are separate fields, and nothing in
    /// this class keeps them consistent with each other.
    /// </summary>
    public class ARCOSPRAWFM
    {
        public int ID = 0;
        public string Description = String.Empty;
        public int LOBID = 0;
        public int UserGroupID = 0;

        public int ServiceGroupID = 0;

        /// <summary>
        /// A plain count set by the caller; nothing here ties it to how many ApproverN slots or
        /// ApproverDetails entries are filled.
        /// </summary>
        public int ApprovalLevels = 0;
        public bool IsShowPasswordOnRequestWindow = false;
        public bool IsSendEmailNotificationsToRequester = false;
        public bool IsActive = false;
        public bool IsSpecificTime = false;
        /// <summary>
        /// DateTime.Now runs once per instance at construction, so an unset window holds the
        /// creation time, not DateTime.MinValue; read SpecificTimeFrom/To only when IsSpecificTime
        /// is true.
        /// </summary>
        public DateTime SpecificTimeFrom = DateTime.Now;
        public DateTime SpecificTimeTo = DateTime.Now;
        /// <summary>
        /// A free-form string; this class applies no format or validation to the list of days.
        /// </summary>
        public string SpecificTimeDays = String.Empty;
        public bool IsSpecificIPAddress = false;
        public string SpecificIPAddress = String.Empty;
        public bool IsSpecificAccountID = false;
        public string SpecificAccountID = String.Empty;
        public bool IsSpecificUserID = false;
        public string SpecificUserID = String.Empty;
        /// <summary>
        /// Approver slots are numbered 1 to 5; ARCOSWorkflowDetails.CurrentApproverUserID reaches
        /// slot N when its CurrentLevel is N-1.
        /// </summary>
        public int Approver1ID = 0;
        public string Approver1User = String.Empty;
        public int Approver1Mode = 0; // Incharge / Other
        public int Approver2ID = 0;
        public string Approver2User = String.Empty;
        public int Approver2Mode = 0; // Incharge / Other
        public int Approver3ID = 0;
        public string Approver3User = String.Empty;
        public int Approver3Mode = 0; // Incharge / Other
        public int Approver4ID = 0;
        public string Approver4User = String.Empty;
        public int Approver4Mode = 0; // Incharge / Other
        public int Approver5ID = 0;
        public string Approver5User = String.Empty;
        public int Approver5Mode = 0; // Incharge / Other

        /// <summary>
        /// Held as a string even though the other IDs on this class are ints.
        /// </summary>
        public string UserRequestTypeID = String.Empty;

        public string FreeField2 = String.Empty;
        public string FreeField3 = String.Empty;
        public string FreeField4 = String.Empty;
        public string FreeField5 = String.Empty;
        public string FreeField6 = String.Empty;
        public string FreeField7 = String.Empty;
        public string FreeField8 = String.Empty;
        /// <summary>
        /// Each instance gets its own CommonDetails object and an empty ApproverDetails list, so
        /// both are non-null unless a caller assigns null.
        /// </summary>
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        public List<ARCOSApproverDetails> ApproverDetails = new List<ARCOSApproverDetails>();


        /// <summary>
        /// A separate flag from IsActive, and both default to false; a rule built with the defaults
        /// is inactive in both senses.
        /// </summary>
        public bool IsActiveAdhoc = false;

    }

    #endregion

    #region Asccess Report Parameters

    /// <summary>
    /// Filter values for the dashboard report panel. Every value is a string, so dates and IDs
    /// arrive unparsed and each consumer must convert them.
    /// </summary>
    public class ARCOSReportParam
    {
        #region Dashboard Form Report Panel Controls Params

        public string ActionType = String.Empty;
        public string ScheduleType = string.Empty;

        public string ReportID = string.Empty;
        public string OperationBy = string.Empty;


        /// <summary>
        /// The only member with a non-empty default; every other filter starts as an empty string.
        /// </summary>
        public string LOBID = "0";
        public string DateFrom = String.Empty;
        public string DateTo = String.Empty;
        public string UserGroupID = string.Empty;
        public string UserID = string.Empty;

        public string ServiceGroupID = string.Empty;
        public string Service = String.Empty;
        public string ServiceType = String.Empty;

        #endregion
    }

    #endregion

    #region Secret Storage

    /// <summary>
    /// Unlike the field-based classes in this file, it uses auto-properties without initializers.
    /// Strings therefore start as null and DateTimes as DateTime.MinValue, not String.Empty or
    /// DateTime.Now.
    /// </summary>
    public class ARCOSSecretStorageEntity
    {
        public string ActionType { get; set; }
        public int SasId { get; set; }
        /// <summary>
        /// The numeric type IDs sit beside their *_Name strings, and nothing here keeps an ID and
        /// its name in step.
        /// </summary>
        public int SasSecret_type { get; set; }
        public int SassecretVault_type { get; set; }
        public string SasSecret_type_Name { get; set; }
        public string SassecretVault_type_Name { get; set; }
        public string SasHostName { get; set; }
        public string SasIpaddress { get; set; }
        public string SasDomain { get; set; }
        public string SasUsername { get; set; }
        public string SasPassword { get; set; }
        public string SasDescription { get; set; }
        /// <summary>
        /// Two independent booleans; neither setter changes the other, so any combination can be
        /// stored.
        /// </summary>
        public bool SasSingleUpload { get; set; }
        public bool SasBulkUpload { get; set; }

        public int SasCreatedBy { get; set; }

        public DateTime SasCreatedOn { get; set; }

        public int SasModifiedBy { get; set; }

        public DateTime SasModifiedOn { get; set; }
        /// <summary>
        /// Each audit action for sharing, downloading, deleting and viewing is stored as a user id
        /// plus a time. The matching *Displayname properties at the end carry the resolved names.
        /// </summary>
        public int SassSharedBy { get; set; }

        public DateTime SassSharedOn { get; set; }

        public int SassSharedTo { get; set; }

        public int SaslDownloadBy { get; set; }

        public DateTime SaslDownloadOn { get; set; }

        public int SaslDeletedBy { get; set; }

        public DateTime SaslDeletedOn { get; set; }

        public int SaslViewBy { get; set; }

        public DateTime SaslViewOn { get; set; }

        public string SasFreefield1 { get; set; }

        public string SasFreefield2 { get; set; }

        public string SasFreefield3 { get; set; }

        public string SasFreefield4 { get; set; }

        public string SasFreefield5 { get; set; }
        /// <summary>
        /// Typed as a string, while every other user reference on this entity is an int.
        /// </summary>
        public string UserID { get; set; }
        public string SharedDisplayname { get; set; }
        public string DownloadDisplayname { get; set; }
        public string ViewedDisplayname { get; set; }
    }

    #endregion


    #region Server Health

    /// <summary>
    /// A monitored server with its connection details, the type and subtype it falls under, alert
    /// routing, and hardware description. TypeID and SubTypeID each have a matching name string so
    /// the object can be shown without a lookup.
    /// </summary>
    public class ARCOSServerMaster
    {
        public int ID = 0;
        public string Description = String.Empty;
        public string Hostname = String.Empty;
        public string IPAddress = String.Empty;
        public int TypeID = 0;//@Vaults,Firewall,Splunk
        public String TypeName = "";
        public int SubTypeID = 0;//Windows,Linux
        public String SubTypeName = "";
        public int BaseOSType = 0;
        public int ServiceID = 0;
        public string DomainName = String.Empty;
        public string UserName = String.Empty;
        public string Password = String.Empty;
        /// <summary>
        /// Port and Instance are strings, so an empty value means "not given" instead of zero.
        /// </summary>
        public string Port = String.Empty;
        public string Instance = String.Empty;

        public string Param1 = String.Empty;
        public string Param2 = String.Empty;
        public string Param3 = String.Empty;
        public string Param4 = String.Empty;

        /// <summary>
        /// The alert settings are configuration only; this class does nothing with IsAlertActive or
        /// the recipients.
        /// </summary>
        public bool IsAlertActive = false;
        public int AlertTypeID = 0;//Email,SMS,Both
        public int AlertToUserID = 0;
        public string AlertToEmailID = String.Empty;
        public string AlertToEmailSubject = String.Empty;
        public string AlertToEmailBody = String.Empty;

        public bool IsActive = false;

        public string OperatingSystem = String.Empty;
        public string OperatingSystemType = String.Empty;

        /// <summary>
        /// All hardware figures, including TotalRAMInMB and TotalDiskSpace, are strings, so numeric
        /// comparisons need an explicit parse.
        /// </summary>
        public string ProcessorNo = String.Empty;
        public string ProcessorName = String.Empty;
        public string ProcessorType = String.Empty;
        public string ProcessorModel = String.Empty;

        public string TotalRAMInMB = String.Empty;
        public string RAMName = String.Empty;

        public string TotalDiskSpace = String.Empty;
        public string DiskName = String.Empty;

        public string FreeField1 = String.Empty;
        public string FreeField2 = String.Empty;
        public string FreeField3 = String.Empty;
        public string FreeField4 = String.Empty;
        public string FreeField5 = String.Empty;
        public string FreeField6 = String.Empty;
        public string FreeField7 = String.Empty;
        public string FreeField8 = String.Empty;

        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }

    /// <summary>
    /// One utilization sample for the server whose ID is in ARCOSServerID. The timestamp is split
    /// into integer year, month, day, hour and minute parts instead of a single DateTime.
    /// </summary>
    public class ARCOSServerValues
    {
        public int ID = 0;
        public int ARCOSServerID = 0;
        public int DateYear = 0;
        public int DateMonth = 0;
        public int DateDay = 0;
        public int DateHour = 0;
        /// <summary>
        /// Spelled with a lowercase leading letter, unlike the other Date* fields; any mapping by
        /// member name has to match it exactly.
        /// </summary>
        public int dateMinute = 0;

        /// <summary>
        /// Utilization readings are strings, so averaging or thresholding them requires parsing
        /// first.
        /// </summary>
        public string UtilizedCPU = String.Empty;
        public string UtilizedRAM = String.Empty;
        public string UtilizedDiskspace = String.Empty;

        public bool IsActive = false;

        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }

    #endregion


    #region SLA Configuration


    /// <summary>
    /// An SLA rule for a LOB and service type, with an optional time window. ServiceTypeID and
    /// ServiceType carry the id and its display text side by side.
    /// </summary>
    public class ARCOSSLAConfig
    {
        public int ID = 0;
        public int LOBID = 0;
        public string Description = String.Empty;
        public int ServiceTypeID = 0;
        public string ServiceType = String.Empty;

        public int SLADuration = 0;

        public bool IsActive = false;
        public bool IsSpecificTime = false;
        /// <summary>
        /// These are stamped with the construction time like the other window defaults;
        /// IsSpecificTime says whether they mean anything.
        /// </summary>
        public DateTime SpecificTimeFrom = DateTime.Now;
        public DateTime SpecificTimeTo = DateTime.Now;
        public string SpecificTimeDays = String.Empty;

        public string FreeField2 = String.Empty;
        public string FreeField3 = String.Empty;
        public string FreeField4 = String.Empty;
        public string FreeField5 = String.Empty;
        public string FreeField6 = String.Empty;
        public string FreeField7 = String.Empty;
        public string FreeField8 = String.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }

    #endregion


    #region Staging Log Config

    /// <summary>
    /// A staging log server entry that holds an IP range as IPFrom/IPTo strings plus a URL; no
    /// parsing or range check happens here.
    /// </summary>
    public class ARCOSSStagingLogServer
    {
        public int ID = 0;
        public string Description = String.Empty;
        public string IPFrom = String.Empty;
        public string IPTo = String.Empty;
        public string URL = String.Empty;
        public bool IsActive = false;
        public string FreeField1 = String.Empty;
        public string FreeField2 = String.Empty;
        public string FreeField3 = String.Empty;
        public string FreeField4 = String.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }

    #endregion


    #region Ticket Management


    /// <summary>
    /// A change ticket: its scope (LOB, server group, service, type, activity), the planned and
    /// actual execution windows, the originator and executor, and five approver blocks with status,
    /// time, origin, comment and session. The trailing column-type comments record the storage type
    /// each field maps to.
    /// </summary>
    public class ARCOSTicketEntity
    {
        public int TicketId = 0;             //int(11)
        public int LOBID = 0;             //int(11)
        public String LobName = "";
        public String Location = "";
        public int ServerGroupId = 0;             //int(11)
        public int ServiceTypeId = 0;             //int(11)
        public int ServiceId = 0;             //int(11)
        public int TicketTypeId = 0;             //int(11)
        public int ActivityTypeId = 0;             //int(11)
        /// <summary>
        /// Every DateTime field on the ticket starts at its construction time, so an unexecuted
        /// ticket still has non-empty ExecutionStartTime/EndTime values.
        /// </summary>
        public DateTime TicketCreationDate = DateTime.Now;     //date
        public String TicketNo = "";             //varchar(50)
        public String Description = "";             //text
        public String Impact = "";             //text
        public String ImpactLocation = "";             //text
        public DateTime StartTime = DateTime.Now;                  //datetime
        public DateTime EndTime = DateTime.Now;                    //datetime
        public int ExpectedExecutionDurationMinutes = 0;             //int(11)
        public int OriginatorUserId = 0;             //int(11)
        public int ExecutorUserId = 0;             //int(11)
        public Boolean IsApproved = false;             //tinyint(1)
        public int ApprovedBy = 0;             //int(11)
        /// <summary>
        /// Approval and rejection times are strings, not DateTime values as on the other
        /// timestamps, so they carry whatever text the caller stored.
        /// </summary>
        public String ApprovedOn = "";
        public String RejectedOn = "";
        public String RejectReason = "";             //varchar(50)
        public Boolean IsExecuted = false;             //tinyint(1)
        public DateTime ExecutionStartTime = DateTime.Now;           //datetime
        public DateTime ExecutionEndTime = DateTime.Now;             //datetime
        public String ExecutionRemarks = "";             //text
        public String OperationBy = "";             //varchar(50)

        /// <summary>
        /// The level counters and status id are plain ints set by callers. Unlike
        /// ARCOSWorkflowDetails, no property here maps CurrentApprovalLevel to an approver block.
        /// </summary>
        public int AssignedWorkFlowId = 0;
        public int ApprovalLevels = 0;             //int(11)
        public int CurrentApprovalLevel = 0;           //int(11)
        public int LastApprovalLevel = 0;              //int(11)
        public int ApprovalStatusId = 0;              //int(11)

        /// <summary>
        /// Blocks 1 to 5 have the same shape; field names keep the "Stutus" spelling, and any
        /// mapping by name has to match it.
        /// </summary>
        public int Approver1Status = 0;             //int(11)
        public int Approver1UserID = 0;              //int(11)
        public DateTime Approver1StutusOn = DateTime.Now;               //datetime
        public String Approver1StatusFrom = "";             //varchar(250)
        public String Approver1StatusComment = "";             //varchar(250)
        public int Approver1StatusSessionID = 0;             //int(11)
        public String Approver1UserName = "";

        public int Approver2Status = 0;             //int(11)
        public int Approver2UserID = 0;             //int(11)
        public DateTime Approver2StutusOn = DateTime.Now;              //datetime
        public String Approver2StatusFrom = "";             //varchar(250)
        public String Approver2StatusComment = "";             //varchar(250)
        public int Approver2StatusSessionID = 0;             //int(11)
        public String Approver2UserName = "";

        public int Approver3Status = 0;             //int(11)
        public int Approver3UserID = 0;             //int(11)
        public DateTime Approver3StutusOn = DateTime.Now;               //datetime
        public String Approver3StatusFrom = "";             //varchar(250)
        public String Approver3StatusComment = "";             //varchar(250)
        public int Approver3StatusSessionID = 0;             //int(11)
        public String Approver3UserName = "";

        public int Approver4Status = 0;             //int(11)
        public int Approver4UserID = 0;             //int(11)
        public DateTime Approver4StutusOn = DateTime.Now;               //datetime
        public String Approver4StatusFrom = "";             //varchar(250)
        public String Approver4StatusComment = "";             //varchar(250)
        public int Approver4StatusSessionID = 0;             //int(11)
        public String Approver4UserName = "";

        public int Approver5Status = 0;             //int(11)
        public int Approver5UserID = 0;             //int(11)
        public DateTime Approver5StutusOn = DateTime.Now;               //datetime
        public String Approver5StatusFrom = "";             //varchar(250)
        public String Approver5StatusComment = "";             //varchar(250)
        public int Approver5StatusSessionID = 0;             //int(11)
        public String Approver5UserName = "";

        /// <summary>
        /// wda_approver_id is a long while each ApproverNUserID is an int, so copying a value into
        /// a slot needs a narrowing cast.
        /// </summary>
        public int wda_approval_level = 0;
        public long wda_approver_id = 0;
        public List<ARCOSApproverDetails> ApproverDetails = new List<ARCOSApproverDetails>();
    }

    /// <summary>
    /// Adds the display names that a ticket view joins in beside the ids inherited from
    /// ARCOSTicketEntity.
    /// </summary>
    public class ARCOSTicketDetails : ARCOSTicketEntity
    {
        /// <summary>
        /// A read-only value recomputed on every access from ServerDomainName and ServerInstance.
        /// </summary>
        public String ServiceDisplay
        {

            get
            {

                // Example: domain "db01" with instance "SQL1" gives "db01@SQL1 " (note the
                // trailing space), and an empty instance gives just "db01". A null instance is not
                // equal to "", so it gives "db01@ ".
                return ServerDomainName + (ServerInstance != "" ? "@" + ServerInstance + " " : "");
            }

        }
        public String ServerGroup = "";
        public String ServerDomainName = "";
        public String ServerInstance = "";
        public String ServerPort = "";
        public String TicketType = "";
        public String ActivityType = "";
        public String OriginatorName = "";
        public String ExecutorName = "";
        public String CreatedByName = "";
        public String ApprovedByName = "";
        public String RejectedByName = "";
    }


    /// <summary>
    /// Ticket search filters. Defaults are zero, empty strings and ARCOSTicketActionType.none, and
    /// the code that consumes the criteria decides what a default means.
    /// </summary>
    public class ARCOSTicketSearchCriteria
    {
        public int TicketId = 0;
        public int TicketStatusId = 0;
        public ARCOSTicketActionType ActionType = ARCOSTicketActionType.none;

        public int LOBID = 0;
        public int ServiceId = 0;  //Serverid
        public int TicketTypeId = 0;
        public int ActivityTypeId = 0;
        public int OriginatorUserId = 0;
        public int ExecutorUserId = 0;
        public int LoggedInUserId = 0;
        public String TicketNumber = "";
        public String UserName = "";
        public String ServerIP = "";
        /// <summary>
        /// The date bounds are raw strings, so the consumer controls their format and parsing.
        /// </summary>
        public String DateFrom = "";
        public String DateTo = "";
    }
    #endregion

    #region AWM Workflow Matrix & Worklow activity records



    /// <summary>
    /// One workflow transaction. It records the object and operation requested, the matrix it was
    /// routed through, the requester, five approver slots with contact and notification state,
    /// per-level status, the granted access window, and the outcome of the executed action.
    /// </summary>
    public class ARCOSWorkflowDetails
    {
        public int ID = 0;
        public string TransactionID = String.Empty;
        public int ObjectTypeID = 0;
        public String ObjectType = "";
        public int OperationTypeID = 0;
        public String OperationType = "";
        public int WorkflowMatrixID = 0;
        public int ApprovalLevels = 0;
        public int TransactionForLOBID = 0;
        public int TransactionForUserID = 0;
        public int TransactionForUserGroupID = 0;
        public int TransactionForServiceID = 0;
        public int TransactionForServiceGroupID = 0;
        /// <summary>
        /// Four free-text detail slots; their content is not structured by this class.
        /// </summary>
        public string TransactionDetails = String.Empty;
        public string TransactionDetails1 = String.Empty;
        public string TransactionDetails2 = String.Empty;
        public string TransactionDetails3 = String.Empty;
        public int TransactionBySessionID = 0;
        public int TransactionByUserID = 0;
        public string TransactionByUserName = String.Empty;
        public int Approver1ID = 0;
        public int Approver1Mode = 0;
        public string Approver1User = String.Empty;
        public string Approver1EmailID = String.Empty;
        public string Approver1MobileNo = String.Empty;
        public bool Approver1IsNotified = false;
        /// <summary>
        /// LastNotified defaults to construction time even while IsNotified is false, so check the
        /// flag before using the time.
        /// </summary>
        public DateTime Approver1LastNotified = DateTime.Now;
        public int Approver2ID = 0;
        public int Approver2Mode = 0;
        public string Approver2User = String.Empty;
        public string Approver2EmailID = String.Empty;
        public string Approver2MobileNo = String.Empty;
        public bool Approver2IsNotified = false;
        public DateTime Approver2LastNotified = DateTime.Now;
        public int Approver3ID = 0;
        public int Approver3Mode = 0;
        public string Approver3User = String.Empty;
        public string Approver3EmailID = String.Empty;
        public string Approver3MobileNo = String.Empty;
        public bool Approver3IsNotified = false;
        public DateTime Approver3LastNotified = DateTime.Now;
        public int Approver4ID = 0;
        public int Approver4Mode = 0;
        public string Approver4User = String.Empty;
        public string Approver4EmailID = String.Empty;
        public string Approver4MobileNo = String.Empty;
        public bool Approver4IsNotified = false;
        public DateTime Approver4LastNotified = DateTime.Now;
        public int Approver5ID = 0;
        public int Approver5Mode = 0;
        public string Approver5User = String.Empty;
        public string Approver5EmailID = String.Empty;
        public string Approver5MobileNo = String.Empty;
        public bool Approver5IsNotified = false;
        public DateTime Approver5LastNotified = DateTime.Now;
        /// <summary>
        /// Per-level status is kept apart from the approver identity fields above it; slot N's
        /// identity and status share the digit N.
        /// </summary>
        public int Approver1Status = 0;
        public DateTime Approver1StutusOn = DateTime.Now;
        public string Approver1StatusFrom = String.Empty;
        public string Approver1StatusComment = String.Empty;
        public int Approver1StatusSessionID = 0;
        public int Approver2Status = 0;
        public DateTime Approver2StutusOn = DateTime.Now;
        public string Approver2StatusFrom = String.Empty;
        public string Approver2StatusComment = String.Empty;
        public int Approver2StatusSessionID = 0;
        public int Approver3Status = 0;
        public DateTime Approver3StutusOn = DateTime.Now;
        public string Approver3StatusFrom = String.Empty;
        public string Approver3StatusComment = String.Empty;
        public int Approver3StatusSessionID = 0;
        public int Approver4Status = 0;
        public DateTime Approver4StutusOn = DateTime.Now;
        public string Approver4StatusFrom = String.Empty;
        public string Approver4StatusComment = String.Empty;
        public int Approver4StatusSessionID = 0;
        public int Approver5Status = 0;
        public DateTime Approver5StutusOn = DateTime.Now;
        public string Approver5StatusFrom = String.Empty;
        public string Approver5StatusComment = String.Empty;
        public int Approver5StatusSessionID = 0;
        public int AccessType = 0;
        /// <summary>
        /// The requested window (FromTime/ToTime), its length split into day, hour, minute and
        /// second parts, and the allowed window are all stored separately; nothing here derives one
        /// from another.
        /// </summary>
        public DateTime FromTime = DateTime.Now;
        public DateTime ToTime = DateTime.Now;
        public int Duration_DD = 0;
        public int Duration_HH = 0;
        public int Duration_MM = 0;
        public int Duration_SS = 0;
        public DateTime AllowedFromTime = DateTime.Now;
        public DateTime AllowedToTime = DateTime.Now;
        public int CurrentStatus = 0;
        /// <summary>
        /// Zero-based: level 0 points at approver slot 1 (see CurrentApproverUserID).
        /// </summary>
        public int CurrentLevel = 0;
        /// <summary>
        /// The action fields hold the data sent, the result received, the expected result, a
        /// success flag, the time and any error text for the action carried out.
        /// </summary>
        public string ActionData = String.Empty;
        public string ActionResult = String.Empty;
        public string ActionResultExpected = string.Empty;
        public bool ActionIsSuccess = false;
        public DateTime ActionOn = System.DateTime.Now;
        public string ActionError = String.Empty;

        public string FreeField1 = String.Empty;
        public string FreeField2 = String.Empty;
        public string FreeField3 = String.Empty;
        public string FreeField4 = String.Empty;
        public string FreeField5 = String.Empty;
        public string FreeField6 = String.Empty;
        public string FreeField7 = String.Empty;
        public string FreeField8 = String.Empty;
        public string FreeField9 = String.Empty;
        public string FreeField10 = String.Empty;
        public string FreeField11 = String.Empty;
        public string FreeField12 = String.Empty;
        public string FreeField13 = String.Empty;
        public string FreeField14 = String.Empty;
        public string FreeField15 = String.Empty;

        public bool IsSpecificTime = false;
        public DateTime SpecificTimeFrom = DateTime.Now;
        public DateTime SpecificTimeTo = DateTime.Now;
        public string SpecificTimeDays = String.Empty;
        public bool IsSpecificIPAddress = false;
        public string SpecificIPAddress = String.Empty;
        public bool IsSpecificAccountID = false;
        public string SpecificAccountID = String.Empty;
        public bool IsSpecificUserID = false;
        public string SpecificUserID = String.Empty;
        public bool IsSendEmailNotificationsToRequester = false;
        public bool IsSendSMSNotificationsToRequester = false;
        public string SMSContent = String.Empty;
        /// <summary>
        /// Flags copied onto the transaction; this class gives them no behavior.
        /// </summary>
        public bool IsAllServicesAssigned = false;
        public bool IsVaultService = false;

        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();


        public string ServerTypes = String.Empty;


        /// <summary>
        /// Maps the zero-based CurrentLevel onto the one-based approver slots.
        /// </summary>
        public int CurrentApproverUserID
        {

            get
            {
                // Example: CurrentLevel 2 returns Approver3ID. Any level outside 0 to 4, negative
                // or past the fifth slot, returns 0, which is also the value of an unassigned
                // slot.
                if (CurrentLevel == 0) return Approver1ID;
                else if (CurrentLevel == 1) return Approver2ID;
                else if (CurrentLevel == 2) return Approver3ID;
                else if (CurrentLevel == 3) return Approver4ID;
                else if (CurrentLevel == 4) return Approver5ID;
                else return 0;

            }
        }


    }



    /// <summary>
    /// Builds fixed tag strings by concatenation and strips them from text with String.Replace,
    /// without using an XML parser. The private pieces have no setters, so every tag is constant
    /// for the life of the instance.
    /// </summary>
    public class ARCOSWorkflowActionXMLFormat
    {
        private string _XMLTag = "<";
        private string _XMLTagCloser = ">";
        private string _XMLTagCloserSeparator = "/";

        private string _USPName = "USPName";
        private string _USPParam = "USPParam";
        private string _USPParamCount = "USPParamCount";
        private string _USPParamSeparator = "~";

        private string _USPEXPOUT = "USPEXPOUT";
        private string _NewLineValue = "\n";
        private int _MaxXMLFormatTags = 4;

        /// <summary>
        /// Example: USPNameOpen is "&lt;USPName&gt;" and USPNameClose is "&lt;/USPName&gt;"
        /// followed by a newline.
        /// </summary>
        public string USPNameOpen { get { return _XMLTag + _USPName + _XMLTagCloser; } }
        public string USPNameClose { get { return _XMLTag + _XMLTagCloserSeparator + _USPName + _XMLTagCloser + _NewLineValue; } }
        public string GetDataFromXMLData_USPName(string pValue)
        {
            pValue = pValue.Replace(USPEXPOUTOpen, "");
            pValue = pValue.Replace(USPEXPOUTClose.Replace(USPParamSeparatorNewLine, ""), "");
            return pValue;
        }


        public string USPParamCountOpen { get { return _XMLTag + _USPParamCount + _XMLTagCloser; } }
        public string USPParamCountClose { get { return _XMLTag + _XMLTagCloserSeparator + _USPParamCount + _XMLTagCloser + _NewLineValue; } }
        /// <summary>
        /// Example: "&lt;USPParamCount&gt;3&lt;/USPParamCount&gt;" becomes "3". Replace removes
        /// every occurrence, not just the first and last.
        /// </summary>
        public string GetDataFromXMLData_USPParamCount(string pValue)
        {
            pValue = pValue.Replace(USPParamCountOpen, "");
            // The newline is stripped from the close tag before matching, so "</USPParamCount>" is
            // removed whether or not a newline follows it. A newline that does follow stays in the
            // result.
            pValue = pValue.Replace(USPParamCountClose.Replace(USPParamSeparatorNewLine, ""), "");
            return pValue;
        }




        /// <summary>
        /// Unlike the name and count open tags, this one ends with a newline, so the parameter list
        /// starts on its own line.
        /// </summary>
        public string USPParamOpen { get { return _XMLTag + _USPParam + _XMLTagCloser + _NewLineValue; } }
        public string USPParamClose { get { return _XMLTag + _XMLTagCloserSeparator + _USPParam + _XMLTagCloser + _NewLineValue; } }
        /// <summary>
        /// "~" separates the parameters inside the USPParam block.
        /// </summary>
        public string USPParamSeparator { get { return _USPParamSeparator; } }


        public string USPEXPOUTOpen { get { return _XMLTag + _USPEXPOUT + _XMLTagCloser; } }
        public string USPEXPOUTClose { get { return _XMLTag + _XMLTagCloserSeparator + _USPEXPOUT + _XMLTagCloser + _NewLineValue; } }
        /// <summary>
        /// Exposes the newline used in the tags so callers can strip or add it the same way.
        /// </summary>
        public string USPParamSeparatorNewLine { get { return _NewLineValue; } }
        /// <summary>
        /// Returns the fixed private value as it stands; this class never uses it.
        /// </summary>
        public int MaxXMLFormatTags { get { return _MaxXMLFormatTags; } }


    }


    /// <summary>
    /// A workflow matrix rule keyed by object type and operation type, as well as LOB, user group
    /// and service group. Each id has a display name, and each of the five approver slots has email
    /// and mobile contacts.
    /// </summary>
    public class ARCOSWorkFlowMatrix
    {
        public int ID = 0;
        public int ObjectTypeID = 0;
        public String ObjectType = "";
        public int OperationTypeID = 0;
        public String OperationType = "";
        public int ApprovalLevels = 0;
        public bool IsActive = false;
        public string Description = "";
        public int LOBID = 0;
        public String LOB = "";
        public int UserGroupID = 0;
        public String UserGroup = "";
        public int ServiceGroupID = 0;
        public String ServiceGroup = "";
        public int Approver1ID = 0;
        public string Approver1User = String.Empty;
        public int Approver1Mode = 0;
        public string Approver1EmailID = String.Empty;
        public string Approver1MobileNo = String.Empty;
        public int Approver2ID = 0;
        public string Approver2User = String.Empty;
        public int Approver2Mode = 0;
        public string Approver2EmailID = String.Empty;
        public string Approver2MobileNo = String.Empty;
        public int Approver3ID = 0;
        public string Approver3User = String.Empty;
        public int Approver3Mode = 0;
        public string Approver3EmailID = String.Empty;
        public string Approver3MobileNo = String.Empty;
        public int Approver4ID = 0;
        public string Approver4User = String.Empty;
        public int Approver4Mode = 0;
        public string Approver4EmailID = String.Empty;
        public string Approver4MobileNo = String.Empty;
        public int Approver5ID = 0;
        public string Approver5User = String.Empty;
        public int Approver5Mode = 0;
        public string Approver5EmailID = String.Empty;
        public string Approver5MobileNo = String.Empty;
        public string FreeField1 = String.Empty;
        public string FreeField2 = String.Empty;
        public string FreeField3 = String.Empty;
        public string FreeField4 = String.Empty;
        public string FreeField5 = String.Empty;
        public string FreeField6 = String.Empty;
        public string FreeField7 = String.Empty;
        public string FreeField8 = String.Empty;
        public bool IsSpecificTime = false;
        public DateTime SpecificTimeFrom = DateTime.Now;
        public DateTime SpecificTimeTo = DateTime.Now;
        /// <summary>
        /// Formatted once at construction as "dd-MM-yyyy HH:mm"; assigning SpecificTimeFrom/To
        /// later does not update these string copies, or the reverse.
        /// </summary>
        public string SpecificTimeFrom1 = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm");
        public string SpecificTimeTo1 = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm");
        public string SpecificTimeDays = String.Empty;
        public bool IsSpecificIPAddress = false;
        public string SpecificIPAddress = String.Empty;
        public bool IsSpecificAccountID = false;
        public string SpecificAccountID = String.Empty;
        public bool IsSpecificUserID = false;
        public string SpecificUserID = String.Empty;
        public bool IsSendEmailNotificationsToRequester = false;
        public bool IsSendSMSNotificationsToRequester = false;
        public string SMSContent = String.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        /// <summary>
        /// Like ARCOSPRAWFM, the list and the flat approver slots are independent and both have to
        /// be filled by the caller.
        /// </summary>
        public List<ARCOSApproverDetails> ApproverDetails = new List<ARCOSApproverDetails>();

        /// <summary>
        /// Defaults to false, so a matrix opts in to bulk import only when a caller sets it.
        /// </summary>
        public bool IsUseForBulkImport = false;

        public string ServerTypes = String.Empty;
    }
    #endregion

    #region command profiles

    /// <summary>
    /// A command restriction profile with an active date and time window and an optional scheduler
    /// link.
    /// </summary>
    public class CommandProfile
    {
        /// <summary>
        /// The field shares its name with its enum type and starts at that enum's zero value.
        /// </summary>
        public RestrictionType RestrictionType;
        public int ID = 0;
        public string ProfileName = string.Empty;
        public int ProfileIsProcess = 0;
        public int ProfileType = 0;
        /// <summary>
        /// Parsed from a string literal on every construction through Convert.ToDateTime, which
        /// uses the current culture's date rules.
        /// </summary>
        public DateTime RestrictFromDate = Convert.ToDateTime("01-01-2058");
        public DateTime RestrictToDate = Convert.ToDateTime("01-01-2058");
        /// <summary>
        /// The time defaults format the same parsed date as "dd-MM-yyyy HH:mm tt" and parse it back
        /// under the current culture. The *1 string fields keep that formatted text instead of the
        /// DateTime.
        /// </summary>
        public DateTime RestrictFromTime = Convert.ToDateTime(Convert.ToDateTime("01-01-2058").ToString("dd-MM-yyyy HH:mm tt"));
        public DateTime RestrictToTime = Convert.ToDateTime(Convert.ToDateTime("01-01-2058").ToString("dd-MM-yyyy HH:mm tt"));
        public string RestrictFromTime1 = Convert.ToDateTime("01-01-2058").ToString("dd-MM-yyyy HH:mm tt");
        public string RestrictToTime1 = Convert.ToDateTime("01-01-2058").ToString("dd-MM-yyyy HH:mm tt");
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        /// <summary>
        /// SchedulerID is a long, while ID is an int.
        /// </summary>
        public long SchedulerID = 0;
        public string SchedulerName = string.Empty;
    }


    /// <summary>
    /// Turns an ARCOSAppType into a short code by array position.
    /// </summary>
    public static class ARCOSAppTypeName
    {

        /// <summary>
        /// Order matters: the entry at index i serves the enum value whose integer is i + 1.
        /// </summary>
        static string[] strArrTypeName = { "ASC", "ACM", "AWM" };
        public static string GetTypName(ARCOSAppType pValue)
        {

            // Example: a value whose integer is 3 reads index 2 and returns "AWM", and 1 returns
            // "ASC". Any integer below 1 or above 3 throws IndexOutOfRangeException.
            return strArrTypeName[(int)pValue - 1];
        }
    }


    #endregion


}
