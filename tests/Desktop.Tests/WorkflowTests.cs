using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvdaNia;
using TalveRel;
using Xunit;

namespace Desktop.Tests
{
    public class WorkflowTests
    {
        static WorkflowTests()
        {
            CommonFunctionsUtils.Initialize();
        }

        // One row with the given values; every other column the mapping reads is added empty (DBNull).
        static T MapRow<T>(Func<DataTable, T> map, Dictionary<string, object> values)
        {
            DataTable table = new DataTable();
            foreach (string name in values.Keys)
                table.Columns.Add(name, typeof(object));
            table.Rows.Add(values.Values.ToArray());
            while (true)
            {
                try
                {
                    return map(table);
                }
                catch (ArgumentException ex) when (ex.Message.Contains("does not belong to table"))
                {
                    table.Columns.Add(ex.Message.Split('\'')[1], typeof(object));
                }
            }
        }

        [Fact]
        public void WorkflowActionCarriesTheProcedureAndItsParametersToTheChecker()
        {
            string userGroup = ARCOSWorkflowFunctions.UserAndGroupTransaction_WorkflowDetails(7, 3, "maker1", "insert");
            Assert.Equal("<USPEXPOUT>usp_UserAndGroupTransaction</USPEXPOUT>\n<USPParamCount>5</USPParamCount>\n<USPParam>\n"
                + "@ActionType~insert\n@Userid~7\n@Groupid~3\n@AssignedBy~maker1\n@Output~0\n</USPParam>\n<USPEXPOUT></USPEXPOUT>\n", userGroup);

            Servers server = new Servers { HostName = "db01", IPAddress = "127.0.0.1", Port = "1433", ServiceUserName = "sa", ServicePassword = "Pw#1",
                ServerServiceType = ServiceType.MSSQLEMLocal, LOBID = 4, NamedService = true, IsKeyEnabled = true, ServerTypes = "SQL" };
            ARCOSWorkflowDetails details = new ARCOSWorkflowDetails { ActionData = ARCOSWorkflowFunctions.ServiceTransaction_WorkflowDetails(server, "insert") };

            string procedure = ARCOSWorkflowFunctions.GetWorkflowActionUSPName(details);
            SqlParameter[] replay = ARCOSWorkflowFunctions.GenerateWorkflowActionSqlParameter(details, procedure);

            Assert.Equal("usp_CreateUpdateServerInstance", procedure);
            Assert.Equal("insert", replay[(int)usp_CreateUpdateServerInstanceParams.ActionType].Value);
            Assert.Equal(((int)ServiceType.MSSQLEMLocal).ToString(), replay[(int)usp_CreateUpdateServerInstanceParams.ServiceType_ID].Value);
            Assert.Equal("db01", CommonFunctions.DecryptText((string)replay[(int)usp_CreateUpdateServerInstanceParams.ServiceHost].Value));
            Assert.Equal("1433", CommonFunctions.DecryptText((string)replay[(int)usp_CreateUpdateServerInstanceParams.Port].Value));
            Assert.Equal("4", replay[(int)usp_CreateUpdateServerInstanceParams.LOBID].Value);
            Assert.Equal(true, replay[(int)usp_CreateUpdateServerInstanceParams.NamedService].Value);
            Assert.Equal(true, replay[(int)usp_CreateUpdateServerInstanceParams.IsKeyEnabled].Value);
            Assert.Equal(false, replay[(int)usp_CreateUpdateServerInstanceParams.DynamicPort].Value);
            Assert.Equal("SQL", replay[(int)usp_CreateUpdateServerInstanceParams.ServiceTypeString].Value);
        }

        [Fact]
        public void TicketRowsMapWithFilledAndEmptyApprovalFields()
        {
            DateTime created = new DateTime(2026, 3, 4, 14, 5, 0);
            Dictionary<string, object> row = new Dictionary<string, object>
            {
                ["tsd_id"] = 12, ["tsd_sls_id"] = 2, ["LOB"] = CommonFunctions.EncryptText("Retail"), ["tsd_srv_group_id"] = 5, ["tsd_ss_service_id"] = 9,
                ["tsd_trt_id"] = 1, ["tsd_tat_id"] = 2, ["tsd_created_on"] = created, ["tsd_ticket_no"] = "TCK-12", ["tsd_start_time"] = created,
                ["tsd_end_time"] = created.AddHours(2), ["tsd_expected_execution_time"] = 30, ["tsd_originator_userid"] = 4, ["tsd_executor_userid"] = 6,
                ["tsd_is_executed"] = false, ["tsd_wfc_approval_levels"] = 2, ["tsd_current_wfc_approval_levels"] = 1,
                ["wda_approval_level"] = 1, ["wda_approver_id"] = 44L,
            };
            ARCOSTicketDetails empty = MapRow(t => ARCOSTicket.Instance().FillTicketDetailsEntity(t), row).Single();

            Assert.Equal(12, empty.TicketId);
            Assert.Equal("Retail", empty.LobName);
            Assert.Equal(created, empty.TicketCreationDate);
            Assert.False(empty.IsApproved);
            Assert.Equal("", empty.ApprovedOn);
            Assert.Equal(0, empty.ApprovalStatusId);
            Assert.Equal(0, empty.Approver1UserID);
            Assert.Equal(0, empty.Approver5Status);

            row["tsd_is_approved"] = true;
            row["tsd_approved_on"] = created;
            row["tsd_sas_id"] = 3;
            row["tsd_approver_l1_id"] = 44;
            row["tsd_approver_l1_status"] = 1;
            row["ApprovedBy"] = CommonFunctions.EncryptText("checker1");
            ARCOSTicketDetails filled = MapRow(t => ARCOSTicket.Instance().FillTicketDetailsEntity(t), row).Single();

            Assert.True(filled.IsApproved);
            Assert.Equal("03/04/2026 02:05 PM", filled.ApprovedOn);
            Assert.Equal("checker1", filled.ApprovedByName);
            Assert.Equal(3, filled.ApprovalStatusId);
            Assert.Equal(44, filled.Approver1UserID);
            Assert.Equal(1, filled.Approver1Status);
        }

        [Fact]
        public void ApproverRowKeepsItsMobileNumberAsStored()
        {
            ARCOSApproverDetails approver = MapRow(t => CommonFunctions.GetARCOSApprovalDetails_EntityObject(t.Rows[0]),
                new Dictionary<string, object> { ["wfcd_approver_id"] = 44, ["wfcd_approver_mobile"] = "+919876543210" });

            Assert.Equal(44, approver.UserID);
            Assert.Equal("+919876543210", Convert.ToString(approver.Mobile));
        }

        [Fact]
        public void AccessRequestRowCarriesItsTimeWindow()
        {
            DateTime from = new DateTime(2026, 5, 1, 9, 0, 0), to = new DateTime(2026, 5, 3, 18, 0, 0);
            Dictionary<string, object> row = new Dictionary<string, object>
            {
                ["ust_id"] = 21, ["ust_access_fromtime"] = from, ["ust_access_totime"] = to, ["ust_access_duration_DD"] = 2,
                ["ust_access_duration_HH"] = 9, ["ust_access_duration_MM"] = 0, ["ust_access_duration_SS"] = 0, ["ust_allowed_days"] = "1,2,3,4,5",
                ["ust_access_allowed_fromtime"] = from, ["ust_access_allowed_totime"] = to, ["ust_terminate_after_duration"] = 1,
                ["ust_no_of_sessions_allowed"] = 3,
            };
            EvdaNia.UserAndServerRequest window = MapRow(t => UserServiceAccessRequest.GetUserAndServerRequest_EntityObject(t.Rows[0]), row);

            Assert.Equal(from, window.FromTime);
            Assert.Equal(to, window.ToTime);
            Assert.Equal(2, window.Duration_DD);
            Assert.Equal(9, window.Duration_HH);
            Assert.Equal("1,2,3,4,5", window.AllowedDays);
            Assert.Equal(from, window.AllowedFromTime);
            Assert.Equal(to, window.AllowedToTime);
            Assert.Equal(1, window.TerminateAfterDuration);
            Assert.Equal(3, window.NoOfSessionsAllowed);

            row["Access Duration FromDate"] = from.Date;
            row["Access Duration ToDate"] = to.Date;
            row["Access Period"] = "Office hours";
            EvdaNia.UserAndServerRequest shown = MapRow(t => UserServiceAccessRequest.GetUserAndServerRequest_EntityObject(t.Rows[0]), row);

            Assert.Equal(from.Date, shown.AccessDurationFromDate);
            Assert.Equal(to.Date, shown.AccessDurationToDate);
            Assert.Equal("Office hours", shown.AccessPeriod);
        }
    }
}
