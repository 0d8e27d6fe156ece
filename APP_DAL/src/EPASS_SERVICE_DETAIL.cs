/*
 * Declares plain data holders with no behavior. ServiceDetail describes one connectable service:
 * its host, credentials, optional gateway, launch settings, per-session state and lists of
 * restricted commands and processes. RestrictedProcesses is one process rule held in those lists.
 * ssoServiceCommands is one command restriction with a profile id and a date range. None of these
 * classes validates or converts values, so format and required-field rules live in the code that
 * fills and reads them.
 */
using System;
using System.Collections.Generic;

namespace APP_DAL
{
    public class ServiceDetail
    {
        /// <summary>
        /// This is a public field, not a property, so code that reflects over properties alone will
        /// not see it.
        /// </summary>
        public string OfflineServiceId;
        public string ServiceId { get; set; }
        public string ServiceTypeId { get; set; }
        public string ServiceTempName { get; set; }
        public string ServiceType { get; set; }
        public string IpAddress { get; set; }
        public string HostName { get; set; }
        public string ServiceDomain { get; set; }
        public string ServiceDisplayName { get; set; }
        public string ServiceSessionId { get; set; }
        public string ServiceWindowTitle { get; set; }
        /// <summary>
        /// Port is held as text, as is GatewayServerPort, so numeric parsing and range checks fall
        /// to the caller.
        /// </summary>
        public string Port { get; set; }
        public string ServiceUsername { get; set; }
        public string ServicePassword { get; set; }
        public string ServiceSubType { get; set; }
        public string Description { get; set; }
        public bool UseGatewayServer { get; set; }
        public string GatewayServerIp { get; set; }
        public string GatewayServerPort { get; set; }
        public string GatewayServerUsername { get; set; }
        public string GatewayServerPassword { get; set; }
        public string PuttyWebServiceUrl { get; set; }
        public string LaunchParameters { get; set; }
        public bool IsEnableVideoLog { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        /// <summary>
        /// Neither list is created here, so both stay null until assigned and readers must check
        /// before iterating.
        /// </summary>
        public List<string> RestrictedCommands { get; set; }
        public List<RestrictedProcesses> RestrictedProcesses { get; set; }
        public String tagName { get; set; }
        public String LOBName { get; set; }
        public int LOBId { get; set; }
        public string ServiceRename { get; set; }
        public string IconString { get; set; }

        public string Color { get; set; }
        public string APPEXE { get; set; }
        public int AccessType { get; set; }

        public int OneTimeServiceId { get; set; }
        public double Timedifference { get; set; }
        public bool TimeOutWarningShown { get; set; }
        /// <summary>
        /// If never assigned, this holds DateTime.MinValue.
        /// </summary>
        public DateTime SessionStart { get; set; }
        public bool SessionEnd { get; set; }
        public bool OpenInFrame { get; set; }
        public string ReconcileStatus { get; set; }
        public bool ValidateUserSession { get; set; }
    }

    public class RestrictedProcesses
    {
        public string ProcessExecutable { get; set; }
        public string ProcessTitle { get; set; }
        /// <summary>
        /// This flag is a string rather than a bool, so the code that reads it decides which values
        /// count as true.
        /// </summary>
        public string IsProcessWhiteList { get; set; }
        public string ProcessPath { get; set; }
        public string ProcessName { get; set; }
        public string ProcessMD5 { get; set; }
        public string ProcessCommand { get; set; }
    }

    public class ssoServiceCommands
    {

        public Int64 ssc_id;
        public Int64 profile_id;
        public String ssh_command;
        /// <summary>
        /// Both bounds are plain strings with no format enforced here, so comparing them needs
        /// parsing first.
        /// </summary>
        public String restrict_from_date;
        public String restrict_to_date;
    }
}
