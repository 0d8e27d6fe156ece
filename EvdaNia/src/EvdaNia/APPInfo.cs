/*
 * Configuration and response shapes: URL details with credentials and validity dates, a token
 * reply with session identifiers, application entries, a connection record with session settings,
 * and server password-policy values. Classes built on public fields start strings as empty, while
 * classes built on auto-properties leave strings null until set. None of these classes refers to
 * another, so filling one never fills another.
 */
using System;

namespace EvdaNia
{
    /// <summary>
    /// To Get the SMAS server URL Details
    /// </summary>
    public class APPURLDetails
    {
        /// <summary>
        /// These dates have no initializer, so an unset instance holds DateTime.MinValue in both.
        /// </summary>
        public DateTime EffectiveDate;
        public DateTime ExpiryDate;
        public int ID=0;
        public string ActionType=string.Empty;
        public string Username=string.Empty;
        public string Password=string.Empty;
        public string Token=string.Empty;
        public string URL=string.Empty;
        public string Port=string.Empty;
        public bool Isactive=false;
        public string DWHURL=string.Empty;
    }
    public class ImageBasedJSONResponse
    {
        /// <summary>
        /// The names are lowercase with underscores, so a serializer that matches names exactly
        /// maps JSON keys of that spelling; expires_in is a string, not a number.
        /// </summary>
        public string token_type { get; set; }
        public string token { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string ApiBaseURL { get; set; }

        public string ServiceId { get; set; }
        public string UserSessionId { get; set; }
        public string ServiceTypeId { get; set; }
        public string UserId { get; set; }
        public string ServiceSessionId { get; set; }
        public string ExePath { get; set; }
        public string ExeName { get; set; }

    }
    /// <summary>
    /// To Get the AppList values
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Port1 and Port2 are strings, so nothing here rejects a non-numeric port; id starts at 0
        /// and both flags at false.
        /// </summary>
        public string ActionType { get; set; }
        public string AppCode { get; set; }
        public string ApplicationName { get; set; }
        public string URL { get; set; }
        public string UserName { get; set; }
        public string IpAddress { get; set; }
        public string Port1 { get; set; }
        public string Port2 { get; set; }
        public bool IsSSL { get; set; }
        public int id { get; set; }
        public bool IsActive { get; set; }
    }
    public class RDPSServerdetails
    {
        /// <summary>
        /// No initializers, so every string here is null and every flag false until assigned.
        /// </summary>
        public string RDPSRequesterId { get; set; }
        public string RDPSId { get; set; }
        public bool IsRDPSConnection { get; set; }

        /// <summary>
        /// This block repeats AppSettings member by member, minus ActionType and without
        /// inheritance, so values must be copied one field at a time.
        /// </summary>
        public string AppCode { get; set; }
        public string ApplicationName { get; set; }
        public string URL { get; set; }
        public string UserName { get; set; }
        public string IpAddress { get; set; }
        public string Port1 { get; set; }
        public string Port2 { get; set; }
        public bool IsSSL { get; set; }
        public int id { get; set; }
        public bool IsActive { get; set; }


        public string SessionId { get; set; }
        /// <summary>
        /// The durations and the waiting limit are strings with no unit stated, while
        /// MaxRetryAttempts is an int that starts at 0.
        /// </summary>
        public string DefaultSessionDuration { get; set; }
        public string MaxSessionDuration { get; set; }
        public string MinSessionDuration { get; set; }
        public string SessionExtendNotification { get; set; }
        public string MaxConfirmationWaiting { get; set; }
        public bool IsVideoEnabled { get; set; }
        public int MaxRetryAttempts { get; set; }
        public string DRIpAddress { get; set; }
        public string DRPort { get; set; }
        public string DRFilePort { get; set; }


        
    }


    /// <summary>
    /// To Get the Server Parameters
    /// </summary>
    public class ServersParameters
    {
        /// <summary>
        /// Numbers default to 0 and flags to false, so an instance never filled in reads as every
        /// option off.
        /// </summary>
        public int ServiceID = 0;
        public int ServiceTypeVersion = 0;
        public bool AllowPasswordChange = false;
        public bool AllowPasswordChangeOnSessionDisconnection = false;
        public int MinimumPasswordAge = 0;
        public int MaximumPasswordAge = 0;
        public bool UseGlobalPasswordPolicy = false;
        public int PasswordPolicyToUse = 0;
        /// <summary>
        /// The free fields start as empty strings, the same value as string.Empty used elsewhere.
        /// </summary>
        public string FreeField1 = "";
        public string FreeField2 = "";
        public string FreeField3 = "";
        public string FreeField4 = "";
        public string FreeField5 = "";
        public string FreeField6 = "";
        public string FreeField7 = "";
        public string FreeField8 = "";
    }
}
