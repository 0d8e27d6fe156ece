/*
 * Builds the SqlParameter arrays that callers hand to SQL Server stored procedures, one method per
 * procedure named in its summary. Each method allocates a new array of typed and sized parameters
 * whose input values are left empty, except that most of them preset @LOBID from SelectedLOBID.
 * Each array also marks its result parameters as Output or InputOutput. The caller fills in the
 * inputs, runs the procedure, then reads the outputs back from the same array, so a fresh array is
 * needed for every command. The only shared state the methods touch is reading SelectedLOBID.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    { /// <summary>
      /// usp_ApplicationDetails
      /// </summary>
        public SqlParameter[] GetSqlParameter_usp_ApplicationDetails()
        {
            // Any exception raised while the parameters are built leaves through the catch below
            // and reaches the caller, and no array is returned in that case.
            try
            {
                // Size caps what a VarChar value sends to the server: a 1500-character
                // @uad_process_path would arrive as its first 1000 characters rather than being
                // rejected. @uad_spad_id is InputOutput, so the same object carries the caller's
                // value in and the procedure's value back out after execution. This array has no
                // @LOBID entry at all.
                SqlParameter[] parms = {
                        new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                        new SqlParameter("@uad_application_id",SqlDbType.BigInt),
                        new SqlParameter("@uad_application_name",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_process_name",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_process_path",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_application_version",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_MD5",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_SHA",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_spad_id",SqlDbType.BigInt){ Direction = ParameterDirection.InputOutput},
                        new SqlParameter("@uad_created_by",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_modified_by",SqlDbType.VarChar,1000),
                        new SqlParameter("@uad_IsMD5ValueEnabled",SqlDbType.Bit)
                    };
                // A new array on every call matters because ADO.NET lets a SqlParameter belong to
                // only one command's parameter collection at a time, and adding these objects to a
                // second command while the first still holds them throws.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetOrSetPasswordDictionary
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetPasswordDictionary()
        {
            try
            {
                // @LOBID takes its value from SelectedLOBID when the array is built, so a later
                // assignment to SelectedLOBID does not reach an array already returned. @Output is
                // VarChar of size 1000, which also caps the text the procedure can return: a
                // longer value comes back cut to 1000 characters.
                SqlParameter[] parms = {
                        new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                        new SqlParameter("@apd_id",SqlDbType.BigInt),
                        new SqlParameter("@apd_password",SqlDbType.VarChar,255),
                        new SqlParameter("@apd_description",SqlDbType.VarChar,1000),
                        new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                        new SqlParameter("@Output",SqlDbType.VarChar,1000){ Direction = ParameterDirection.Output},
                        new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                    };
                // Only @Output changes during execution, and the caller reads it from this array
                // afterwards, for example as parms[5].Value, since @ActionType is index 0 and
                // @Output is index 5.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetUserTags
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetUserTags()
        {
            try
            {
                // Unlike the other builders that include @LOBID, this one leaves its Value unset,
                // so the caller has to assign it. An input parameter whose Value is still null is
                // not sent, and the procedure then uses its own default for it, or fails if it has
                // none.
                SqlParameter[] parms = {
                        new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                        new SqlParameter("@LOBID",SqlDbType.BigInt) 
                    };
                // There is no output parameter here, so nothing is read back from this array after
                // execution.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetAllUsers
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetAllUsers()
        {
            try
            {
                // @UserType is VarChar of 20 here, while the user create/update builder below
                // declares a parameter of the same name as Bit, so the two procedures take
                // differently typed values under one name.
                SqlParameter[] parms = {
                        new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                        new SqlParameter("@UserType",SqlDbType.VarChar,20),
                        new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                        new SqlParameter("@Output",SqlDbType.VarChar,1000){Direction = ParameterDirection.Output},
                        new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                    };
                // After execution the caller reads @Output at index 3 as a string of up to 1000
                // characters, or DBNull if the procedure left it NULL.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetAllUsersForCheckers
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetAllUsersForCheckers()
        {
            try
            {
                // @ActionType is sized 50 here, so a longer action string reaches the procedure
                // cut to 50 characters. The other entries match the GetAllUsers builder except
                // that there is no @UserType.
                SqlParameter[] parms = {
                        new SqlParameter("@ActionType",SqlDbType.VarChar,50),
                        new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                        new SqlParameter("@Output",SqlDbType.VarChar,1000){Direction = ParameterDirection.Output},
                        new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                    };
                // @Output sits at index 2 here, one position earlier than in GetAllUsers because
                // @UserType is absent.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_CreateUpdateNewUser
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateNewUser()
        {
            try
            {
                // The Bit parameters take bool values. @Validuntil needs a DateTime inside SQL
                // Server's datetime range: DateTime.MinValue falls below that range and makes
                // execution fail rather than storing an empty date. @ActionType is only 20
                // characters wide, so a 25-character action string arrives as its first 20. The
                // Description Value parameters use 8000, the largest fixed VarChar length. @Output
                // is BigInt, so after execution its Value is a long or DBNull.
                SqlParameter[] parms = {
                        new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                        new SqlParameter("@Userid",SqlDbType.VarChar,800),
                        new SqlParameter("@UserName",SqlDbType.VarChar,800),
                        new SqlParameter("@Password",SqlDbType.VarChar,800),
                        new SqlParameter("@UserType",SqlDbType.Bit),
                        new SqlParameter("@Validuntil",SqlDbType.DateTime),
                        new SqlParameter("@Drop",SqlDbType.Bit),
                        new SqlParameter("@Newservice",SqlDbType.Bit),
                        new SqlParameter("@pwdchg",SqlDbType.Bit),
                        new SqlParameter("@showpwd",SqlDbType.Bit),
                        new SqlParameter("@UserGroup",SqlDbType.Bit),
                        new SqlParameter("@template",SqlDbType.Bit),
                        new SqlParameter("@Profile",SqlDbType.Bit),
                        new SqlParameter("@Domain",SqlDbType.VarChar,200),
                        new SqlParameter("@LoggedUserName",SqlDbType.VarChar,1000),
                        new SqlParameter("@CheckedBy",SqlDbType.VarChar,1000),
                        new SqlParameter("@UserDisplayName",SqlDbType.VarChar,1000),
                        new SqlParameter("@UserGroupID",SqlDbType.BigInt),
                        new SqlParameter("@Freefield1",SqlDbType.VarChar,1000),
						new SqlParameter("@Freefield2",SqlDbType.VarChar,1000),
                        new SqlParameter("@Freefield3",SqlDbType.VarChar,1000),
						new SqlParameter("@Freefield4",SqlDbType.VarChar,1000),
                        new SqlParameter("@Freefield5",SqlDbType.VarChar,1000),
						new SqlParameter("@Freefield6",SqlDbType.VarChar,1000),
                        new SqlParameter("@Freefield7",SqlDbType.VarChar,1000),
						new SqlParameter("@Freefield8",SqlDbType.VarChar,1000),
                        new SqlParameter("@Output",SqlDbType.BigInt){Direction = ParameterDirection.Output},
                        new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID},
                        new SqlParameter("@UserAliasName",SqlDbType.VarChar,800),
                        new SqlParameter("@UserAliasPassword",SqlDbType.VarChar,800),
                        new SqlParameter("@PAssignAllServices",SqlDbType.Bit),
                         new SqlParameter("@UserAliasDomain",SqlDbType.VarChar,800),
                         new SqlParameter("@Description1",SqlDbType.Bit),
                        new SqlParameter("@Description1Name",SqlDbType.VarChar,200),
                        new SqlParameter("@Description1Value",SqlDbType.VarChar,8000),

                        new SqlParameter("@Description2",SqlDbType.Bit),
                        new SqlParameter("@Description2Name",SqlDbType.VarChar,200),
                        new SqlParameter("@Description2Value",SqlDbType.VarChar,8000),

                        new SqlParameter("@Description3",SqlDbType.Bit),
                        new SqlParameter("@Description3Name",SqlDbType.VarChar,200),
                        new SqlParameter("@Description3Value",SqlDbType.VarChar,8000),

                        new SqlParameter("@Description4",SqlDbType.Bit),
                        new SqlParameter("@Description4Name",SqlDbType.VarChar,200),
                        new SqlParameter("@Description4Value",SqlDbType.VarChar,8000),
                        new SqlParameter("@ATSPin",SqlDbType.VarChar,800)
                    };
                // With CommandType.StoredProcedure, SqlClient matches these parameters to the
                // procedure by name. The order here therefore matters only to a caller that
                // reaches a parameter by its position, where @Output is index 26, after the eight
                // Freefield entries at 18 to 25.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetFilteredMACAddress
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetFilteredMACAddress()
        {
            try
            {
                // Like the application-details builder, this array has no @LOBID entry, so no
                // @LOBID value is sent from here. @CreatedBy is capped at 200 characters, narrower
                // than the other text fields.
                SqlParameter[] parms = {
                        new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                        new SqlParameter("@recordID",SqlDbType.BigInt),
                        new SqlParameter("@macaddress",SqlDbType.VarChar,1000),
                        new SqlParameter("@ipaddress",SqlDbType.VarChar,1000),
                        new SqlParameter("@machinename",SqlDbType.VarChar,1000),
                        new SqlParameter("@isactive",SqlDbType.Bit),
                        new SqlParameter("@sfm_ftm_id",SqlDbType.BigInt),
                        new SqlParameter("@sfm_details",SqlDbType.VarChar,1000),
                        new SqlParameter("@CreatedBy",SqlDbType.VarChar,200),
                        new SqlParameter("@Output",SqlDbType.Int){Direction = ParameterDirection.Output}
                    };
                // @Output is the last entry, index 9, and after execution it holds an int or
                // DBNull.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// usp_GetORSetSMTPConfig
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetSMTPConfig()
        {
            try
            {
                // Port, security, method, timeout and proxy type travel as Int, so the caller
                // assigns numbers to them, while the active, signing and encryption flags are Bit.
                // Any input left null is omitted, and the procedure's default applies to it.
                SqlParameter[] parms = {
                     new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                     new SqlParameter("@acs_id",SqlDbType.BigInt),
                     new SqlParameter("@acs_isactive",SqlDbType.Bit),
                     new SqlParameter("@acs_mail_from",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_smtp_server",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_smtp_port",SqlDbType.Int),
                     new SqlParameter("@acs_smtp_security",SqlDbType.Int),
                     new SqlParameter("@acs_smtp_username",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_smtp_method",SqlDbType.Int),
                     new SqlParameter("@acs_smtp_password",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_smtp_cerificate",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_smtp_timeout",SqlDbType.Int),
                     new SqlParameter("@acs_smtp_sign_msg",SqlDbType.Bit),
                     new SqlParameter("@acs_smtp_encrypt_msg",SqlDbType.Bit),
                     new SqlParameter("@acs_proxy_server",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_proxy_port",SqlDbType.Int),
                     new SqlParameter("@acs_proxy_username",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_proxy_type",SqlDbType.Int),
                     new SqlParameter("@acs_proxy_password",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_proxy_method",SqlDbType.Int),
                     new SqlParameter("@acs_proxy_domain",SqlDbType.VarChar,1000),
                     new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                     new SqlParameter("@acs_imap_isactive",SqlDbType.Bit),
                        new SqlParameter("@acs_imap_username",SqlDbType.VarChar,1000),
                        new SqlParameter("@acs_imap_password",SqlDbType.VarChar,1000),
                        new SqlParameter("@acs_imap_server",SqlDbType.VarChar,1000),
                        new SqlParameter("@acs_imap_port",SqlDbType.Int),
                     new SqlParameter("@Output",SqlDbType.Int){Direction = ParameterDirection.Output},
                     new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                };
                // After execution the Int @Output at index 27 holds whatever the procedure set,
                // with @LOBID after it at index 28.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetAlertNotification
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetAlertNotification()
        {
            try
            {
                // @LastDateTime, @FromTime and @ToTime are DateTime and share the datetime range
                // limit. The many BigInt identifiers take long values, and an identifier left null
                // is simply not sent. @Output is index 18 and @LOBID index 19, with the remaining
                // entries after them.
                SqlParameter[] parms = {
                        new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                        new SqlParameter("@aca_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_anm_id_master",SqlDbType.BigInt),
                        new SqlParameter("@aca_anm_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_aot_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_aoo_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_service_type_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_sls_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_usr_group_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_srv_group_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_ssu_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_service_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_command",SqlDbType.VarChar,255),
                        new SqlParameter("@aca_alertto_id",SqlDbType.BigInt),
                        new SqlParameter("@aca_alertto_email",SqlDbType.VarChar,1000),
                        new SqlParameter("@aca_isactive",SqlDbType.Bit),
                        new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                        new SqlParameter("@LastDateTime",SqlDbType.DateTime),
                        new SqlParameter("@Output",SqlDbType.Int){Direction = ParameterDirection.Output},
                        new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID},
                        new SqlParameter("@FromTime",SqlDbType.DateTime),
                        new SqlParameter("@ToTime",SqlDbType.DateTime),
                        new SqlParameter("@SendToGroupAdmin",SqlDbType.Bit),
                        new SqlParameter("@Threshold",SqlDbType.BigInt),
                        new SqlParameter("@Interval",SqlDbType.BigInt),
                        new SqlParameter("@ExpiryHours",SqlDbType.BigInt),
                        new SqlParameter("@WorkflowType",SqlDbType.VarChar,255),
                        new SqlParameter("@RequestTypeId",SqlDbType.BigInt),
                          new SqlParameter("@RecipientType",SqlDbType.VarChar,255)
                    };
                // @WorkflowType and @RecipientType are text of up to 255 characters, while
                // @Threshold, @Interval and @ExpiryHours are BigInt and take whole numbers only.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetARCOSMB
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetARCOSMB()
        {
            try
            {
                // @amb_message allows 1500 characters, more than the 1000 used for the other text
                // fields, and @amb_fontsize is BigInt. @amb_fromdatetime and @amb_todatetime are
                // DateTime, so each needs a value in SQL Server's datetime range or must be left
                // null or set to DBNull.Value.
                SqlParameter[] parms = {
                    new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                    new SqlParameter("@amb_id",SqlDbType.BigInt),
                    new SqlParameter("@amb_isactive",SqlDbType.Bit),
                    new SqlParameter("@amb_message",SqlDbType.VarChar,1500),
                    new SqlParameter("@amb_fontsize",SqlDbType.BigInt),
                    new SqlParameter("@amb_isspecifiedtime",SqlDbType.Bit),
                    new SqlParameter("@amb_fromdatetime",SqlDbType.DateTime),
                    new SqlParameter("@amb_todatetime",SqlDbType.DateTime),
                    new SqlParameter("@amb_freefield1",SqlDbType.VarChar,1000),
                    new SqlParameter("@amb_freefield2",SqlDbType.VarChar,1000),
                    new SqlParameter("@amb_freefield3",SqlDbType.VarChar,1000),
                    new SqlParameter("@amb_freefield4",SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",SqlDbType.Int){Direction = ParameterDirection.Output},
                    new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                    
                };
                // @Output at index 13 is Int, and @LOBID closes the array at index 14.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetDualFactorIPR
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetDualFactorIPR()
        {
            try
            {
                // @dir_fromip and @dir_toip are plain VarChar text, so no address format is
                // checked here: whatever string the caller sets is sent as it is, up to 1000
                // characters. @dir_type is BigInt and takes a number.
                SqlParameter[] parms = {
                    new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                    new SqlParameter("@dir_id",SqlDbType.BigInt),
                    new SqlParameter("@dir_description",SqlDbType.VarChar,1000),
                    new SqlParameter("@dir_fromip",SqlDbType.VarChar,1000),
                    new SqlParameter("@dir_toip",SqlDbType.VarChar,1000),
                    new SqlParameter("@dir_type",SqlDbType.BigInt),
                    new SqlParameter("@dir_isactive",SqlDbType.Bit),
                    new SqlParameter("@dir_freefield1",SqlDbType.VarChar,1000),
                    new SqlParameter("@dir_freefield2",SqlDbType.VarChar,1000),
                    new SqlParameter("@dir_freefield3",SqlDbType.VarChar,1000),
                    new SqlParameter("@dir_freefield4",SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",SqlDbType.VarChar,1000){Direction = ParameterDirection.Output},
                    new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                };
                // @Output at index 12 is VarChar, so the caller reads back a string of up to 1000
                // characters, or DBNull.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetSMSGateway
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetSMSGateway()
        {
            try
            {
                // The gateway settings travel as text of up to 1000 characters each.
                // @asg_sms_otp_length is BigInt, so a length such as 6 is assigned as a number,
                // not as the string "6". @asg_isenabled and @asg_isactive are separate Bit flags,
                // and each is sent as given.
                SqlParameter[] parms = {
                    new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                    new SqlParameter("@asg_id",SqlDbType.BigInt),
                    new SqlParameter("@asg_isenabled",SqlDbType.Bit),
                    new SqlParameter("@asg_method",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_description",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_url",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_tag_username",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_tag_pwd",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_tag_mobileno",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_tag_message",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_tag_senderid",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_tag_sms_otp",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_sucessflag",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_senderid",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_username",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_pwd",SqlDbType.VarChar,1000),
                    new SqlParameter("@asg_sms_otp_length",SqlDbType.BigInt),
                    new SqlParameter("@asg_sms_otp_template",SqlDbType.VarChar,1000),
                      new SqlParameter("@asg_isactive",SqlDbType.Bit),
                     new SqlParameter("@asg_freefield1",SqlDbType.VarChar,1000),
                     new SqlParameter("@asg_freefield2",SqlDbType.VarChar,1000),
                     new SqlParameter("@asg_freefield3",SqlDbType.VarChar,1000),
                     new SqlParameter("@asg_freefield4",SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",SqlDbType.Int){Direction=ParameterDirection.Output},
                    new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                };
                // The Int @Output sits at index 24, directly before @LOBID at index 25.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetCriticalCommands
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetCriticalCommands()
        {
            try
            {
                // @acc_command is capped at 50 characters, the narrowest text field here: a
                // 60-character command would reach the procedure as its first 50.
                // @acc_required_approval comes after @LOBID, so it is the last entry, at index 13,
                // with @Output at index 11.
                SqlParameter[] parms = {
                     new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                     new SqlParameter("@acc_id",SqlDbType.BigInt),
                     new SqlParameter("@acc_act_id",SqlDbType.BigInt),
                     new SqlParameter("@acc_service_type_id",SqlDbType.BigInt),
                     new SqlParameter("@acc_command",SqlDbType.VarChar,50),
                     new SqlParameter("@acc_description",SqlDbType.VarChar,1000),
                     new SqlParameter("@acc_description_reason",SqlDbType.VarChar,1000),
                     new SqlParameter("@acc_isactive",SqlDbType.Bit),
                     new SqlParameter("@acc_issystem_defined",SqlDbType.Bit),
                     new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                     new SqlParameter("@acc_ask_user_confirmation",SqlDbType.Bit),
                     new SqlParameter("@Output",SqlDbType.Int){Direction = ParameterDirection.Output},
                     new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID},
                     new SqlParameter("@acc_required_approval",SqlDbType.Bit)
                    
                };
                // The caller reads the Int @Output from this array after execution, as an int or
                // DBNull.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// usp_GetORSetServerMonitoringSystem
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetServerMonitoringSystem()
        {
            try
            {
                // The three IsValidate flags are Bit and take bool values, and eight free-text
                // fields of 1000 characters follow them. @Output is VarChar of 1000 here rather
                // than Int, so the caller reads a string or DBNull from index 16 after execution.
                SqlParameter[] parms = {
                     new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                     new SqlParameter("@ams_id",SqlDbType.BigInt),
                     new SqlParameter("@ams_description",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_url",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_IsValidateLOBProfile",SqlDbType.Bit),
                     new SqlParameter("@ams_IsValidateServiceType",SqlDbType.Bit),
                     new SqlParameter("@ams_IsValidateUserName",SqlDbType.Bit),
                      new SqlParameter("@ams_freefield1",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield2",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield3",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield4",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield5",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield6",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield7",SqlDbType.VarChar,1000),
                     new SqlParameter("@ams_freefield8",SqlDbType.VarChar,1000),
                     new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                     new SqlParameter("@Output",SqlDbType.VarChar,1000){Direction = ParameterDirection.Output},
                     new SqlParameter("@LOBID",SqlDbType.BigInt){Value=SelectedLOBID}
                };
                // The returned array holds no input value besides the preset @LOBID, so the caller
                // must fill in the rest before running the procedure.
                return parms;
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
