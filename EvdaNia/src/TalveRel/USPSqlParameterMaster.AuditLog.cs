/*
 * Builds ready-to-use SqlParameter arrays for eleven stored procedures, one public method per
 * procedure, and hands each array to the caller to fill in and execute. Every call creates
 * brand-new parameter objects, so arrays from separate calls share nothing and can be attached to
 * different commands. Each list fixes names, SQL types and sizes; beyond that, a method sets at
 * most two things: one entry marked as an output parameter and, in nine of the eleven methods, an
 * @LOBID entry preset from the class member SelectedLOBID. Both of those entries are located by
 * offsets counted back from the array's end, so they depend on the exact length and order of each
 * list.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateServerInstance()
        {
            try
            {
                // Order matters here: the two statements below find @output and @LOBID by counting
                // back from the end, so inserting or appending an entry changes which parameters
                // they hit. @field1 to @field4 have no size, so their length is taken from
                // whatever value is later assigned to them.
                SqlParameter[] _sqlParameter = { new SqlParameter("@Action", SqlDbType.VarChar, 20),
                                               new SqlParameter("@serviceID", SqlDbType.VarChar,1000),
                                               new SqlParameter("@servicetypeid", SqlDbType.VarChar,20),
                                               new SqlParameter("@username", SqlDbType.VarChar,1000),
                                               new SqlParameter("@password", SqlDbType.VarChar,1000),
                                               new SqlParameter("@host", SqlDbType.VarChar,1000),
                                               new SqlParameter("@serverip", SqlDbType.VarChar,1000),
                                               new SqlParameter("@validuntil", SqlDbType.DateTime),
                                               new SqlParameter("@loggedusername", SqlDbType.VarChar,1000),
                                               new SqlParameter("@domainName", SqlDbType.VarChar,1000),
                                               new SqlParameter("@instance", SqlDbType.VarChar,1000),
                                               new SqlParameter("@port", SqlDbType.VarChar,1000),
                                               new SqlParameter("@emrpdOptions", SqlDbType.Bit),
                                               new SqlParameter("@userlocktoconsole", SqlDbType.Bit),
                                               new SqlParameter("@userserviceID", SqlDbType.VarChar,20),
                                               new SqlParameter("@field1", SqlDbType.VarChar),
                                               new SqlParameter("@field2", SqlDbType.VarChar),
                                               new SqlParameter("@field3", SqlDbType.VarChar),
                                               new SqlParameter("@field4", SqlDbType.VarChar),
                                               new SqlParameter("@output", SqlDbType.Int),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt),
                                               new SqlParameter("@isnamedservice",SqlDbType.Bit),
                                               new SqlParameter("@isvaultservice",SqlDbType.Bit),
                                               new SqlParameter("@DynamicPort",SqlDbType.Bit),
                                               new SqlParameter("@userdisplayname", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@userdescription", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@iskeyenabled", SqlDbType.Bit),
                                               new SqlParameter("@isimagebasedsso",SqlDbType.Bit),
                                               new SqlParameter("@allowXwdReq",SqlDbType.Bit),
                                               new SqlParameter("@ss_server_types",SqlDbType.VarChar,100)

                                               };
                 // With 30 entries, 30 - 11 = 19, which is @output, the Int right after @field4.
                 // If one more entry were appended after @ss_server_types, the same expression
                 // would give 20 and mark @LOBID instead. The procedure's result is read from this
                 // parameter's Value after the command runs.
                 _sqlParameter[_sqlParameter.Length - 11].Direction = ParameterDirection.Output;
                // 30 - 10 = 20, the @LOBID entry. Its value is taken from SelectedLOBID as it
                // stands when this method runs.
                _sqlParameter[_sqlParameter.Length - 10].Value = SelectedLOBID;
                // A fresh array matters here: a SqlParameter can belong to only one command's
                // parameter collection at a time, so reusing one array for a second command fails
                // while it is still attached to the first.
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_CreateUpdateVaultServerInstance()
        {
            try
            {
                // @workflowID is a VarChar(8000), the largest size in this list. Its place at the
                // end is what makes the shorter end offsets below still land on @output and
                // @LOBID.
                SqlParameter[] _sqlParameter = { new SqlParameter("@Action", SqlDbType.VarChar, 20),
                                               new SqlParameter("@serviceID", SqlDbType.VarChar,1000),
                                               new SqlParameter("@servicetypeid", SqlDbType.VarChar,20),
                                               new SqlParameter("@username", SqlDbType.VarChar,1000),
                                               new SqlParameter("@password", SqlDbType.VarChar,1000),
                                               new SqlParameter("@host", SqlDbType.VarChar,1000),
                                               new SqlParameter("@serverip", SqlDbType.VarChar,1000),
                                               new SqlParameter("@validuntil", SqlDbType.DateTime),
                                               new SqlParameter("@loggedusername", SqlDbType.VarChar,1000),
                                               new SqlParameter("@domainName", SqlDbType.VarChar,1000),
                                               new SqlParameter("@instance", SqlDbType.VarChar,1000),
                                               new SqlParameter("@port", SqlDbType.VarChar,1000),
                                               new SqlParameter("@emrpdOptions", SqlDbType.Bit),
                                               new SqlParameter("@userlocktoconsole", SqlDbType.Bit),
                                               new SqlParameter("@userserviceID", SqlDbType.VarChar,20),
                                               new SqlParameter("@field1", SqlDbType.VarChar),
                                               new SqlParameter("@field2", SqlDbType.VarChar),
                                               new SqlParameter("@field3", SqlDbType.VarChar),
                                               new SqlParameter("@field4", SqlDbType.VarChar),
                                               new SqlParameter("@output", SqlDbType.Int),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt),
                                               new SqlParameter("@isnamedservice",SqlDbType.Bit),
                                               new SqlParameter("@isvaultservice",SqlDbType.Bit),
                                               new SqlParameter("@workflowID", SqlDbType.VarChar,8000)
                                               
                                               };
                 // 24 - 5 = 19, the same @output position as in the 30-entry list. The smaller
                 // offset makes up for the shorter tail: 30 - 24 = 6 fewer entries, and 11 - 5 =
                 // 6.
                 _sqlParameter[_sqlParameter.Length - 5].Direction = ParameterDirection.Output;
                // 24 - 4 = 20 selects @LOBID, which is preset from SelectedLOBID.
                _sqlParameter[_sqlParameter.Length - 4].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetServicePasswordEnvelopeScheduler()
        {
            try
            {
                // @ServiceGroupIds and @ServiceTypeIds are VarChar(8000), the largest sizes in
                // this list. @pes_is_save_file is declared VarChar while the other flags are Bit,
                // so callers must supply a string for it.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                                               new SqlParameter("@pes_id", SqlDbType.BigInt),
                                               new SqlParameter("@pes_sls_id", SqlDbType.BigInt),
                                               new SqlParameter("@ServiceGroupIds", SqlDbType.VarChar, 8000),
                                               new SqlParameter("@ServiceTypeIds", SqlDbType.VarChar, 8000),
                                               new SqlParameter("@pes_description", SqlDbType.VarChar,1000),
                                               new SqlParameter("@pes_asm_id", SqlDbType.BigInt),
                                               new SqlParameter("@pes_envelope_pwd", SqlDbType.VarChar,1000),
                                               new SqlParameter("@pes_isactive", SqlDbType.Bit),
                                               new SqlParameter("@pes_is_send_instantaneously", SqlDbType.Bit),
                                               new SqlParameter("@pes_email_to", SqlDbType.VarChar,1000),
                                               new SqlParameter("@pes_email_subject", SqlDbType.VarChar,1000),
                                               new SqlParameter("@pes_email_body", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LastDateTime",SqlDbType.DateTime),
                                               new SqlParameter("@OperationBy",SqlDbType.VarChar, 1000),
                                               new SqlParameter("@ssp_is_email",SqlDbType.Bit),
                                               new SqlParameter("@pes_is_save_file",SqlDbType.VarChar,1000),
                                               new SqlParameter("@pes_shared_path",SqlDbType.VarChar,1000),
                                               new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)
                                               };
                // 20 - 2 = 18, which is @Output, a VarChar(1000). The explicit size bounds the
                // string the procedure can return through it.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 20 - 1 = 19, the final entry, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_AddNewLogToARCOSLog_Details()
        {
            try
            {
                // Slot sizes differ by position: @ald_field_1 and @ald_field_2 are 255 characters,
                // @ald_field_3 is 1500, and @ald_field_4 to @ald_field_50 are 1000.
                // @ald_reference_id is the only numeric entry among the reference fields.
                SqlParameter[] _sqlParameter = { new SqlParameter("@arcos_log_ref", SqlDbType.Int),
                                               new SqlParameter("@ald_field_1", SqlDbType.VarChar,255),
                                               new SqlParameter("@ald_field_2", SqlDbType.VarChar,255),
                                               new SqlParameter("@ald_field_3", SqlDbType.VarChar, 1500),
                                               new SqlParameter("@ald_field_4", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_5", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_6", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_7", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_8", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@ald_field_9", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_10", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_11", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_12", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_13", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_14", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_15", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_16", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_17", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_18", SqlDbType.VarChar,1000),
                                                new SqlParameter("@ald_field_19", SqlDbType.VarChar,1000),
                                                 new SqlParameter("@ald_field_20", SqlDbType.VarChar,1000),
                                                new SqlParameter("@ald_field_21", SqlDbType.VarChar,1000),
                                                new SqlParameter("@ald_field_22", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_23", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_24", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_25", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_26", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_27", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_28", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_29", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_30", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_31", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_32", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_33", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_34", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_35", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_36", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_37", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_38", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_39", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_40", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_41", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_42", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_43", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_44", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_45", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_46", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_47", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_48", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_49", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_field_50", SqlDbType.VarChar,1000),
                                               new SqlParameter("@ald_reference_id", SqlDbType.BigInt),
                                               new SqlParameter("@ald_ref_type", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@ald_ref_details", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)

                                               };
                // 57 - 2 = 55, which is @Output. Counting from the end keeps this correct however
                // many slot fields come before it, as long as @Output and @LOBID stay the last two
                // entries.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 57 - 1 = 56, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_AddNewLogToARCOSLog()
        {
            try
            {
                // The three 300-character text fields are much shorter than the 1000-character
                // limits used elsewhere in this class, so callers must keep references and values
                // within that size.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                                               new SqlParameter("@ObjectTypeMaster", SqlDbType.Int),
                                               new SqlParameter("@ObjectOperationType", SqlDbType.Int),
                                               new SqlParameter("@ObjectReferance", SqlDbType.VarChar,300),
                                               new SqlParameter("@old_value", SqlDbType.VarChar,300),
                                               new SqlParameter("@new_value", SqlDbType.VarChar,300),
                                               new SqlParameter("@user_id", SqlDbType.BigInt),
                                               new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)


                                               };
                // 10 - 2 = 8, the @Output entry.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 10 - 1 = 9, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetARCOSLogDetails()
        {
            try
            {
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar,100),
                                               new SqlParameter("@LogTypeID", SqlDbType.BigInt),
                                               new SqlParameter("@LogID", SqlDbType.BigInt),
                                               new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)

                                               };
                // 6 - 2 = 4, @Output.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 6 - 1 = 5, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetSchedulerReconConfig()
        {
            try
            {
                // @ServiceGroupIds and @srp_protocol_ids are VarChar(8000), the largest sizes
                // here. @sdr_asm_id and @sdr_asm_type are both BigInt.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                                               new SqlParameter("@sdr_id", SqlDbType.BigInt),
                                               new SqlParameter("@sdr_sls_id", SqlDbType.BigInt),
                                               new SqlParameter("@ServiceGroupIds", SqlDbType.VarChar, 8000),
                                               new SqlParameter("@srp_protocol_ids", SqlDbType.VarChar, 8000),
                                               new SqlParameter("@sdr_description", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sdr_asm_id", SqlDbType.BigInt),
                                               new SqlParameter("@sdr_asm_type", SqlDbType.BigInt),
                                               new SqlParameter("@sdr_isactive", SqlDbType.Bit),
                                               new SqlParameter("@sdr_email_to", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sdr_email_subject", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sdr_email_body", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LastDateTime",SqlDbType.DateTime),
                                               new SqlParameter("@OperationBy",SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)
                                               };
                // 16 - 2 = 14, @Output.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 16 - 1 = 15, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetSLAConfig()
        {
            try
            {
                // @sla_duration is an Int, and the from and to times are DateTime entries that sit
                // next to the @sla_is_specific_time Bit. @sla_days is the only 255-character text
                // besides @sla_description.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                                               new SqlParameter("@sla_id", SqlDbType.BigInt),
                                               new SqlParameter("@sla_sls_id", SqlDbType.BigInt),
                                               new SqlParameter("@sla_description", SqlDbType.VarChar,255),
                                               new SqlParameter("@sla_service_type_id", SqlDbType.BigInt),
                                               new SqlParameter("@sla_duration", SqlDbType.Int),
                                               new SqlParameter("@sla_isactive", SqlDbType.Bit),
                                               new SqlParameter("@sla_is_specific_time", SqlDbType.Bit),
                                               new SqlParameter("@sla_specific_time_from",SqlDbType.DateTime),
                                               new SqlParameter("@sla_specific_time_to",SqlDbType.DateTime),
                                               new SqlParameter("@sla_days", SqlDbType.VarChar,255),
                                               new SqlParameter("@sla_freefield2", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sla_freefield3", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sla_freefield4", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@sla_freefield5", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sla_freefield6", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sla_freefield7", SqlDbType.VarChar,1000),
                                               new SqlParameter("@sla_freefield8", SqlDbType.VarChar,1000),
                                               new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)
                                               };
                // 21 - 2 = 19, @Output.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 21 - 1 = 20, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public SqlParameter[] GetSqlParameter_usp_CreateUpdateDelegationMaster()
        {
            try
            {
                // @ActionType is sized 20 here, as in the two delegation-detail lists below, while
                // the log and config lists allow 100.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 20),
                                               new SqlParameter("@wdm_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdm_sls_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdm_delegation_user_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdm_isenable", SqlDbType.Bit),
                                               new SqlParameter("@wdm_freefield1", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdm_freefield2", SqlDbType.VarChar,1000),
                                               new SqlParameter("@OperationBy",SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.BigInt),
                                               new SqlParameter("@LOBID", SqlDbType.BigInt)
                                               };
                // 10 - 2 = 8, the BigInt @Output. No size is given because a BigInt has a fixed
                // length.
                _sqlParameter[_sqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // 10 - 1 = 9, @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Value = SelectedLOBID;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_CreateUpdateDelegationDetail()
        {
            try
            {
                // @wdd_is_notify and @wdd_is_deleted come after @OperationBy but before @Output.
                // That keeps @Output in last place, which the offset below relies on.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 20),
                                               new SqlParameter("@wdd_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_wdm_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_delegation_user_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_delegated_user_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_approval_type_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_datetime_from", SqlDbType.DateTime,50),
                                               new SqlParameter("@wdd_datetime_to", SqlDbType.DateTime,50),
                                               new SqlParameter("@wdd_isactive", SqlDbType.Bit),
                                               new SqlParameter("@wdd_freefield1", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdd_freefield2", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdd_freefield3", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdd_freefield4", SqlDbType.VarChar,1000),
                                               new SqlParameter("@OperationBy",SqlDbType.VarChar, 1000),
                                               new SqlParameter("@wdd_is_notify", SqlDbType.Bit),
                                               new SqlParameter("@wdd_is_deleted", SqlDbType.Bit),
                                               new SqlParameter("@Output", SqlDbType.BigInt)
                                               };
                // 17 - 1 = 16, @Output. With no @LOBID after it, the output sits at Length - 1
                // rather than Length - 2.
                _sqlParameter[_sqlParameter.Length - 1].Direction = ParameterDirection.Output;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public SqlParameter[] GetSqlParameter_usp_GetAllDelegationDetail()
        {
            try
            {
                // Because this list matches the create/update list entry for entry up to
                // @OperationBy, positions 0 to 13 mean the same thing in both arrays. Only the
                // position of @Output differs: 14 here and 16 there.
                SqlParameter[] _sqlParameter = { new SqlParameter("@ActionType", SqlDbType.VarChar, 20),
                                               new SqlParameter("@wdd_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_wdm_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_delegation_user_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_delegated_user_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_approval_type_id", SqlDbType.BigInt),
                                               new SqlParameter("@wdd_datetime_from", SqlDbType.DateTime,50),
                                               new SqlParameter("@wdd_datetime_to", SqlDbType.DateTime,50),
                                               new SqlParameter("@wdd_isactive", SqlDbType.Bit),
                                               new SqlParameter("@wdd_freefield1", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdd_freefield2", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdd_freefield3", SqlDbType.VarChar,1000),
                                               new SqlParameter("@wdd_freefield4", SqlDbType.VarChar,1000),
                                               new SqlParameter("@OperationBy",SqlDbType.VarChar, 1000),
                                               new SqlParameter("@Output", SqlDbType.BigInt)
                                               };
                // 15 - 1 = 14, the BigInt @Output, which is the final entry because this list has
                // no @LOBID.
                _sqlParameter[_sqlParameter.Length - 1].Direction = ParameterDirection.Output;
                return _sqlParameter;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
