/*
 * Carries one access request for a user against a service: timing and duration, request and
 * reference details, approval workflow state for five numbered approvers plus an ad-hoc one,
 * session counts, revocation data and display values such as user name, host and IP. Its one piece
 * of logic, CurrentApproverUserID, maps the current approval level onto the matching approver's
 * ID. Everything else is public fields whose defaults are set when the object is built.
 */
using System;
using System.Collections.Generic;

namespace EvdaNia
{
    public class UserAndServerRequest
    {
        //Variables
        public int ID = 0;
        public int RefID = 0;
        public int ServiceID = 0;
        public int UserID = 0;
        public int AccessTypeID = 0;
        public string Description = string.Empty;
        /// <summary>
        /// FromTime, ToTime and the other DateTime fields all start at DateTime.Now, so an unset
        /// date cannot be told apart from the moment the request object was created.
        /// </summary>
        public DateTime FromTime = System.DateTime.Now;
        public DateTime ToTime = System.DateTime.Now;
        /// <summary>
        /// The requested duration is split across four fields for days, hours, minutes and seconds,
        /// each 0 by default; nothing here normalizes them, so 90 in Duration_MM stays 90 rather
        /// than becoming 1 hour 30.
        /// </summary>
        public int Duration_DD = 0;
        public int Duration_HH = 0;
        public int Duration_MM = 0;
        public int Duration_SS = 0;
        public string AllowedDays = string.Empty;
        public int RequestTypeID = 0;
        public string RequestOtherDetails = string.Empty;
        public int ReferenceTypeID = 0;
        public string ReferenceDetails = string.Empty;
        public DateTime RequestedOn = System.DateTime.Now;
        public string VerificationCode = string.Empty;
        public string UID = string.Empty;
        /// <summary>
        /// Starts at 1, unlike the per-approver status codes, which start at 0.
        /// </summary>
        public int ApprovalStatusID = 1;
        public int UserLogInID = 0;
        public bool IsActive = false;
        public string OriginalValues = string.Empty;
        public int ChangeLevel = 0;
        public string ChangedValues = string.Empty;
        public string ChangedBy = string.Empty;
        public string ChangedByComment = string.Empty;
        public DateTime ChangedOn = System.DateTime.Now;
        public string AssignedBy = string.Empty;
        public string AssignedByComment = string.Empty;
        public DateTime AssignedOn = System.DateTime.Now;
        public int TerminateAfterDuration = 0;
        public int AllowSessionExtension = 0;
        public int SessionExtensionRef = 0;
        /// <summary>
        /// One session is allowed and none taken by default; this class does not compare the two
        /// counts.
        /// </summary>
        public int NoOfSessionsAllowed = 1;
        public int NoOfSessionsTaken = 0;
        public int WorkFlowIDToBeUsed = 0;
        /// <summary>
        /// ApprovalLevels and CurrentApprovalLevel both start at 0, which CurrentApproverUserID
        /// maps to no approver.
        /// </summary>
        public int ApprovalLevels = 0;
        public int CurrentApprovalLevel = 0;

        public string RequestedAccessType = string.Empty;
        public DateTime AccessDurationFromDate = System.DateTime.Now;
        public DateTime AccessDurationToDate = System.DateTime.Now;
        public string AccessDurationTime = string.Empty;
        public string AccessPeriod = string.Empty;

        //Approval Status
        public int Approver1ID = 0;
        /// <summary>
        /// Each numbered approver slot, 1 to 5, repeats the same set: ID, mode defaulting to 1,
        /// user and contact details, notified flag and time, status code defaulting to 0, status
        /// time, source, comment and session ID.
        /// </summary>
        public int Approver1Mode = 1;
        public string Approver1User = string.Empty;
        public string Approver1Email = string.Empty;
        public string Approver1Mobile = string.Empty;
        public bool Approver1IsNotified = false;
        public DateTime Approver1LastNotified = System.DateTime.Now;
        public int Approver1Status = 0;
        public DateTime Approver1StutusOn = System.DateTime.Now;
        public string Approver1StatusFrom = string.Empty;
        public string Approver1StatusComment = string.Empty;
        public int Approver1StatusSessionID = 0;

        public int Approver2ID = 0;
        public int Approver2Mode = 1;
        public string Approver2User = string.Empty;
        public string Approver2Email = string.Empty;
        public string Approver2Mobile = string.Empty;
        public bool Approver2IsNotified = false;
        public DateTime Approver2LastNotified = System.DateTime.Now;
        public int Approver2Status = 0;
        public DateTime Approver2StutusOn = System.DateTime.Now;
        public string Approver2StatusFrom = string.Empty;
        public string Approver2StatusComment = string.Empty;
        public int Approver2StatusSessionID = 0;

        public int Approver3ID = 0;
        public int Approver3Mode = 1;
        public string Approver3User = string.Empty;
        public string Approver3Email = string.Empty;
        public string Approver3Mobile = string.Empty;
        public bool Approver3IsNotified = false;
        public DateTime Approver3LastNotified = System.DateTime.Now;
        public int Approver3Status = 0;
        public DateTime Approver3StutusOn = System.DateTime.Now;
        public string Approver3StatusFrom = string.Empty;
        public string Approver3StatusComment = string.Empty;
        public int Approver3StatusSessionID = 0;

        public int Approver4ID = 0;
        public int Approver4Mode = 1;
        public string Approver4User = string.Empty;
        public string Approver4Email = string.Empty;
        public string Approver4Mobile = string.Empty;
        public bool Approver4IsNotified = false;
        public DateTime Approver4LastNotified = System.DateTime.Now;
        public int Approver4Status = 0;
        public DateTime Approver4StutusOn = System.DateTime.Now;
        public string Approver4StatusFrom = string.Empty;
        public string Approver4StatusComment = string.Empty;
        public int Approver4StatusSessionID = 0;

        public int Approver5ID = 0;
        public int Approver5Mode = 1;
        public string Approver5User = string.Empty;
        public string Approver5Email = string.Empty;
        public string Approver5Mobile = string.Empty;
        public bool Approver5IsNotified = false;
        public DateTime Approver5LastNotified = System.DateTime.Now;
        public int Approver5Status = 0;
        public DateTime Approver5StutusOn = System.DateTime.Now;
        public string Approver5StatusFrom = string.Empty;
        public string Approver5StatusComment = string.Empty;
        public int Approver5StatusSessionID = 0;

        /// <summary>
        /// The ad-hoc slot mirrors the numbered ones but has no level number, so
        /// CurrentApproverUserID never returns it.
        /// </summary>
        public int ApproveradhocID = 0;
        public int ApproveradhocMode = 1;
        public string ApproveradhocUser = string.Empty;
        public string ApproveradhocEmail = string.Empty;
        public string ApproveradhocMobile = string.Empty;
        public bool ApproveradhocIsNotified = false;
        public DateTime ApproveradhocLastNotified = System.DateTime.Now;
        public int ApproveradhocStatus = 0;
        public DateTime ApproveradhocStutusOn = System.DateTime.Now;
        public string ApproveradhocStatusFrom = string.Empty;
        public string ApproveradhocStatusComment = string.Empty;
        public int ApproveradhocStatusSessionID = 0;

        public DateTime AllowedFromTime = System.DateTime.Now;
        public DateTime AllowedToTime = System.DateTime.Now;
        public DateTime RevokedOn = System.DateTime.Now;
        public string RevokeReason = string.Empty;

        /// <summary>
        /// Starts as an empty, non-null list; it is separate from the flat Approver fields and
        /// nothing here keeps the two in step.
        /// </summary>
        public List<ARCOSApproverDetails> ApproverDetails = new List<ARCOSApproverDetails>();
        /// <summary>
        /// Returns the ID of the approver whose slot number equals CurrentApprovalLevel; for
        /// example, level 3 with Approver3ID set to 42 yields 42, while level 0, 6 or any negative
        /// value yields 0.
        /// </summary>
        public int CurrentApproverUserID { get { switch (CurrentApprovalLevel) { case 1: return Approver1ID; case 2: return Approver2ID; case 3: return Approver3ID; case 4: return Approver4ID; case 5: return Approver5ID; default: return 0; } } }
        public int CommandProfileID = 0;

        public string UserName = string.Empty;
        public string Domain = string.Empty;
        public string IPAddress = string.Empty;
        public string HostName = string.Empty;
        public string ServiceUserName = string.Empty;

        /// <summary>
        /// One command-profile comment per approver slot, matching the five numbered slots and the
        /// ad-hoc one.
        /// </summary>
        public string Approver1CommandProfileComment = string.Empty;
        public string Approver2CommandProfileComment = string.Empty;
        public string Approver3CommandProfileComment = string.Empty;
        public string Approver4CommandProfileComment = string.Empty;
        public string Approver5CommandProfileComment = string.Empty;
        public string ApproveradhocCommandProfileComment = string.Empty;

        public string ForwardedBy = string.Empty;
        public string DisplayName = string.Empty;
        public string Freefield1 = String.Empty;

        /// <summary>
        /// An int code defaulting to 0, distinct from the ServiceType type that ServiceTypeCF
        /// takes.
        /// </summary>
        public int ServiceType = 0;
    }
}
