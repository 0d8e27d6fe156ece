/*
 * Carries a flat set of public Boolean fields, each named after a privilege or feature switch,
 * with no methods or properties of its own. Callers read and write the fields directly. The class
 * enforces no link between flags, so setting one never changes another. Every field starts false,
 * so a freshly constructed instance has every switch off until each wanted flag is set one by one.
 */
using System;

namespace EvdaNia
{
    public class UserAccessPrivilegeSetting
    {
        /// <summary>
        /// These are public fields, not properties, so there is no hook on assignment. Any value
        /// written by a caller is the value read back later.
        /// </summary>
        public Boolean bolAddUser = false;
        public Boolean bolModifyUser = false;
        public Boolean bolDropUser = false;
        public Boolean bolAssignUserGroup = false;
        public Boolean bolRevokeUserGroup = false;
        public Boolean bolAdminPrivileges = false;
        public Boolean bolAddGroup = false;
        public Boolean bolCheckUser = false;
        public Boolean bolModifyGroup = false;
        public Boolean bolDropGroup = false;
        public Boolean bolAssignServiceGroupToUserGroup = false;
        public Boolean bolRevokeServiceGroupFromUserGroup = false;
        public Boolean bolAddService = false;
        /// <summary>
        /// This flag sits among the service flags but is a separate switch like the rest. Setting
        /// it does not imply Add, Modify or Drop Service.
        /// </summary>
        public Boolean bolBulkUpdate = false;
        public Boolean bolModifyService = false;
        public Boolean bolDropService = false;
        public Boolean bolAssignServiceToServiceGroup = false;
        public Boolean bolRevokeServiceFromServiceGroup = false;
        public Boolean bolAssignServiceToUser = false;
        public Boolean bolRevokeServiceFromUser = false;
        public Boolean bolChangeServerPassword = false;
        public Boolean bolViewServerPassword = false;
        public Boolean bolGenerateServerPasswordEvelop = false;
        public Boolean bolPrintServerPasswordEvelop = false;
        public Boolean bolReprintServerPasswordEvelop = false;
        public Boolean bolVerifyReprintServerPasswordEvelop = false;
        public Boolean bolChangePasswordPolicy = false;
        public Boolean bolChangeUserRestrictedCommands = false;
        public Boolean bolChangeServiceRootUsersToUser = false;
        public Boolean bolChangeCommandProfiler = false;
        public Boolean bolViewCommandLog = false;
        public Boolean bolViewARCOSLog = false;
        public Boolean bolViewUserAccessLog = false;
        public Boolean bolViewServiceLog = false;
        public Boolean bolViewUserValidityStatus = false;
        public Boolean bolViewServerReferenceLog = false;
        public Boolean bolViewEnvelopeLog = false;
        public Boolean bolAdvancedConfiguration = false;
        public Boolean bolIPMACFilter = false;
        public Boolean bolWindowsConnectionService = false;
        public Boolean bolWindowsConnectionDCOM = false;
        public Boolean bolWindowsConnectionTask = false;
        public Boolean bolShowPasswordChangeHistory = false;
        public Boolean bolViewReports = false;
        public Boolean bolIsGroupAdmin = false;
        public Boolean bolChangeServicePasswordAsGroupAdmin = false;
        public Boolean bolCreateNewScript = false;
        public Boolean bolEditScript = false;
        public Boolean bolRunScript = false;
        public Boolean bolViewServerAccessLog = false;
        public Boolean bolViewServerAccessLogDetails = false;
        public Boolean bolSupportViewServerPassword = false;        
        /// <summary>
        /// The flags from here through 163 carry LOB in their names. Assign and revoke pairs are
        /// independent. A true assign flag leaves its matching revoke flag false until that one is
        /// set too.
        /// </summary>
        public Boolean bolAddLOB = false;
        public Boolean bolModifyLOB = false;
        public Boolean bolDropLOB = false;
        public Boolean bolAssignLOBToServiceGroup = false;
        public Boolean bolRevokeLOBFromServiceGroup = false;
        public Boolean bolAssignLOBToUserGroup = false;
        public Boolean bolRevokeLOBFromUserGroup = false;
        public Boolean bolAssignLOBToService = false;
        public Boolean bolRevokeLOBFromService = false;
        public Boolean bolAssignLOBToUser = false;
        public Boolean bolRevokeLOBFromUser = false;
        public Boolean bolMLOBPViewServiceAccessLogs = false;
        /// <summary>
        /// These three flags share the HPSiteScope name with bolHPSiteScope further down, but
        /// nothing here ties them together. Each must be set on its own.
        /// </summary>
        public Boolean bolHPSiteScopeConfigurationAddService = false;
        public Boolean bolHPSiteScopeConfigurationRemoveService = false;
        public Boolean bolHPSiteScopeChangeConfigurationFile = false;
        public Boolean bolServiceAccessApprover = false;
        public Boolean bolUserAccessRevieweManager = false;
        public Boolean bolUserAccessReviewer = false;
        public Boolean bolRealTimeSessionMonitoring = false;
        public Boolean bolARCONPAMWorkflowTracker = false;
        public Boolean bolWindowsUtility = false;
        public Boolean bolImport = false;
        public Boolean bolPasswordReconciliation = false;
        public Boolean bolAlertAndNotificationConfiguration = false;
        public Boolean bolSchedulerMaster = false;
        public Boolean bolScheduleReports = false;
        public Boolean bolARCOSWorkflowApprovalMatrix = false;
        public Boolean bolUserRequestApprovalOverridingWorkflow = false;
        public Boolean bolARCONPAMWebAPIRegistration = false;
        public Boolean bolDefaultConfiguration = false;
        public Boolean bolLOBProfileDefaultConfiguration = false;
        public Boolean bolServiceClassification = false;
        public Boolean bolServiceCriticalCommands = false;
        public Boolean bolARCOSServerMaster = false;
        public Boolean bolApplicationConfiguration = false;
        public Boolean bolDomainConfiguration = false;
        public Boolean bolServerReferenceCallLog = false;
        public Boolean bolLogManagerService = false;
        public Boolean bolVPNServers = false;
        public Boolean bolServiceReferenceTemplate = false;
        public Boolean bolAdvancedUtility = false;
        public Boolean bolHardwareTokenRADIUSServers = false;
        public Boolean bolPasswordDictionary = false;
        public Boolean bolSMTPConfiguration = false;
        public Boolean bolARCOSMessageBoard = false;
        public Boolean bolDualFactorIPRange = false;
        public Boolean bolSMSGatewayConfiguration = false;
        public Boolean bolServerMonitoringSystem = false;
        public Boolean bolUserDoorAccessAuthentication = false;
        public Boolean bolPasswordChangeDefaults = false;
        public Boolean bolVoiceBiometricAuthentication = false;
        public Boolean bolARCOSStagingLogServer = false;
        public Boolean bolWebAPIConfiguration = false;
        public Boolean bolNetworkSegments = false;
        public Boolean bolGlobalConfiguration = false;
        public Boolean bolSchedulePasswordEnvelope = false;
        public Boolean bolViewProcessLog = false;
        public Boolean bolViewServicePasswordStatusLog = false;
        public Boolean bolDownloadVideoLog = false;
        public Boolean bolViewApplicationLogs = false;
        public Boolean bolViewUsersReadOnlyAccess = false;
        public Boolean bolViewServicesReadOnlyAccess = false;
        public Boolean bolViewGroupsReadOnlyAccess = false;
        public Boolean bolUserActivityLog = false;
        public Boolean bolARCOSDashboard = false;
        public Boolean bolARCOSAnalytics = false;
        public Boolean bolARCOSPamLag = false;
        public Boolean bolARCOSServerManager = false;
        public Boolean bolClientMachineRegistration = false;
        public Boolean bolCopyProfile = false;
        /// <summary>
        /// Unlike its neighbours, this field has no bol prefix, so any code that refers to it must
        /// use the name exactly as written. It still defaults to false.
        /// </summary>
        public Boolean WindowsConnectionPasswordDependency = false;
        public Boolean bolARCOSFileVault = false;
        public Boolean bolARCOSDelegation = false;
        public Boolean bolmodifyingServiceType = false;
        public Boolean bolARCOSServerConfiguration = false;
        public Boolean bolLobWiseGlobalConfiguration = false;
        public Boolean bolAPIReferenceMapping = false;
        /// <summary>
        /// The flags from here through 239 are named as enabled or enable switches. In this class
        /// they behave like every other field, as plain Booleans starting false.
        /// </summary>
        public Boolean bolPEDMIsEnabled = false;
        public Boolean bolADBridgingIsEnabled = false;
        public Boolean bolReportingPortalIsEnabled = false;
        public Boolean bolUGPIsEnabled = false;
        public Boolean bolOutsideARCOSAccessConfig = false;
        public Boolean bolAccessControlIsEnabled = false;
        public Boolean bolRemoteAssistIsEnabled = false;
        public Boolean bolIsUserDeviceOnboardingEnable = false;
        public Boolean bolIsSpectionEnable = false;
        public Boolean bolIsUBAEnable = false;
        public Boolean bolIsRemoteAssistSettingsEnabled = false;
        public Boolean bolSellerixPamObjectCounter = false;
        public Boolean bolHPSiteScope = false;
        public Boolean bolPrivilegedUserDiscoveryAndReconciliation = false;
        public Boolean bolIsAPIUserRegistartion = false;
        public Boolean bolGenericSchedulerSetting = false;
        public Boolean bolCustomCommandsConfiguration = false;
        public Boolean bolEditUserSettingsPrivileges = false;
        public Boolean bolHSMConfig = false;
        public Boolean bolARCOSEditContactDetails = false;
        public Boolean bolATSPrivileges = false;
        /// <summary>
        /// The flags from here through 257 share the Secret prefix. Each is independent, so a true
        /// view flag does not grant the edit, create, share, download or remove flags.
        /// </summary>
        public Boolean bolSecretTab = false;
        public Boolean bolSecretServiceDownload = false;
        public Boolean bolSecretServiceRemove = false;
        public Boolean bolSecretServiceShare = false;
        public Boolean bolSecretServiceView = false;
        public Boolean bolSecretServiceEdit = false;
        public Boolean bolSecretServiceCreate = false;
        public Boolean bolSecretServiceLogs = false;
        public Boolean bolSettingsIsEnabled = false;
        /// <summary>
        /// This field has no initializer, but as a Boolean field it still starts false, the same as
        /// the explicitly initialised flags above.
        /// </summary>
        public Boolean bolServiceExpiryDue;
        /// <summary>
        /// This field also has no initializer and defaults to false, so a new instance reports it
        /// as off until a caller sets it.
        /// </summary>
        public Boolean bolServicePwdChgScheduled;
    }

}
