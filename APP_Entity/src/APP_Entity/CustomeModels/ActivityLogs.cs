/*
 * Declares data carriers with no behavior, except ARCOSLogManagerSettings, which backs each
 * property with a defaulted private field and derives BackupFolderPathNFolder from two of them.
 * Most classes expose auto-properties. ImageSessionLog, ServiceDetailsBySessionId and
 * RequestRestrictedProcess use public fields instead, and ImageSessionLog gives several of them
 * initializers. ServiceDetailsBySessionId holds a List of RequestRestrictedProcess, and the
 * settings class holds the LogImageType and LogOrderType enums. RdpEliminationDefaults is static,
 * so its values are state shared across the whole application domain. No member here validates or
 * converts a value.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;

namespace APP_Entity.CustomeModels
{
    class ActivityLogs
    {
    }
    /// <summary>
    /// Two required ids and two optional numbers; the long? members are null until set, so an unset
    /// value can be told apart from 0.
    /// </summary>
    public class sso_service_text_logCompleted
    {
        public long toc_id { get; set; }
        public long ssl_log_id { get; set; }
        public long? stlc_isOCRDone { get; set; }
        public long? stlc_isError { get; set; }
    }
    /// <summary>
    /// al_id is the only required value. Every other numeric member is nullable, and every
    /// date-like member (PsrActivity_Timestamp, ServerAccessDateTime, InsertedDate) is a string, so
    /// no date parsing or format check happens when it is filled or read.
    /// </summary>
    public class sso_user_activityLog
    {
        public long al_id { get; set; }
        public long? sessionid { get; set; }
        public string al_type { get; set; }
        public string ActionPerformed { get; set; }
        public string PsrMouseKeys { get; set; }
        public string PsrKeyboardKeys { get; set; }
        public string PsrApplication_name { get; set; }
        public string PsrActivity_Details { get; set; }
        public string PsrActivity_Timestamp { get; set; }
        public string PsrActivity_Image { get; set; }
        /// <summary>
        /// The batch id is text, while the row within it is a nullable number.
        /// </summary>
        public string PsrBatchID { get; set; }
        public long? PsrBatchRowID { get; set; }
        public long? PsrProcessId { get; set; }
        public string PsrUser { get; set; }
        public string FwFileName { get; set; }
        public string FwFilePath { get; set; }
        public string FwOldFileName { get; set; }
        public string ServerIPAddress { get; set; }
        public string DomainName { get; set; }
        public string ServerAccessDateTime { get; set; }
        public string ClientHostName { get; set; }
        public string ClientIPAddress { get; set; }
        public string ClientUserName { get; set; }
        public long? IsEmailSent { get; set; }
        /// <summary>
        /// Five free-form string slots; this class gives them no meaning of their own.
        /// </summary>
        public string FreeField1 { get; set; }
        public string FreeField2 { get; set; }
        public string FreeField3 { get; set; }
        public string FreeField4 { get; set; }
        public string FreeField5 { get; set; }
        public long? Userid { get; set; }
        public string InsertedDate { get; set; }
        public long? imagecounter { get; set; }
    }

    /// <summary>
    /// Id, optional sub-id and three value strings. Because default, min and max are text,
    /// comparing them needs a parse first: as strings "10" sorts before "9", but as numbers it does
    /// not.
    /// </summary>
    public class APIConfiguration
    {
        public long ArcosConfigId { get; set; }
        public long? ArcosConfigSubId { get; set; }
        public string ArcosConfigDescription { get; set; }
        public string ArcosConfigDefaultValue { get; set; }
        public string ArcosConfigMinValue { get; set; }
        public string ArcosConfigMaxValue { get; set; }
    }
    /// <summary>
    /// The IP range bounds sls_fromip and sls_toip and the created/modified stamps are all strings.
    /// sls_isactive is a nullable number, not a bool, so null, 0 and any other value are three
    /// distinct states.
    /// </summary>
    public class ArcosConfigSLS
    {
        public long sls_id { get; set; }
        public string sls_description { get; set; }
        public string sls_fromip { get; set; }
        public string sls_toip { get; set; }
        public string sls_url { get; set; }
        public long? sls_isactive { get; set; }
        public string sls_freefield1 { get; set; }
        public string sls_freefield2 { get; set; }
        public string sls_freefield3 { get; set; }
        public string sls_freefield4 { get; set; }
        public string sls_created_by { get; set; }
        public string sls_created_on { get; set; }
        public string sls_modified_by { get; set; }
        public string sls_modified_on { get; set; }
    }
    /// <summary>
    /// The flags are bool, but sizes, quality and interval are strings. ARCOSLogManagerSettings
    /// holds Width, Height and ImageQuality as int, so moving a value between the two needs a parse
    /// or a ToString.
    /// </summary>
    public class VideoLogSetting
    {
        public bool IsRDPRecordCompression { get; set; }
        public string RDPImageWidthInDB { get; set; }
        public string RDPImageHeightInDB { get; set; }
        public string RDPRecordQuality { get; set; }
        public bool RDPRecordIsEnabled { get; set; }
        public string RDPSessionLogInterval { get; set; }
        public string ARCOSWindowMinWidth { get; set; }
        public string ARCOSWindowMinHeight { get; set; }
        public bool IsSsmEnabled { get; set; }
    }
    /// <summary>
    /// Pairs a service id with a log id; both are non-nullable, so a fresh instance reports 0 for
    /// each.
    /// </summary>
    public class ServiceLog
    {
        public long ssl_service_id { get; set; }
        public long ssl_id { get; set; }
    }
    /// <summary>
    /// Same member names as CommandsessionLog2, but here the login and logout times are DateTime?,
    /// so they are null when unknown and hold real date values rather than text.
    /// </summary>
    public class CommandsessionLog
    {
        public string pAuthKey { get; set; }
        public string pCommandTyped { get; set; }
        public string pCommandResponse { get; set; }
        public long pSessionID { get; set; }
        public DateTime? pUserLastLoggedIn { get; set; }
        public DateTime? pUserLastLoggedOut { get; set; }
        public string pUserRegion { get; set; }
    }
    /// <summary>
    /// Text-typed twin of CommandsessionLog: pUserLastLoggedIn and pUserLastLoggedOut are strings,
    /// so mapping between the two classes needs a date parse or a format in one direction.
    /// </summary>
    public class CommandsessionLog2
    {
        public string pAuthKey { get; set; }
        public string pCommandTyped { get; set; }
        public string pCommandResponse { get; set; }
        public long pSessionID { get; set; }
        public string pUserLastLoggedIn { get; set; }
        public string pUserLastLoggedOut { get; set; }
        public string pUserRegion { get; set; }
    }
    /// <summary>
    /// Both ids are required longs here. UserCommands declares the same ssc_id/sst_id/ssh_command
    /// shape but with sst_id nullable.
    /// </summary>
    public class RestrictedCommand
    {
        public long ssc_id { get; set; }
        public long sst_id { get; set; }
        public string ssh_command { get; set; }
        public string restriction_type { get; set; }
    }
    /// <summary>
    /// Holds a single command string and nothing else.
    /// </summary>
    public class CriticalCommands
    {
        public string acc_command { get; set; }
    }

    /// <summary>
    /// ssv_serviceid is a string here but a long in SshKeyVault, which carries these same key
    /// fields; copying between the two needs a conversion.
    /// </summary>
    public class SSHKey
    {
        public string ssv_serviceid { get; set; }
        public string ssv_sshkey_putty_encrypted { get; set; }
        public string ssv_passphrase { get; set; }
    }

    /// <summary>
    /// Close to CommandsessionLog2, but with its own id, a nullable session id and an extra
    /// timestamp, all times held as strings.
    /// </summary>
    public class offlineSShLogs
    {
        public long id { get; set; }
        public string pAuthKey { get; set; }
        public string pCommandTyped { get; set; }
        public string pCommandResponse { get; set; }
        /// <summary>
        /// Nullable here, while the pSessionID of CommandsessionLog is a required long.
        /// </summary>
        public long? pSessionID { get; set; }
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
    }

    /// <summary>
    /// Same id, sub-id, description and default/min/max layout as APIConfiguration under aps_
    /// names, plus a grouping string and a nullable input-type number.
    /// </summary>
    public class SSO_Arcos_Config
    {
        public long aps_id { get; set; }
        public long? aps_id_subid { get; set; }
        public string aps_description { get; set; }
        public string aps_defaultvalue { get; set; }
        public string aps_minvalue { get; set; }
        public string aps_maxvalue { get; set; }
        public string aps_grouping { get; set; }
        public long? aps_input_type { get; set; }
    }

    /// <summary>
    /// Holds a response both as text (CommandResponse) and as raw bytes (CommandResponseByte). The
    /// isFile and isFileEncrypted flags default to false, and TimeStamp defaults to null.
    /// </summary>
    public class CommandTextData
    {
        /// <summary>
        /// SessionId is int while SequenceId is long, so a session id above int.MaxValue
        /// (2147483647) cannot be stored in this class.
        /// </summary>
        public int SessionId { get; set; }
        public long SequenceId { get; set; }
        public string CommandTyped { get; set; }
        public string CommandResponse { get; set; }
        public byte[] CommandResponseByte { get; set; }
        public string FileName { get; set; }
        public bool isFile { get; set; }
        public bool isFileEncrypted { get; set; }
        public DateTime? TimeStamp { get; set; }
    }
    /// <summary>
    /// A separate type from APP_Entity.Domains, even though both hold DomainId and DomainName
    /// strings. Code that imports both namespaces must qualify the name.
    /// </summary>
    public class Domains
    {
        public string DomainId { get; set; }
        public string DomainName { get; set; }
    }
    /// <summary>
    /// The field initializers give a new instance empty strings rather than nulls. IsCommandLogData
    /// and ParameterEncryption start true, the other flags start false, and ImageLog starts null.
    /// </summary>
    public class ImageSessionLog
    {
        public string SessionID = "";
        public string CommandTyped = "";
        public string CommandResponse = "";
        public byte[] ImageLog;
        public bool IsCommandLogData = true;
        public string LogNo = "";
        public string ImageFileName = "";
        /// <summary>
        /// Set from DateTime.Now, in local time, when the object is constructed, not when it is
        /// used; IsCustomLogDateTime below starts false.
        /// </summary>
        public DateTime LogDateTime = DateTime.Now;
        public bool IsCustomLogDateTime = false;
        public bool ParameterEncryption = true;
        public bool IsSSM = false;
        /// <summary>
        /// Auto-property with no initializer, so it reads 0 until assigned; nothing here derives it
        /// from LogDateTime.
        /// </summary>
        public double DateTimeInMillisecond { get; set; }

        public bool ImageCompressionEnable = false;
        /// <summary>
        /// Starts at 0; nothing in this class links it to LogDateTime or DateTimeInMillisecond.
        /// </summary>
        public long Epcho = 0;
    }

    /// <summary>
    /// Each property is a plain get/set over a private field whose initializer supplies the
    /// default. A fresh instance is 540 by 400 at ImageQuality 50, Colored, 10 files at a time and
    /// interval 60000, with the watermark off in Verdana 16 White and encryption off with value
    /// 100. Setters store whatever they receive, with no range check.
    /// </summary>
    public class ARCOSLogManagerSettings
    {
        private int _width = 540;
        private int _height = 400;
        /// <summary>
        /// Evaluated once per instance, at construction, from
        /// AppDomain.CurrentDomain.BaseDirectory.
        /// </summary>
        private string _backupFolderPath = AppDomain.CurrentDomain.BaseDirectory;
        private string _backupFolderName = "VideoLogs";
        /// <summary>
        /// Neither this default nor FilesAtATime below rejects zero or negative values on set.
        /// </summary>
        private int _serviceInterval = 60000;
        private int _filesAtATime = 10;
        private int _imageQuality = 50;
        private LogImageType _logImageType = LogImageType.Colored;
        /// <summary>
        /// Has no initializer, so it defaults to LogOrderType.Normal, the enum's 0 value.
        /// </summary>
        private LogOrderType _logOrderType;
        private bool _bolIsWaterMarkEnabled = false;
        private string _waterMarkText = "";
        private string _waterMarkFontName = "Verdana";
        private string _waterMarkFontColor = "White";
        private int _waterMarkFontSize = 16;
        private bool _isEnableEncryption = false;
        private int _encryptionValue = 100;
        private bool _debugLog = false;
        private bool _bolIsTextOutlineForWaterMarkEnabled = false;

        public int ImageQuality
        {
            get
            {
                return _imageQuality;
            }
            set
            {
                _imageQuality = value;
            }
        }
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public int ServiceInterval
        {
            get
            {
                return _serviceInterval;
            }
            set
            {
                _serviceInterval = value;
            }

        }
        public int FilesAtATime
        {
            get
            {
                return _filesAtATime;
            }
            set
            {
                _filesAtATime = value;
            }

        }
        public string BackupFolderPath
        {
            get
            {
                return _backupFolderPath;
            }
            set
            {
                _backupFolderPath = value;
            }
        }
        public string BackupFolderName
        {
            get
            {
                return _backupFolderName;
            }
            set
            {
                _backupFolderName = value;
            }
        }
        public LogImageType LogImageType
        {
            get
            {
                return _logImageType;
            }
            set
            {
                _logImageType = value;
            }
        }
        public bool debugLog
        {
            get
            {
                return _debugLog;
            }
            set
            {
                _debugLog = value;
            }
        }
        public LogOrderType LogOrderType
        {
            get { return _logOrderType; }
            set { _logOrderType = value; }
        }

        /// <summary>
        /// Read-only and recomputed on every get, so it reflects later changes to BackupFolderPath
        /// or BackupFolderName.
        /// </summary>
        public string BackupFolderPathNFolder
        {
            get
            {
                // Plain concatenation with no separator: a path of @"C:\App\" gives
                // @"C:\App\VideoLogs", but @"C:\App" gives @"C:\AppVideoLogs". Any value assigned
                // to BackupFolderPath therefore needs its trailing separator.
                return _backupFolderPath + _backupFolderName;
            }
        }

        public bool IsWaterMarkEnabled
        {
            get
            {
                return _bolIsWaterMarkEnabled;
            }
            set
            {
                _bolIsWaterMarkEnabled = value;
            }
        }
        public string WaterMarkText
        {
            get
            {
                return _waterMarkText;
            }
            set
            {
                _waterMarkText = value;
            }
        }
        public string WaterMarkFontName
        {
            get
            {
                return _waterMarkFontName;
            }
            set
            {
                _waterMarkFontName = value;
            }
        }
        public string WaterMarkFontColor
        {
            get
            {
                return _waterMarkFontColor;
            }
            set
            {
                _waterMarkFontColor = value;
            }
        }
        public int WaterMarkFontSize
        {
            get
            {
                return _waterMarkFontSize;
            }
            set
            {
                _waterMarkFontSize = value;
            }
        }
        public bool IsEnableEncryption
        {
            get
            {
                return _isEnableEncryption;
            }
            set
            {
                _isEnableEncryption = value;
            }
        }
        public int EncryptionValue
        {
            get
            {
                return _encryptionValue;
            }
            set
            {
                _encryptionValue = value;
            }
        }
        public bool IsTextOutlineForWaterMarkEnabled
        {
            get
            {
                return _bolIsTextOutlineForWaterMarkEnabled;
            }
            set
            {
                _bolIsTextOutlineForWaterMarkEnabled = value;
            }
        }

    }


    /// <summary>
    /// Numbering starts at 1, so default(LogImageType) is 0, which matches no named member.
    /// ARCOSLogManagerSettings avoids that by initializing its field to Colored.
    /// </summary>
    public enum LogImageType
    {
        Colored = 1,
        BlackANDWhite = 2,
        GrayScaled = 3,
    }
    /// <summary>
    /// Starts at 0 with Normal, so an unset LogOrderType field reads as Normal.
    /// </summary>
    public enum LogOrderType
    {
        Normal = 0,
        Odd = 1,
        Even = 2,
        Byepoch = 3,
    }
    /// <summary>
    /// Static fields shared across the whole application domain, so an assignment made by any
    /// caller is seen by every other reader.
    /// </summary>
    public static class RdpEliminationDefaults
    {
        /// <summary>
        /// Uninitialized, so ResizeImageEnable starts at 0 and Connectionstring at null until some
        /// caller assigns them; only the two members below have initializers.
        /// </summary>
        public static int ResizeImageEnable;
        public static string Connectionstring;


        public static int RDP_UseEntityFramework = 0;
        public static Int64 RDPDataCaching = 20;
    }

    /// <summary>
    /// Carries an image's bytes with its session, epoch and sequence numbers and two sizes side by
    /// side; nothing here checks that the length of ImageByte matches either size.
    /// </summary>
    public class ImageTamperModel
    {
        public long SessionID { get; set; }
        public long Epoch { get; set; }
        public long SrNO { get; set; }
        public string ImageName { get; set; }
        public long OriginalSize { get; set; }
        public long EncryptSize { get; set; }
        public byte[] ImageByte { get; set; }
    }
    class ServiceDetails
    {
    }
    /// <summary>
    /// Uses public fields rather than properties, so reflection or binding that looks only at
    /// properties will not see these members. Every string and collection starts null and every
    /// bool starts false.
    /// </summary>
    public class ServiceDetailsBySessionId
    {
        public string ServiceSessionId;

        public string ServiceWindowTitle;

        public string IpAddress;

        public string ServiceDomain;

        public string HostName;

        public string Port;

        public string ServiceUsername;

        public string ServicePassword;

        public string InstanceName;

        public string ServiceID;

        public string ServiceType;

        public string ServiceTypeId;

        public string ServiceSubType;

        public string Description;

        /// <summary>
        /// The gateway settings, like Port and ServiceTypeId above, are strings, not numbers or
        /// bools.
        /// </summary>
        public String UseGatewayServer;

        public String GatewayServerIp;

        public String GatewayServerPort;

        public String GatewayServerUsername;

        public String GatewayServerPassword;

        public string PuttyWebServiceUrl;

        public string LaunchParameters;

        public bool IsEnableVideoLog;

        public bool IsUserLockToConsole;
        public bool IsKeyEnabled;

        public string Field1;

        public string Field2;

        public string Field3;

        public string Field4;

        public string ServiceSessiontimeout;

        /// <summary>
        /// RestrictedCommands and RestrictedProcesses start null, so they must be created before
        /// any items are added.
        /// </summary>
        public string[] RestrictedCommands;

        public List<RequestRestrictedProcess> RestrictedProcesses;

        public bool IsImageBasedSSO;
        public string ImageId;

        public string UseServiceId;
        public bool RDPOptions;
        public string DynamicPort;
        public string AwsIamArn;
        public string AwsAccessKey;
        public string AwsSecretKey;
        public string AWSRole;
        public string AwsRoleArn;
        public string AWSRegion;
        public string SslAtsId;
        public string AtsPreferencePath;
    }
    /// <summary>
    /// Also public fields. IsProcessWhiteList is a string rather than a bool, so it can hold any
    /// text and is not limited to true or false.
    /// </summary>
    public class RequestRestrictedProcess
    {
        public string ProcessName;
        public string ProcessExecutable;
        public string ProcessPath;
        public string ProcessTitle;
        public string ProcessMD5;
        public string ProcessCommand;
        public string IsProcessWhiteList;
    }

    /// <summary>
    /// Links a service id and a second id to a value string, with created/modified stamps as
    /// strings; both link ids are nullable.
    /// </summary>
    public class ServicesParamConfig
    {
        public long spc_id { get; set; }
        public long? spc_sso_services_id { get; set; }
        public long? spc_spm_id { get; set; }
        public string spc_value { get; set; }
        public string spc_created_by { get; set; }
        public string spc_created_on { get; set; }
        public string spc_modified_by { get; set; }
        public string spc_modified_on { get; set; }
    }

    /// <summary>
    /// Only ss_service_id and ss_service_type_id are required. The option switches (RDP options,
    /// console lock, key, image-based SSO and others) are nullable longs, not bools. ss_port is a
    /// string while ss_dynamic_port is a nullable long.
    /// </summary>
    public class SSOServiceOpenConnect
    {
        public long ss_service_id { get; set; }
        public long ss_service_type_id { get; set; }
        public string ss_username { get; set; }
        public string ss_password { get; set; }
        public string ss_domain_name { get; set; }
        public string ss_instance { get; set; }
        public string ss_port { get; set; }
        public string ss_last_logged_in { get; set; }
        public string ss_server_host { get; set; }
        public string ss_server_ip { get; set; }
        public string ss_last_logged_out { get; set; }
        public string ss_created_by { get; set; }
        public string ss_created_on { get; set; }
        public string ss_modified_by { get; set; }
        public string ss_modified_on { get; set; }
        public string ss_valid_until { get; set; }
        public long? ss_RDP_options { get; set; }
        public long? ss_is_user_lock_to_console { get; set; }
        public long? ss_use_service_id { get; set; }
        public string ss_field_1 { get; set; }
        public string ss_field_2 { get; set; }
        public string ss_field_3 { get; set; }
        public string ss_field_4 { get; set; }
        public long? ss_is_named_service { get; set; }
        public long? ss_is_vault_service { get; set; }
        public long? ss_dynamic_port { get; set; }
        public long? ss_iskey_enabled { get; set; }
        public long? ss_is_imagebased_sso { get; set; }
        public long? ss_image_id { get; set; }
        public long? ss_ats_id { get; set; }
        public long? lsg_sls_id { get; set; }
        public string ss_server_types { get; set; }
    }
    /// <summary>
    /// Policy values such as ages and allow switches are nullable longs, so each can be unset on
    /// its own. ssp_current_pwd_age and ssp_last_pwd_change_on are stored separately, and nothing
    /// here derives one from the other.
    /// </summary>
    public class SsoServicesParam
    {
        public long ssp_sso_services_id { get; set; }
        public long? ssp_stv_id { get; set; }
        public long? ssp_allow_pwd_change { get; set; }
        public long? ssp_min_pwd_age { get; set; }
        public long? ssp_max_pwd_age { get; set; }
        public long? ssp_useglobal_pwd_policy { get; set; }
        public long? ssp_pwd_policy { get; set; }
        public string ssp_freefield1 { get; set; }
        public string ssp_freefield2 { get; set; }
        public string ssp_freefield3 { get; set; }
        public string ssp_freefield4 { get; set; }
        public string ssp_freefield5 { get; set; }
        public string ssp_freefield6 { get; set; }
        public string ssp_freefield7 { get; set; }
        public string ssp_freefield8 { get; set; }
        public string ssp_last_pwd_change_on { get; set; }
        public long? ssp_current_pwd_age { get; set; }
        public string ssp_created_by { get; set; }
        public string ssp_created_on { get; set; }
        public string ssp_modified_by { get; set; }
        public string ssp_modified_on { get; set; }
        public long? ssp_allow_pwd_change_OnDisconnect { get; set; }
        public long? ssp_allow_autoheal { get; set; }
        public long? ssp_allow_Reconciliation { get; set; }
    }
    /// <summary>
    /// An int role id with a name string; IAMRolesDetails instead pairs a role name with its ARN.
    /// </summary>
    public class IAMRoles
    {
        public int Saum_Role_Id { get; set; }
        public string Saur_Role_Name { get; set; }
    }
    public class IAMRolesDetails
    {
        public string Saum_Role_Name { get; set; }
        public string Saum_Role_Arn { get; set; }
    }

    /// <summary>
    /// Hours, minutes and seconds are three separate nullable parts with no combined value here.
    /// For example, 1, 30 and null must be combined by the reader, and a null part is distinct from
    /// 0.
    /// </summary>
    public class UsersServicesTimebased
    {
        public long? ust_access_duration_HH { get; set; }
        public long? ust_access_duration_MM { get; set; }
        public long? ust_access_duration_SS { get; set; }
    }

    /// <summary>
    /// Same two member names and types as in SsoServicesParam.
    /// </summary>
    public class LastPwdChanged
    {
        public string ssp_last_pwd_change_on { get; set; }
        public long? ssp_stv_id { get; set; }
    }
    /// <summary>
    /// Port is a nullable long while Port1 and Port2 are strings. The active and SSL switches are
    /// bool?, so null is a third state beside true and false.
    /// </summary>
    public class PamAppSettings
    {
        public long ID { get; set; }
        public string ApplicationName { get; set; }
        public string URL { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public long? Port { get; set; }
        public bool? ISActive { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string IPaddress { get; set; }
        public string Port1 { get; set; }
        public string Port2 { get; set; }
        public bool? IsSSL { get; set; }
        public string AppCode { get; set; }
    }

    /// <summary>
    /// Every member is nullable, so a fresh instance has no switch set at all rather than false or
    /// 0.
    /// </summary>
    public class ProfileDetailAccessControl
    {
        public bool? pda_ispsr { get; set; }
        public bool? pda_isfilewatch { get; set; }
        public bool? pda_psr_enablevisuallog { get; set; }
        public int? pda_psr_visuallogtime { get; set; }
    }

    /// <summary>
    /// Holds a key in two formats, each with an _encrypted counterpart, plus a passphrase.
    /// ssv_serviceid is a long here, unlike the string in SSHKey.
    /// </summary>
    public class SshKeyVault
    {
        public long ssv_id { get; set; }
        public long ssv_serviceid { get; set; }
        public string ssv_sshkey_putty { get; set; }
        public string ssv_sshkey_putty_encrypted { get; set; }
        public string ssv_sshkey_openssh { get; set; }
        public string ssv_sshkey_openssh_encrypted { get; set; }
        public string ssv_passphrase { get; set; }
        public bool? ssv_iskey_available { get; set; }
        public string ssv_created_by { get; set; }
        public DateTime? ssv_created_on { get; set; }
        public string ssv_modified_by { get; set; }
        public DateTime? ssv_modified_on { get; set; }
        public string ssv_field_1 { get; set; }
        public string ssv_field_2 { get; set; }
        public string ssv_field_3 { get; set; }
        public string ssv_field_4 { get; set; }
    }

    /// <summary>
    /// Only ss_service_id is required; the type ids and the active switch are nullable longs.
    /// </summary>
    public class sso_child_services_data
    {
        public long ss_service_id { get; set; }
        public long? ss_service_type_id { get; set; }
        public long? ss_child_service_type_id { get; set; }
        public string ss_freefield1 { get; set; }
        public string ss_freefield2 { get; set; }
        public string ss_freefield3 { get; set; }
        public string ss_freefield4 { get; set; }
        public long? ss_is_Active { get; set; }
    }

    /// <summary>
    /// An int id, an action string and a nullable bool switch.
    /// </summary>
    public class sso_outside_arcos_accessaction
    {
        public int soa_id { get; set; }
        public string soa_action { get; set; }
        public bool? soa_is_active { get; set; }
    }

    /// <summary>
    /// Ids are int here, where most classes in this file use long; FileSource alone is nullable.
    /// </summary>
    public class UIAutomationData
    {
        public int ServiceId { get; set; }
        public int ImageId { get; set; }
        public string ImageDetails { get; set; }
        public string ActionType { get; set; }
        public int ServiceTypeId { get; set; }
        public string FileDetails { get; set; }
        public string ConfigurationDetails { get; set; }
        public string PwdChangeData { get; set; }
        public int? FileSource { get; set; }
    }
    /// <summary>
    /// Same command fields as RestrictedCommand, but sst_id is nullable and there is one more
    /// string member.
    /// </summary>
    public class UserCommands
    {
        public long ssc_id { get; set; }
        public long? sst_id { get; set; }
        public string ssh_command { get; set; }

        public string user_level_enabled_for_service_id { get; set; }
    }
}
