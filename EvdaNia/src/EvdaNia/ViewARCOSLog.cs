/*
 * Defines parameter holders for log and report views, plus one log-entry type. Every Params-style
 * class carries a FilterFrom/FilterTo pair, and most add user, service, group and admin-context
 * filters. All of these are strings defaulting to empty, and this code does no parsing or checking
 * of dates, ids or flags. ARCOSLogs differs: it uses auto-properties that start as null rather
 * than empty.
 */
namespace EvdaNia
{
    /// <summary>
    /// Filters for the ARCOS log view: date range, user, object and operation types, viewer admin
    /// context and a service IP address.
    /// </summary>
    public class ViewARCOSLogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string ObjectType = "";
        public string OperationType = "";
        /// <summary>
        /// IsGroupAdmin, UserIDViewBy and AdminServiceGroupID recur in eight of these classes,
        /// always as strings, so IsGroupAdmin is text here rather than a bool.
        /// </summary>
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
        public string ServiceIPAddress = "";
    }

    /// <summary>
    /// Envelope log filters: date range, service type and the viewer's admin context.
    /// </summary>
    public class ViewEnvelopeLogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string ServiceType = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
    }

    /// <summary>
    /// Service log filters: the common set plus an IP address and service and user group ids.
    /// </summary>
    public class ViewServiceLogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string IpAddress = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
        public string ServiceGroupID = "";
        public string UserGroupID = "";
    }

    public class ViewUserAccessLogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
    }

    /// <summary>
    /// Deactivated is stored as text like the other filters rather than as a bool.
    /// </summary>
    public class ViewUserActivityStatusParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string Deactivated = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
    }

    /// <summary>
    /// Holds only a date range, a user name and a reference number, with none of the admin-context
    /// fields.
    /// </summary>
    public class ServiceReferenceLogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string ReferenceNo = "";
    }

    /// <summary>
    /// Keeps plain and encrypted variants of the user name and service description side by side as
    /// separate strings.
    /// </summary>
    public class ViewServiceAccessLogParams
    {
        public string ActionType = "";
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        /// <summary>
        /// Setting UserName does not update UserNameEncrypted, and the same holds for the
        /// description pair; nothing here keeps the two in step.
        /// </summary>
        public string UserNameEncrypted = "";
        public string UserID = "";
        public string ServiceIpAddress = "";
        public string ServiceIpDescription = "";
        public string ServiceIpDescriptionEncrypted = "";
        public string ServiceID = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
        public string ServiceGroupID = "";
        public string UserGroupID = "";
        public string ReferenceNo = "";
        public string ServiceTypeID = "";
        public string ServiceTypeDescription = "";
        public string LOBID = "";
    }

    /// <summary>
    /// Repeats every field of ViewServiceAccessLogParams in the same order and adds SelectionType
    /// and gSelectFromListSelectedGroupID. It does not inherit from that class, so a change to one
    /// does not reach the other.
    /// </summary>
    public class ManageServicePassword
    {
        public string ActionType = "";
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string UserNameEncrypted = "";
        public string UserID = "";
        public string ServiceIpAddress = "";
        public string ServiceIpDescription = "";
        public string ServiceIpDescriptionEncrypted = "";
        public string ServiceID = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
        public string ServiceGroupID = "";
        public string UserGroupID = "";
        public string ReferenceNo = "";
        public string ServiceTypeID = "";
        public string ServiceTypeDescription = "";
        public string LOBID = "";
        public string SelectionType = "";
        /// <summary>
        /// Defaults to "0" rather than empty; it is the only field in these parameter classes with
        /// a non-empty default.
        /// </summary>
        public string gSelectFromListSelectedGroupID = "0";
    }

    /// <summary>
    /// Has the same base fields as ViewServiceAccessLogParams plus workflow ids and the approver's
    /// name and id; it is also standalone rather than derived.
    /// </summary>
    public class UserAndServerRequestLogsParams
    {
        public string ActionType = "";
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string UserNameEncrypted = "";
        public string UserID = "";
        public string ServiceIpAddress = "";
        public string ServiceIpDescription = "";
        public string ServiceIpDescriptionEncrypted = "";
        public string ServiceID = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
        public string ServiceGroupID = "";
        public string UserGroupID = "";
        public string ReferenceNo = "";
        public string ServiceTypeID = "";
        public string ServiceTypeDescription = "";
        public string LOBID = "";
        public string WorkFlowID = "";
        public string WorkFlowUID = "";
        public string ApproverUserName = "";
        public string ApproverID = "";
    }

    /// <summary>
    /// Holds only a date range.
    /// </summary>
    public class ViewPasswordChangeLogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
    }

    /// <summary>
    /// Holds only a date range, with the same shape as ViewPasswordChangeLogParams.
    /// </summary>
    public class ViewServerAccessOutsideParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
    }

    /// <summary>
    /// Holds a date range plus an ActionType.
    /// </summary>
    public class ViewUserActicityLogs
    {
        public string ActionType = "";
        public string FilterFrom = "";
        public string FilterTo = "";
    }

    /// <summary>
    /// One log entry: action, error source, type, message and five spare text values. Its
    /// auto-properties start as null rather than the empty strings used elsewhere in this file, so
    /// code reading an unset entry gets null.
    /// </summary>
    public class ARCOSLogs
    {
        public string ActionType { get; set; }
        public string ErrSource { get; set; }
        public string ErrType { get; set; }
        public string ErrMsg { get; set; }
        public string FreeFeild1 { get; set; }
        public string FreeFeild2 { get; set; }
        public string FreeFeild3 { get; set; }
        public string FreeFeild4 { get; set; }
        public string FreeFeild5 { get; set; }
    }
}
