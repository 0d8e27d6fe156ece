/*
 * Builds the ordered SqlParameter arrays for a set of database commands: ticketing details,
 * general settings, custom commands, access reviews, reference templates, access control profiles,
 * server details, and RDP proxy services, user maps and IP ranges. Each method creates a new array
 * of named, typed parameters whose values are left empty. The one exception is the access review
 * array, whose last slot is filled from SelectedLOBID. The caller sets the values, attaches the
 * array to a command and runs it, then reads any Output or InputOutput slots back. Apart from that
 * one member, the methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        #region "Ticketing System"
        /// <summary>
        /// Get Set Ticketing System Details
        /// </summary>
        /// <returns>SqlParameter Collection</returns>
        public SqlParameter[] GetSqlParameter_usp_GetSetTicketingSystemDetails()
        {
            // The try block covers only the parameter constructors and array writes, so an error
            // here means the array itself could not be built.
            try
            {
                // A new array and new parameter objects are made on every call. A SqlParameter can
                // sit in only one SqlParameterCollection at a time, so handing the same objects to
                // a second command would throw.
                SqlParameter[] arr = new SqlParameter[3];
                // @ActionType is at index 0 in every array in this class. A caller that fills
                // values by position can rely on that slot without looking at names.
                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arr[1] = new SqlParameter("@UserID", SqlDbType.VarChar, 200);
                arr[2] = new SqlParameter("@OtherDetails", SqlDbType.VarChar, 200);
                return arr;
            }
            catch (Exception ex)
            {
                // Any failure is passed on to the caller as the same exception object, with no
                // logging or wrapping here.
                throw ex;
            }
        }
        /// <summary>
        /// Get Set Gen Set Ser Setting Config
        /// </summary>
        /// <returns>SqlParameter Collection</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetGenSerSettingConfig()
        {
            try
            {
                // The array has nine slots, indices 0 to 8. Adding a parameter means raising this
                // count: writing arr[9] throws IndexOutOfRangeException, and a slot that is never
                // written stays null.
                SqlParameter[] arr = new SqlParameter[9];
                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arr[1] = new SqlParameter("@UrlFor", SqlDbType.VarChar, 250);
                // For a fixed-length type such as Int, SqlParameter ignores the size argument, so
                // the 20 has no effect on what is sent.
                arr[2] = new SqlParameter("@RowId", SqlDbType.Int, 20);
                arr[3] = new SqlParameter("@SettingsName", SqlDbType.VarChar, 200);
                arr[4] = new SqlParameter("@SettingsValue", SqlDbType.VarChar, 600);
                arr[5] = new SqlParameter("@Description", SqlDbType.VarChar, 400);
                // Bit is fixed-length, so no size is given.
                arr[6] = new SqlParameter("@Active", SqlDbType.Bit);
                arr[7] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 400);
                arr[8] = new SqlParameter("@OutRowId", SqlDbType.Int, 20);
                // After the command runs, @OutRowId's Value holds the integer the database wrote
                // back. Before that it has no value, and the caller is not expected to set one.
                arr[8].Direction = ParameterDirection.Output;
                return arr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "Custom Command"

        /// <summary>
        /// Get Sql Parameter for Inserting and Updating Custom Commands
        /// </summary>
        /// <returns>Sqlparameter List to Proces In database</returns>
        public SqlParameter[] GetSqlParameter_usp_CustomCommand_SPC()
        {
            try
            {
                // The 26 slots fall into two groups: pcm_ fields at 1 to 9 and pcc_ fields at 10
                // to 24. A single pcm_ field is added at the end, at 25.
                SqlParameter[] arr = new SqlParameter[26];

                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                // As InputOutput, the caller's @pcm_id value is sent, and after execution Value is
                // replaced by whatever the database returns. The same parameter object serves as
                // both input and result.
                arr[1] = new SqlParameter("@pcm_id", SqlDbType.Int, 20); arr[1].Direction = ParameterDirection.InputOutput;
                arr[2] = new SqlParameter("@pcm_type_name", SqlDbType.VarChar, 1000);
                arr[3] = new SqlParameter("@pcm_description", SqlDbType.VarChar, 1000);
                // @pcm_service_type_id is sent as text of up to 1000 characters, not as a number,
                // so the caller must set it as a string.
                arr[4] = new SqlParameter("@pcm_service_type_id", SqlDbType.VarChar, 1000);
                arr[5] = new SqlParameter("@pcm_freefield2", SqlDbType.VarChar, 1000);
                arr[6] = new SqlParameter("@pcm_freefield3", SqlDbType.VarChar, 1000);
                arr[7] = new SqlParameter("@pcm_freefield4", SqlDbType.VarChar, 1000);
                arr[8] = new SqlParameter("@pcm_isactive", SqlDbType.Bit);
                arr[9] = new SqlParameter("@pcm_created_by", SqlDbType.VarChar, 1000);

                // @pcc_id is the second InputOutput slot. Both ids can come back from the same
                // call, one for each group.
                arr[10] = new SqlParameter("@pcc_id", SqlDbType.Int, 20); arr[10].Direction = ParameterDirection.InputOutput;
                arr[11] = new SqlParameter("@pcc_command_name", SqlDbType.VarChar, 1000);
                arr[12] = new SqlParameter("@pcc_prompt_text", SqlDbType.VarChar, 1000);
                arr[13] = new SqlParameter("@pcc_is_password_prompt", SqlDbType.Bit);
                // The size 20 on this Int and on @pcc_waitforsec is ignored, just as on the other
                // fixed-length types.
                arr[14] = new SqlParameter("@pcc_max_line_diff", SqlDbType.Int, 20);
                arr[15] = new SqlParameter("@pcc_command_condition", SqlDbType.VarChar, 1000);
                arr[16] = new SqlParameter("@pcc_command", SqlDbType.VarChar, 1000);
                arr[17] = new SqlParameter("@pcc_command_exp_response", SqlDbType.VarChar, 1000);
                arr[18] = new SqlParameter("@pcc_waitforsec", SqlDbType.Int, 20);
                arr[19] = new SqlParameter("@pcc_freefield1", SqlDbType.VarChar, 1000);
                arr[20] = new SqlParameter("@pcc_freefield2", SqlDbType.VarChar, 1000);
                arr[21] = new SqlParameter("@pcc_freefield3", SqlDbType.VarChar, 1000);
                arr[22] = new SqlParameter("@pcc_freefield4", SqlDbType.VarChar, 1000);
                arr[23] = new SqlParameter("@pcc_isactive", SqlDbType.Bit);
                arr[24] = new SqlParameter("@pcc_created_by", SqlDbType.VarChar, 1000);
                // This pcm_ field sits after the whole pcc_ group, at index 25. A caller
                // addressing slots by position must look for it there, not next to the other pcm_
                // fields.
                arr[25] = new SqlParameter("@pcm_service_Connection_type", SqlDbType.VarChar, 1000);
                return arr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "Access Review Policy"
        public SqlParameter[] GetSqlParameter_usp_GetORSetUserAccessReview()
        {
            try
            {
                SqlParameter[] arr = new SqlParameter[]
                        {
                            new SqlParameter("@ActionType", SqlDbType.VarChar, 100)
                            , new SqlParameter("@uar_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_trans_id", SqlDbType.VarChar, 500)
                            , new SqlParameter("@uar_description", SqlDbType.VarChar, 500)
                            , new SqlParameter("@uar_sls_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_usr_group_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_srv_group_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_validtill", SqlDbType.DateTime)
                            , new SqlParameter("@uar_next_uar_date", SqlDbType.DateTime)
                            , new SqlParameter("@uar_approval_levels", SqlDbType.BigInt)
                            , new SqlParameter("@uar_approver_l1_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_approver_l1_mode", SqlDbType.BigInt)
                            , new SqlParameter("@uar_approver_l1_user", SqlDbType.VarChar, 500)
                            , new SqlParameter("@uar_approver_l1_email", SqlDbType.VarChar, 50)
                            , new SqlParameter("@uar_approver_l1_mobile", SqlDbType.VarChar, 50)
                            , new SqlParameter("@uar_approver_l1_notified", SqlDbType.Bit)
                            , new SqlParameter("@uar_approver_l1_notified_last", SqlDbType.DateTime)
                            , new SqlParameter("@uar_approver_l2_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_approver_l2_mode", SqlDbType.BigInt)
                            , new SqlParameter("@uar_approver_l2_user", SqlDbType.VarChar, 500)
                            , new SqlParameter("@uar_approver_l2_email", SqlDbType.VarChar, 50)
                            , new SqlParameter("@uar_approver_l2_mobile", SqlDbType.VarChar, 50)
                            , new SqlParameter("@uar_approver_l2_notified", SqlDbType.Bit)
                            , new SqlParameter("@uar_approver_l2_notified_last", SqlDbType.DateTime)
                            , new SqlParameter("@uar_current_status_sas_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_current_status_sal_id", SqlDbType.BigInt)
                            , new SqlParameter("@uar_is_force_close", SqlDbType.Bit)
                            , new SqlParameter("@uar_force_close_comment", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_force_close_by", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_force_close_on", SqlDbType.DateTime)
                            , new SqlParameter("@uar_isactive", SqlDbType.Bit)
                            , new SqlParameter("@uar_end_user_notified_pre", SqlDbType.Bit)
                            , new SqlParameter("@uar_end_user_notified_post", SqlDbType.Bit)
                            , new SqlParameter("@uar_freefield1", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield2", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield3", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield4", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield5", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield6", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield7", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@uar_freefield8", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@urd_sud_id", SqlDbType.BigInt)
                            , new SqlParameter("@urd_service_id", SqlDbType.BigInt)
                            , new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@ValidDays", SqlDbType.BigInt)
                            , new SqlParameter("@RepeatMonths", SqlDbType.BigInt)
                            , new SqlParameter("@Output", SqlDbType.VarChar, 1000)
                            , new SqlParameter("@LOBID", SqlDbType.BigInt)
                        };
                // The list holds 48 entries. Length - 2 is index 46, which is @Output, and that
                // slot is made an output parameter. Because it is VarChar, its size of 1000 also
                // caps the text that can come back.
                arr[arr.Length - 2].Direction = ParameterDirection.Output;
                // Index 47, which is @LOBID, is preset from SelectedLOBID as it stands when this
                // method runs. It is the only value any method in this class fills in.
                arr[arr.Length - 1].Value = SelectedLOBID;

                return arr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "AR-824: Service Reference Template"
        public SqlParameter[] GetSqlParameter_usp_GetORSetServiceReferenceTemplate()
        {
            try
            {
                // The array has nine fixed slots. @OutRowId is at index 8, and callers reading the
                // result by position find it there.
                SqlParameter[] arr = new SqlParameter[9];
                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arr[1] = new SqlParameter("@RefTemplateID", SqlDbType.BigInt);
                // @ServiceTypeID is NVarChar, so it carries Unicode text, while @OptionTypeID
                // beside it is VarChar. Both are capped at 20 characters.
                arr[2] = new SqlParameter("@ServiceTypeID", SqlDbType.NVarChar, 20);
                arr[3] = new SqlParameter("@OptionTypeID", SqlDbType.VarChar, 20);
                arr[4] = new SqlParameter("@Description", SqlDbType.VarChar, 500);
                arr[5] = new SqlParameter("@Active", SqlDbType.Bit);
                arr[6] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 50);
                arr[7] = new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 50);
                // An output parameter of a variable-length type needs a size, or execution fails
                // on a zero size. With NVarChar and a size of 20, the returned id arrives as a
                // string of at most 20 characters.
                arr[8] = new SqlParameter("@OutRowId", System.Data.SqlDbType.NVarChar, 20);
                arr[8].Direction = ParameterDirection.Output;

                return arr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "Access Control Policy"
        /// <summary>
        /// Get Sql Parameter for Insert Update Delete and Select Operations For Access Control Profile Settings
        /// </summary>
        /// <returns>Sql Parameter List to Process In Database</returns>
        public SqlParameter[] GetSqlParameter_usp_getandsetaccesscontrolprofile()
        {
            try
            {
                // The array has 22 slots, indices 0 to 21. @ProfileID sits in the middle at index
                // 12, not at the front.
                SqlParameter[] arr = new SqlParameter[22];

                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arr[1] = new SqlParameter("@Lobid", SqlDbType.BigInt);
                arr[2] = new SqlParameter("@ServiceTypeid", SqlDbType.BigInt);
                arr[3] = new SqlParameter("@ProfileName", SqlDbType.VarChar, 50);
                // 8000 is the largest size a non-MAX VarChar accepts. Input strings longer than
                // the size are truncated when sent, and the same applies to @ConfigValues.
                arr[4] = new SqlParameter("@IPAddress", SqlDbType.VarChar, 8000);
                // @CreatedBy is capped at 20 characters here, far shorter than the creator fields
                // in the other arrays in this class.
                arr[5] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 20);
                arr[6] = new SqlParameter("@IsFileWatcher", SqlDbType.Bit);
                arr[7] = new SqlParameter("@IsKeysMouse", SqlDbType.Bit);
                arr[8] = new SqlParameter("@ConfigValues", SqlDbType.VarChar, 8000);
                arr[9] = new SqlParameter("@FilePath", SqlDbType.VarChar, 500);
                arr[10] = new SqlParameter("@FileExt", SqlDbType.VarChar, 100);
                arr[11] = new SqlParameter("@IsSubFolder", SqlDbType.Bit);
                arr[12] = new SqlParameter("@ProfileID", SqlDbType.BigInt);
                arr[13] = new SqlParameter("@MouseClick", SqlDbType.VarChar, 50);
                arr[14] = new SqlParameter("@KeyboardKeys", SqlDbType.VarChar, 1000);
                arr[15] = new SqlParameter("@ProfileDesc", SqlDbType.VarChar, 100);
                // @flag takes at most five characters.
                arr[16] = new SqlParameter("@flag", SqlDbType.VarChar, 5);
                arr[17] = new SqlParameter("@IsActive", SqlDbType.Bit);
                arr[18] = new SqlParameter("@IsAlphaNumeric", SqlDbType.Bit);
                arr[19] = new SqlParameter("@enablevisuallog", SqlDbType.Bit);
                // @visuallogtime is an Int with no size, because fixed-length types need none.
                arr[20] = new SqlParameter("@visuallogtime", SqlDbType.Int);
                // @lug_ssu_id is the last slot, at index 21.
                arr[21] = new SqlParameter("@lug_ssu_id", SqlDbType.Int);

                return arr;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "Discovery Summary"
        public SqlParameter[] GetSqlParameter_usp_insertServerDetails()
        {
            try
            {
                // The array has 13 slots, indices 0 to 12. @asm_createdby at index 12 is the last.
                SqlParameter[] arr = new SqlParameter[13];

                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                // @asm_id is VarChar, so an id is passed as text, while @asm_schedulerid and
                // @asm_auditid are BigInt.
                arr[1] = new SqlParameter("@asm_id", SqlDbType.VarChar, 50);
                arr[2] = new SqlParameter("@asm_ip", SqlDbType.VarChar, 100);
                arr[3] = new SqlParameter("@asm_host", SqlDbType.VarChar, 100);
                arr[4] = new SqlParameter("@asm_domain", SqlDbType.VarChar, 1000);
                arr[5] = new SqlParameter("@asm_user", SqlDbType.VarChar, 1000);
                // Like every field here, @asm_pswd is only declared. Its value, and any encoding
                // of it, comes from the caller.
                arr[6] = new SqlParameter("@asm_pswd", SqlDbType.VarChar, 1000);
                arr[7] = new SqlParameter("@asm_version", SqlDbType.BigInt);
                arr[8] = new SqlParameter("@asm_schedulerid", SqlDbType.BigInt);
                arr[9] = new SqlParameter("@asm_auditid", SqlDbType.BigInt);
                arr[10] = new SqlParameter("@asm_isactive", SqlDbType.Bit);
                // @asm_createdon is a DateTime set by the caller. Nothing here fills in the
                // current time.
                arr[11] = new SqlParameter("@asm_createdon", SqlDbType.DateTime);
                arr[12] = new SqlParameter("@asm_createdby", SqlDbType.VarChar, 1000);

                return arr;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "AR-10 RDP Proxy Foundation"
        public SqlParameter[] GetSqlParameter_usp_GetORSetRDPSService()
        {
            try
            {
                // The array has 34 slots, indices 0 to 33. The rsd_ fields are at 1 to 15,
                // followed by connection settings, session settings and @Freefield1 at 33.
                SqlParameter[] arr = new SqlParameter[34];

                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arr[1] = new SqlParameter("@rsd_service_id", SqlDbType.BigInt);
                arr[2] = new SqlParameter("@rsd_service_type_id", SqlDbType.BigInt);
                arr[3] = new SqlParameter("@rsd_username", SqlDbType.VarChar, 1000);
                arr[4] = new SqlParameter("@rsd_domain_name", SqlDbType.VarChar, 1000);
                arr[5] = new SqlParameter("@rsd_host_name", SqlDbType.VarChar, 1000);
                arr[6] = new SqlParameter("@rsd_server_ip", SqlDbType.VarChar, 500);
                // The requester and provider ids that follow are separate BigInt slots, so one
                // call can carry both sides of a session.
                arr[7] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.BigInt);
                arr[8] = new SqlParameter("@rsd_requester_rdps_id", SqlDbType.BigInt);
                arr[9] = new SqlParameter("@rsd_provider_rdps_id", SqlDbType.BigInt);
                arr[10] = new SqlParameter("@rsd_userid", SqlDbType.BigInt);
                arr[11] = new SqlParameter("@rsd_mac_address", SqlDbType.VarChar, 1000);
                arr[12] = new SqlParameter("@rsd_start_time", SqlDbType.DateTime);
                arr[13] = new SqlParameter("@rsd_end_time", SqlDbType.DateTime);
                arr[14] = new SqlParameter("@rsd_reason", SqlDbType.VarChar, 1000);
                arr[15] = new SqlParameter("@rsd_status", SqlDbType.VarChar, 1000);
                // The DC and DR settings mirror each other: address, port and file port at 16 to
                // 18 and again at 19 to 21. Each address can take up to 8000 characters.
                arr[16] = new SqlParameter("@DCIP", SqlDbType.VarChar, 8000);
                // The 800 passed as size on these Int ports is ignored, because Int is
                // fixed-length.
                arr[17] = new SqlParameter("@DCPort", SqlDbType.Int, 800);
                arr[18] = new SqlParameter("@DCFilePort", SqlDbType.Int, 800);
                arr[19] = new SqlParameter("@DRIP", SqlDbType.VarChar, 8000);
                arr[20] = new SqlParameter("@DRPort", SqlDbType.Int, 800);
                arr[21] = new SqlParameter("@DRFilePort", SqlDbType.Int, 800);
                arr[22] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 800);
                arr[23] = new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 800);
                arr[24] = new SqlParameter("@IsVideoEnabled", SqlDbType.Bit);
                // The duration, notification and waiting values at 25 to 29 are plain Ints. Their
                // unit is not fixed here and must match what the database expects.
                arr[25] = new SqlParameter("@DefaultSessionDuration", SqlDbType.Int);
                arr[26] = new SqlParameter("@MaxSessionDuration", SqlDbType.Int);
                arr[27] = new SqlParameter("@MinSessionDuration", SqlDbType.Int);
                arr[28] = new SqlParameter("@SessionExtendNotification", SqlDbType.Int);
                arr[29] = new SqlParameter("@MaxConfirmationWaiting", SqlDbType.Int);
                arr[30] = new SqlParameter("@IsActive", SqlDbType.Bit);
                arr[31] = new SqlParameter("@IsSSL", SqlDbType.Bit);
                // @RDPSConfigID is an Int, while the rsd_ ids above are BigInt, so values above
                // Int32.MaxValue do not fit this slot.
                arr[32] = new SqlParameter("@RDPSConfigID", SqlDbType.Int);
                arr[33] = new SqlParameter("@Freefield1", SqlDbType.VarChar, 1000);

                return arr;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public SqlParameter[] GetSqlParameter_usp_CreateAndMapRDPSService()
        {
            try
            {
                // The array has ten slots, indices 0 to 9. The user, line, group and user ids are
                // BigInt, and the names are capped at 50 characters.
                SqlParameter[] arr = new SqlParameter[10];

                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arr[1] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.BigInt);
                arr[2] = new SqlParameter("@rdps_id", SqlDbType.BigInt);
                arr[3] = new SqlParameter("@User_Name", SqlDbType.VarChar, 50);
                arr[4] = new SqlParameter("@Lob_ID", SqlDbType.BigInt);
                arr[5] = new SqlParameter("@Usr_Grp_Id", SqlDbType.BigInt);
                arr[6] = new SqlParameter("@Srv_Grp_ID", SqlDbType.BigInt);
                arr[7] = new SqlParameter("@User_ID", SqlDbType.BigInt);
                arr[8] = new SqlParameter("@Acceptedby", SqlDbType.VarChar, 50);
                // @rsd_comment takes up to 8000 characters, the non-MAX VarChar limit.
                arr[9] = new SqlParameter("@rsd_comment", SqlDbType.VarChar, 8000);

                return arr;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public SqlParameter[] GetSqlParameter_usp_RdpsReport()
        {
            try
            {
                // The array has four slots, with no output parameter, so any result must come back
                // as rows, not through a parameter.
                SqlParameter[] arr = new SqlParameter[4];
                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arr[1] = new SqlParameter("@Status", SqlDbType.VarChar, 50);
                // @FromDate and @ToDate are VarChar(50), not DateTime. The caller passes the dates
                // as strings, and their format must match what the database side reads.
                arr[2] = new SqlParameter("@FromDate", SqlDbType.VarChar, 50);
                arr[3] = new SqlParameter("@ToDate", SqlDbType.VarChar, 50);

                return arr;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_CreateAndUpdateRDPSUserMap()
        {
            try
            {
                // The array has 15 slots, indices 0 to 14, with no output or InputOutput
                // parameters.
                SqlParameter[] arr = new SqlParameter[15];
                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                // The ids in this array are Int, which is 32-bit. Values larger than
                // Int32.MaxValue do not fit, unlike the BigInt ids used elsewhere in this class.
                arr[1] = new SqlParameter("@reu_RA_admin_userid", SqlDbType.Int);
                arr[2] = new SqlParameter("@reu_Mapped_service_id", SqlDbType.Int);
                arr[3] = new SqlParameter("@reu_Mapped_Username", SqlDbType.VarChar, 100);
                arr[4] = new SqlParameter("@reu_Mapped_Islocal", SqlDbType.Bit);
                arr[5] = new SqlParameter("@reu_Service_type_id", SqlDbType.Int);
                arr[6] = new SqlParameter("@reu_Service_type_description", SqlDbType.VarChar, 100);
                arr[7] = new SqlParameter("@reu_created_by", SqlDbType.VarChar, 100);
                // The created and modified timestamps are ordinary DateTime inputs supplied by the
                // caller.
                arr[8] = new SqlParameter("@reu_created_on", SqlDbType.DateTime);
                arr[9] = new SqlParameter("@reu_modified_by", SqlDbType.VarChar, 100);
                arr[10] = new SqlParameter("@reu_modified_on", SqlDbType.DateTime);
                arr[11] = new SqlParameter("@reu_freefield1", SqlDbType.VarChar, 1000);
                arr[12] = new SqlParameter("@reu_freefield2", SqlDbType.VarChar, 1000);
                arr[13] = new SqlParameter("@reu_freefield3", SqlDbType.VarChar, 1000);
                arr[14] = new SqlParameter("@reu_freefield4", SqlDbType.VarChar, 1000);

                return arr;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_CreateAndUpdateRDPSipconfig()
        {
            try
            {
                // The array has 25 slots, indices 0 to 24: ris_ fields at 1 to 13, then ruim_
                // fields at 14 to 24.
                SqlParameter[] arr = new SqlParameter[25];
                arr[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arr[1] = new SqlParameter("@ris_description", SqlDbType.VarChar, 200);
                // @ris_fromip and @ris_toip are VarChar(100). The addresses are passed as text,
                // with no address type or format check here.
                arr[2] = new SqlParameter("@ris_fromip", SqlDbType.VarChar, 100);
                arr[3] = new SqlParameter("@ris_toip", SqlDbType.VarChar, 100);
                arr[4] = new SqlParameter("@ris_isactive", SqlDbType.Bit);
                arr[5] = new SqlParameter("@ris_freefield1", SqlDbType.VarChar, 1000);
                arr[6] = new SqlParameter("@ris_freefield2", SqlDbType.VarChar, 1000);
                arr[7] = new SqlParameter("@ris_freefield3", SqlDbType.VarChar, 1000);
                arr[8] = new SqlParameter("@ris_freefield4", SqlDbType.VarChar, 1000);
                arr[9] = new SqlParameter("@ris_created_by", SqlDbType.VarChar, 100);
                arr[10] = new SqlParameter("@ris_created_on", SqlDbType.DateTime);
                arr[11] = new SqlParameter("@ris_modified_by", SqlDbType.VarChar, 100);
                arr[12] = new SqlParameter("@ris_modified_on", SqlDbType.DateTime);
                // @ris_id comes after the ris_ audit fields, at index 13, not at the start of its
                // group. Code that fills slots by position must use 13.
                arr[13] = new SqlParameter("@ris_id", SqlDbType.Int);
                // @ruim_id is an ordinary input Int, not an output parameter, so no generated id
                // is read back through this array.
                arr[14] = new SqlParameter("@ruim_id", SqlDbType.Int);
                arr[15] = new SqlParameter("@ruim_user_id", SqlDbType.Int);
                arr[16] = new SqlParameter("@ruim_ris_id", SqlDbType.Int);
                arr[17] = new SqlParameter("@ruim_freefield1", SqlDbType.VarChar, 1000);
                arr[18] = new SqlParameter("@ruim_freefield2", SqlDbType.VarChar, 1000);
                arr[19] = new SqlParameter("@ruim_freefield3", SqlDbType.VarChar, 1000);
                arr[20] = new SqlParameter("@ruim_freefield4", SqlDbType.VarChar, 1000);
                arr[21] = new SqlParameter("@ruim_created_by", SqlDbType.VarChar, 100);
                arr[22] = new SqlParameter("@ruim_created_on", SqlDbType.DateTime);
                arr[23] = new SqlParameter("@ruim_modified_by", SqlDbType.VarChar, 100);
                arr[24] = new SqlParameter("@ruim_modified_on", SqlDbType.DateTime);

                return arr;

            }
            catch (Exception ex)
            {
                // As in every method in this class, the exception is passed on, and no partially
                // built array is returned.
                throw ex;
            }
        }
        #endregion
    }
}
