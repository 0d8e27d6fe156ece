using System;

namespace EvdaNia
{
    /// <summary>
    /// One alert notification rule (sso_alert_notification_master, anm_*): what object and
    /// operation it watches, for which LOB, groups, users and services, how it is sent and when.
    /// </summary>
    public class AlertNotificationMaster
    {
        public int ID = 0;
        public string Name = string.Empty;
        public string Description = string.Empty;
        public AlertNotificationMode Mode = AlertNotificationMode.None;
        public int ObjectType = 0;
        public int OperationType = 0;
        public int ServiceType = 0;
        public int LOBProfile = 0;
        public int UserGroup = 0;
        public int ServiceGroup = 0;
        public int Users = 0;
        public int Services = 0;
        public string Command = string.Empty;
        public int Fromtime = 0;
        public int Totime = 0;
        public bool IsSendToGroupAdmin = false;
        public long ThresholdValue = 0;
        public long Interval = 0;
    }

    /// <summary>
    /// One configured alert (aca_*): its rule, who it goes to and its time window.
    /// </summary>
    public class AlertNotificationConfig
    {
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
        public AlertNotificationMaster AlertNotificationMaster = new AlertNotificationMaster();
        public int AlertToID = 0;
        public string AlertToEmail = string.Empty;
        public DateTime FromTime;
        public DateTime Totime;
    }
}
