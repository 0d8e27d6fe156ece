using System;
using System.Collections.Generic;
using System.Linq;

namespace EvdaNia
{
    /// <summary>
    /// Permission codes checked against stored rights; the strings must stay the same as the stored
    /// values, or matching rights are no longer found.
    /// </summary>
    public static class AMCO_Constant
    {
        /// <summary>
        /// Authentication Constant IDs
        /// </summary>
        public const String AC_L_AX = "ACO00101"; /* INCOMING IP ADDRESS */
        /// <summary>
        /// Codes follow "ACO" + two-digit group + two-digit item; ACO00102 is item 02 of group 01.
        /// </summary>
        public const String AC_L_LP = "ACO00102"; /* LOCKY PAM */
        public const String AC_L_ADA = "ACO00103";/*Authentication Domain Account*/

        /// <summary>
        /// Administration Constant IDs
        /// </summary>
        public const String ACO_MAMS_L = "ACO00201";  /* ADCOMM LICENCES */
        public const String ACO_MAMS_A = "ACO00202";  /* APPLICATIONS */
        public const String ACO_MAMS_M = "ACO00203";  /* MAIL */
        public const String ACO_MAMS_N = "ACO00204";   /* NOTIFICATIONS */
        public const String ACO_MAMS_CP = "ACO00205"; /*Change Password*/

        /// <summary>
        /// Policies Constant IDs
        /// </summary>
        public const String ACO_P_MP = "ACO00301";  /* MAIL POLICY */
        public const String ACO_P_D = "ACO00302";   /* DOMAIN */
        public const String ACO_P_MV = "ACO00303";  /* MASTERS VALIDATION */

        /// <summary>
        /// Role Rights Constant IDs
        /// </summary>
        public const String ACO_RR_SA = "ACO00401"; /* SETUP ALLOCATIONS */
        public const String ACO_RR_SP = "ACO00402"; /* SETUP AUTHORIZATION */
        public const String ACO_RR_T = "ACO00403";  /* TRANSFER */

        /// <summary>
        /// Probe Rights Constant IDs
        /// </summary>
        public const String ACO_PR_SA = "ACO00501"; /* PROBE ALLOCATION */
        public const String ACO_PR_SP = "ACO00502"; /* SETUP PROBE */
        public const String ACO_PR_T = "ACO00503";  /* TRANSFER */

        /// <summary>
        /// Approval Constant IDs
        /// </summary>
        public const String ACO_MA = "ACO006";      /* MY APPROVAL */

        /// <summary>
        /// Masters Modules Access Constant IDs
        /// </summary>
        public const String ACO_MMA_SM = "ACO00701";   /* SECURITY MASTERS */
        public const String ACO_MMA_SMASR = "ACO00702"; /* SECURITY MASTERS ADVANCE SECURITY RELATED MASTERS */
        public const String ACO_MMA_SMSML = "ACO00703"; /* SECURITY MASTERS APPEND MULTI LINE */
       
        /// <summary>
        /// Access Policies Setup Constant IDs
        /// </summary>
        public const String ACO_AP_SA = "ACO00801"; /* SETUP ACCESSIBILITY */
        public const String ACO_AP_SP = "ACO00802"; /* SETUP2 ANTIVIRUS */
        public const String ACO_AP_T = "ACO00803";  /* CD ASSESSMENT */

        /// <summary>
        /// Alert Policies Constant IDs
        /// </summary>
        public const String ACO_AL_SA = "ACO00901";  /* SETUP ALERT */
        public const String ACO_AL_SP = "ACO00902";  /* SETUP PRODUCT */
        public const String ACO_AL_T = "ACO00903";   /* THREAT */

        /// <summary>
        /// Users Constant IDs
        /// </summary>
        public const String ACO_USR = "ACO010";  /* USERS */

        /// <summary>
        /// Alert Setting Constant IDs
        /// </summary>
        public const String ACO_ALS = "ACO011";      /* APPLICATION LOG SET */

        /// <summary>
        /// Request Related Reports Constant IDs
        /// </summary>
        public const String ACO_RD_AL = "ACO01201";  /* APPEND LOGS */
        public const String ACO_RD_APMT = "ACO01202"; /* APM TICKETS */
        public const String ACO_RD_EP = "ACO01203";   /* EXPIRED PASSWORDS */
        public const String ACO_RD_LSS = "ACO01204";  /* LICENSE SERVER HEALTH STATUS */
        public const String ACO_RD_UAU = "ACO01205";  /* UNAUTHORIZED USAGES */

        /// <summary>
        /// Group Reports Constant IDs
        /// </summary>
        public const String ACO_GR_SGR = "ACO01301";  /* SERVER GROUP REPORT */
        public const String ACO_GR_UGR = "ACO01302";  /* USER GROUP REPORT */

        /// <summary>
        /// Log Reports Constant IDs
        /// </summary>
        public const String ACO_LR_ASR = "ACO01401";  /* ARCSIGHT REPORT */
        public const String ACO_LR_AUR = "ACO01402";  /* AUTHORIZATION REPORT */
        public const String ACO_LR_ISR = "ACO01403";  /* IMPORT SERVERS REPORT */
        public const String ACO_LR_LDR = "ACO01404";  /* LOGIN DETAIL REPORT */
        public const String ACO_LR_OSR = "ACO01405";  /* OS REPORT */
        public const String ACO_LR_SCR = "ACO01406";  /* SESSION COMMAND REPORT */

        /// <summary>
        /// List Setting Constant IDs
        /// </summary>
        public const String ACO_LS_ADR = "ACO01501";  /* AUDIT REPORT */
        public const String ACO_LS_LRR = "ACO01502";  /* LOGIN REQUEST REPORT*/
        public const String ACO_LS_SAR = "ACO01503";  /* SERVER ACCESS REPORT */
        public const String ACO_LS_SRWL = "ACO01504"; /* SERVICE REQUEST WISE LOG */
        public const String ACO_LS_SAL = "ACO01505";  /* USER SERVER ASSIGNMENT LOG */
        public const String ACO_LS_TRWL = "ACO01506"; /* TRANSFERRED REQUEST WISE LOG */

        /// <summary>
        /// Product Reports Constant IDs
        /// </summary>
        public const String ACO_PRS_MSCR = "ACO01601";  /* MOBILE SERVER COMMAND REPORT */
        public const String ACO_PRS_NADD = "ACO01602";  /* NETWORK ASSET DETAIL */

        /// <summary>
        /// Private Cloud Reports Constant IDs
        /// </summary>
        public const String ACO_PRV_CMPR = "ACO01701"; /* CLIENT MANAGER PASSWORD REPORT */
        public const String ACO_PRV_GAPR = "ACO01702"; /* GENERAL ACCOUNT POLICY REPORT */
        public const String ACO_PRV_SMPR = "ACO01703"; /* SERVER MANAGER PASSWORD REPORT */
        public const String ACO_PRV_USPRDP = "ACO01704"; /* USER SPECIFIC POLICY REPORT DELETION PASSWORD */

        /// <summary>
        /// Server Reports Constant IDs
        /// </summary>
        public const String ACO_SRS_CCER = "ACO01801"; /* CLIENT COMMAND EXCEUTION REPORT */
        public const String ACO_SRS_HUSR = "ACO01802"; /* HEALTH USER SERVER REPORT */
        public const String ACO_SRS_ILAR = "ACO01803"; /* LOCK REQUEST ACCOUNT REPORT */
        public const String ACO_SRS_LUSR = "ACO01804"; /* LOGIN USER SERVER REPORT */
        public const String ACO_SRS_MDLR = "ACO01805"; /* MAPPED DRIVE LISTING REPORT */
        public const String ACO_SRS_MULR = "ACO01806"; /* MULTIPLE USER LOGIN REPORT */
        public const String ACO_SRS_NSWLR = "ACO01807"; /* NON SECURED WEB LOGS REPORT */
        public const String ACO_SRS_RCER = "ACO01808"; /* REQUEST COMMAND EXECUTION REPORT */
        public const String ACO_SRS_SAMTR = "ACO01809"; /* SERVER(S) ACCOUNT MANAGEMENT TICKET REPORT */
        public const String ACO_SRS_USAMTR = "ACO01810"; /* USER(S) SERVER ACCESS MANAGEMENT TICKET REPORT */

        /// <summary>
        /// Service Reports Constant IDs
        /// </summary>
        public const String ACO_SERR_ASR = "ACO01901"; /* AUTHENTICATION SERVICE RESPONSE */
        public const String ACO_SERR_ASSR = "ACO01902"; /* AUDIT SERVICE SERVER RESPONSE */
        public const String ACO_SERR_MSRNR = "ACO01903"; /* MYSQL SERVER REPLICATION NOT RUNNING REPORT */
        public const String ACO_SERR_SPCS = "ACO01904";  /* SCHEDULED PASSWORD CHANGE STATUS */
        public const String ACO_SERR_SASDWR = "ACO01905"; /* SERVER ACCOUNTS STATUSES DIFFERENT ON LAN WAN REPORT */
        public const String ACO_SERR_SASR = "ACO01906"; /* SERVER ACCOUNTS STATUSES REPORT */
        public const String ACO_SERR_USIAR = "ACO01907"; /* USERS SERVER IDS AUTO REALLOCATION REPORT */

        /// <summary>
        /// User Reports Constant IDs
        /// </summary>
        public const String ACO_UR_AUR = "ACO02001"; /* ADMIN USER REPORT */
        public const String ACO_UR_CUSMR = "ACO02002"; /* CREDENTIALS USED IN SERVICES MISMATCH REPORT */
        public const String ACO_UR_DUR = "ACO02003"; /* DISABLED USERS REPORT */
        public const String ACO_UR_DFACR = "ACO02004"; /* DUPLICATE ACTIVE FLAG IN ACCOUNT REPORT */
        public const String ACO_UR_IUR = "ACO02005"; /* INACTIVE USER REPORT */
        public const String ACO_UR_INUR = "ACO02006"; /* INSECURE NETWORK USER REPORT */
        public const String ACO_UR_LSAR = "ACO02007"; /* LOGIN SESSION ACCESS REPORT */
        public const String ACO_UR_LOUR = "ACO02008"; /* LOGGED OUT USER REPORT */
        public const String ACO_UR_USMR = "ACO02009"; /* USER SPECIFIC MAC REPORT */
        public const String ACO_UR_UBAR = "ACO02010"; /* USER WISE ASSET REPORT */
        public const String ACO_UR_ULLR = "ACO02011"; /* USER LOGIN LOGOUT REPORT */
        public const String ACO_UR_UMOAR = "ACO02012"; /* USER MULTIPLE OS ACCESS REPORT */
        public const String ACO_UR_URSAR = "ACO02013"; /* USER REQUEST STATISTICS REPORT */
        public const String ACO_UR_USOAR = "ACO02014"; /* USER SERVER OS ACCESS REPORT */

        /// <summary>
        /// Vault Reports
        /// </summary>
        public const String ACO_VR_SPAR = "ACO02101"; /* SSH PASSPHRASE ACCESS REPORT */
        public const String ACO_VR_SPCF = "ACO02102"; /* SSH PASSPHRASE CREDENTIAL FOUND REPORT */
        public const String ACO_VR_SPCSR = "ACO02103"; /* SSH PASSPHRASE CREDENTIAL SERVER ADDED FOR ACCESS REPORT */
        public const String ACO_VR_SPCSF = "ACO02104"; /* SSH PASSPHRASE CREDENTIAL SERVER FOUND REPORT */
        public const String ACO_VR_SPCOR = "ACO02105"; /* SSH PASSPHRASE CREDENTIAL OS FOUND REPORT */
        public const String ACO_VR_SPEDR = "ACO02106"; /* SSH PASSPHRASE EDIT DETAILS REPORT */
        public const String ACO_VR_SPMCR = "ACO02107"; /* SSH PASSPHRASE MAPPED COMMAND REPORT */
        public const String ACO_VR_SPNCR = "ACO02108"; /* SSH PASSPHRASE NOT CHANGED REPORT */
        public const String ACO_VR_SPSSR = "ACO02109"; /* SSH PASSPHRASE SERVER STATUS REPORT */

        /// <summary>
        /// Document Reports
        /// </summary>
        public const String ACO_D_UCLO = "ACO02201"; /* Users connected from LAN Outside */
        public const String ACO_D_SCBA = "ACO02202"; /* Successful Connections by Admin */
        public const String ACO_D_CCF = "ACO02203"; /* Clients Connections Failure */
        public const String ACO_D_OP = "ACO02204"; /* Operations performed */
        /// <summary>
        /// Group code with no item digits; new codes should follow the same group and item pattern.
        /// </summary>
        public const String ACO_ABT = "ACO023"; /* A breif of Trends */
    }
}
