/*
 * Wraps the stored procedures behind tickets: it loads lookup lists (activity types, request
 * types, statuses, locations, servers), creates tickets, approves or rejects them, closes them
 * with execution details, and searches or validates them. Each method builds SqlParameter objects,
 * fills them from an entity, a criteria object or plain arguments, and passes them to
 * CommonFunctionsDB, which either returns a DataTable or runs a non-query. Every write goes to
 * usp_SetARCOSTicketDetails with a different @ActionType. After the call, each write reads the
 * procedure's @Output value back by counting positions from the end of its parameter list. Reads
 * go to usp_GetARCOSTicketDetails, and one read path turns the rows into ARCOSTicketDetails
 * objects, decrypting some text columns on the way. All fields are static, so every caller shares
 * the lazily created instance, the usp_SearchServices parameter builder and the SelectedLOBID
 * default.
 */
using EvdaNia;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace TalveRel
{
	/// <summary>
	/// No field here is per object, so any two ARCOSTicket objects behave the same; Instance only
	/// saves callers from creating new ones.
	/// </summary>
	public class ARCOSTicket
	{
		public static string SelectedLOBID = "0";

		/// <summary>
		/// This builder supplies the usp_SearchServices parameter array for the location and server
		/// lookups. Those methods address its entries by index, so they depend on the builder's
		/// fixed order.
		/// </summary>
		private static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();

		/// <summary>
		/// Holds the object that Instance returns; it stays null until the first call.
		/// </summary>
		private static ARCOSTicket objARCOSTicket { get; set; }

		/// <summary>
		/// The first call creates the object and every later call returns that same object.
		/// </summary>
		public static ARCOSTicket Instance()
		{
			if (ARCOSTicket.objARCOSTicket == null)
			{
				ARCOSTicket.objARCOSTicket = new ARCOSTicket();
			}
			return ARCOSTicket.objARCOSTicket;
		}
		private static SqlParameter[] GetSqlParameter_usp_GetTicketActivityTypes()
		{
			try
			{
				SqlParameter[] parameter = new SqlParameter[]
				{
					new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
					new SqlParameter("@Output", SqlDbType.VarChar, 1000),
			        new SqlParameter("@LOBID", SqlDbType.BigInt)
				};
				// In a three-item array, Length - 2 is index 1, the @Output slot. Marking it
				// Output lets the procedure write text back into it, and its size is set to 1000.
				parameter[parameter.Length - 2].Direction = ParameterDirection.Output;
				// Length - 1 is index 2, the @LOBID slot. It is seeded from the static
				// SelectedLOBID, and the public callers replace that value with their own
				// argument.
				parameter[parameter.Length - 1].Value = SelectedLOBID;
				return parameter;
			}
			catch (Exception ex)
			{
				// Any failure while building the array goes back to the caller.
				throw ex;
			}
		}

		private static SqlParameter[] GetSqlParameter_usp_GetTicketRequestTypes()
		{
			try
			{
				SqlParameter[] parameter = new SqlParameter[]
				{
					new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
					new SqlParameter("@Output", SqlDbType.VarChar, 1000),
			        new SqlParameter("@LOBID", SqlDbType.BigInt)
				};
				parameter[parameter.Length - 2].Direction = ParameterDirection.Output;
				parameter[parameter.Length - 1].Value = SelectedLOBID;
				return parameter;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private static SqlParameter[] GetSqlParameter_usp_GetTicketStatus()
		{
			try
			{
				SqlParameter[] parameter = new SqlParameter[]
				{
					new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
					new SqlParameter("@Output", SqlDbType.VarChar, 1000),
			        new SqlParameter("@LOBID", SqlDbType.BigInt)
				};
				parameter[parameter.Length - 2].Direction = ParameterDirection.Output;
				parameter[parameter.Length - 1].Value = SelectedLOBID;
				return parameter;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public DataTable GetTicketActivityTypes(int LOBID)
		{
			SqlParameter[] parameter = GetSqlParameter_usp_GetTicketActivityTypes();
			parameter[2].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetTicketActivityTypes", parameter);
		}

		public DataTable GetTicketRequestTypes(int LOBID)
		{
			SqlParameter[] parameter = GetSqlParameter_usp_GetTicketActivityTypes();
			parameter[2].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetTicketRequestTypes", parameter);
		}

		public DataTable GetTicketStatusMaster(int LOBID)
		{
			SqlParameter[] parameter = GetSqlParameter_usp_GetTicketStatus();
			parameter[0].Value = "select_all";
			parameter[2].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetTicketStatus", parameter);
		}

		public DataTable GetTicketStatusMaster_ForExecutor(int LOBID)
		{
			SqlParameter[] parameter = GetSqlParameter_usp_GetTicketStatus();
			parameter[0].Value = "select_for_executor";
			parameter[2].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetTicketStatus", parameter);
		}

		/// <summary>
		/// Fills the usp_SearchServices array by position: index 0 gets the action name and index 6
		/// gets the LOBID. All other slots keep whatever the builder gave them, so these indexes
		/// must match that builder's order.
		/// </summary>
		public DataTable GetLocationsForLOB(int LOBID)
		{
			SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchServices();
			parameter[0].Value = "GetLocationsForLOB";
			parameter[6].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_SearchServices", parameter);
		}

		/// <summary>
		/// For example, LOBID 4, group 2, type 7 and location "X" put "GetServerDetails" at 0, 2 at
		/// 2, 7 at 3, "X" at 4 and 4 at 6. Slots 1 and 5 are left as the builder created them.
		/// </summary>
		public DataTable GetServerDetails(int LOBID, int ServiceGroupId, int ServiceTypeId, string Location)
		{
			SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchServices();
			parameter[0].Value = "GetServerDetails";
			parameter[2].Value = ServiceGroupId;
			parameter[3].Value = ServiceTypeId;
			parameter[4].Value = Location;
			parameter[6].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_SearchServices", parameter);
		}

		/// <summary>
		/// ServiceId goes into slot 2, the slot GetServerDetails uses for ServiceGroupId. The
		/// action name in slot 0 is what tells the procedure how to read that slot.
		/// </summary>
		public DataTable GetServerUserDetails(int LOBID, int ServiceId)
		{
			SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchServices();
			parameter[0].Value = "GetServerUserDetails";
			parameter[2].Value = ServiceId;
			parameter[6].Value = LOBID;
			return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_SearchServices", parameter);
		}

		public string SetARCOSTicketingDetails(ARCOSTicketEntity ticket)
		{
			List<SqlParameter> objsqlparameter = new List<SqlParameter>();
			SqlParameter objparameter = null;

			#region "Ticket Creation"
			objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
			objparameter.Value = "insert";
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@TicketId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.TicketId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@LobName", SqlDbType.VarChar, 100);
			objparameter.Value = ticket.LobName;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@Location", SqlDbType.VarChar, 100);
			objparameter.Value = ticket.Location;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ServerGroupId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ServerGroupId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ServiceTypeId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ServiceTypeId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ServiceId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ServiceId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@TicketTypeId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.TicketTypeId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ActivityTypeId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ActivityTypeId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@Description", SqlDbType.VarChar, 250);
			objparameter.Value = ticket.Description;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@Impact", SqlDbType.VarChar, 100);
			objparameter.Value = ticket.Impact;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ImpactLocation", SqlDbType.VarChar, 100);
			objparameter.Value = ticket.ImpactLocation;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@StartTime", SqlDbType.DateTime, 50);
			// StartTime and EndTime are the planned window stored at creation.
			// CloseTicketWithExecutionDetails later sends the actual execution times under these
			// same parameter names.
			objparameter.Value = ticket.StartTime;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@EndTime", SqlDbType.DateTime, 50);
			objparameter.Value = ticket.EndTime;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ExpectedExecutionDurationMinutes", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ExpectedExecutionDurationMinutes;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@OriginatorUserId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.OriginatorUserId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ExecutorUserId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ExecutorUserId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@OperationBy", SqlDbType.VarChar, 500);
			objparameter.Value = ticket.OperationBy;
			objsqlparameter.Add(objparameter);


			objparameter = new SqlParameter("@IsApproved", SqlDbType.Bit);
			objparameter.Value = ticket.IsApproved;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ApprovedBy", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ApprovedBy;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@RejectReason", SqlDbType.VarChar, 500);
			objparameter.Value = ticket.RejectReason;
			objsqlparameter.Add(objparameter);

			// The entity's AssignedWorkFlowId is sent under the name @WorkFlowId, and
			// ApprovalStatusId is sent under @tsd_sas_id on the next parameter.
			objparameter = new SqlParameter("@WorkFlowId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.AssignedWorkFlowId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@tsd_sas_id", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ApprovalStatusId;
			objsqlparameter.Add(objparameter);

			// This is the only output parameter in the list. Its preset value, ticket.Location, is
			// replaced by whatever the procedure writes back during the call.
			objparameter = new SqlParameter("@Output", SqlDbType.VarChar, 500);
			objparameter.Direction = ParameterDirection.Output;
			objparameter.Value = ticket.Location;
			objsqlparameter.Add(objparameter);

			// Three parameters are added after @Output, which is why the return statement reads
			// Count - 4. Adding or removing a parameter after @Output means that offset must
			// change with it.
			objparameter = new SqlParameter("@LOBID", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.LOBID;
			objsqlparameter.Add(objparameter);
			// On insert the approver id is always 0 and the approver name is always the empty
			// string. Per-level approver details are sent only by ApproveOrRejectTicket.
			objparameter = new SqlParameter("@tsd_approver_user_id", SqlDbType.BigInt);
			objparameter.Value = 0;
			objsqlparameter.Add(objparameter);
			objparameter = new SqlParameter("@tsd_approver_user_name", SqlDbType.VarChar, 500);
			objparameter.Value = "";
			objsqlparameter.Add(objparameter);

			// ToArray copies references to the same SqlParameter objects, so the output value the
			// call writes is visible through the list afterwards.
			CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_SetARCOSTicketDetails", objsqlparameter.ToArray());
			#endregion

			// The method adds 27 parameters, so Count - 4 = 23, the zero-based position of
			// @Output. Convert.ToString turns a DBNull output into an empty string, so the method
			// returns "" rather than null.
			return Convert.ToString(objsqlparameter[objsqlparameter.Count - 4].Value);
		}

		/// <summary>
		/// Searches tickets and maps the rows to ARCOSTicketDetails objects. If the search finds
		/// nothing, FillTicketDetailsEntity throws, so callers get an exception rather than an
		/// empty list.
		/// </summary>
		public List<ARCOSTicketDetails> GetARCOSTicketingDetails(ARCOSTicketSearchCriteria criteria)
		{
			List<ARCOSTicketDetails> ticketList = new List<ARCOSTicketDetails>();

			try
			{
				DataTable resultTable = new DataTable();
				resultTable.TableName = "TicketList";

				List<SqlParameter> objsqlparameter = new List<SqlParameter>();
				SqlParameter objparameter = null;

				objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
				// The enum's ToString sends the member name, so to_be_approved is sent as the text
				// "to_be_approved". Renaming an enum member changes what the procedure receives.
				objparameter.Value = criteria.ActionType.ToString();
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@UserName", SqlDbType.VarChar, 1000);
				objparameter.Value = criteria.UserName;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@TicketId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.TicketId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ServiceId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.ServiceId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@TicketTypeId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.TicketTypeId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ActivityTypeId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.ActivityTypeId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@OriginatorUserId", SqlDbType.BigInt, 8);
				// For to_be_approved, both the originator slot and the executor slot (next block)
				// carry the logged-in user's id. Every other action type sends the originator and
				// executor ids taken from the criteria.
				if (criteria.ActionType == ARCOSTicketActionType.to_be_approved)
					objparameter.Value = criteria.LoggedInUserId; //set the loggedIn user id as only selected tickets are to be approved
												//by the loggedinuser.
				else
					objparameter.Value = criteria.OriginatorUserId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ExecutorUserId", SqlDbType.BigInt, 8);
				if (criteria.ActionType == ARCOSTicketActionType.to_be_approved)
					objparameter.Value = criteria.LoggedInUserId; //set the loggedIn user id as only selected tickets are to be approved
															//by the loggedinuser.
				else
					objparameter.Value = criteria.ExecutorUserId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@LOBID", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.LOBID;
				objsqlparameter.Add(objparameter);

				// A null ticket number is replaced with "" on the caller's own criteria object, so
				// the caller sees that change after this method returns.
				if (criteria.TicketNumber == null)
					criteria.TicketNumber = "";

				objparameter = new SqlParameter("@TicketNumber", SqlDbType.VarChar, 50);
				objparameter.Value = criteria.TicketNumber;
				objsqlparameter.Add(objparameter);

				// Sends ten parameters. Date range, ticket status and server IP are not sent on
				// this path.
				resultTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSTicketDetails", objsqlparameter.ToArray());

				// The table's rows are mapped in order. Any exception, including "no records",
				// propagates to the caller through the catch below.
				ticketList = FillTicketDetailsEntity(resultTable);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ticketList;
		}

		/// <summary>
		/// Returns the raw search table without mapping, so an empty result comes back as an empty
		/// table instead of an exception. Unlike the list version, it always sends LoggedInUserId
		/// as both originator and executor whatever the action type. It also adds a date range and
		/// a status filter, and it passes a null TicketNumber through unchanged.
		/// </summary>
		public DataTable GetARCOSTicketingDetailsAsDataTable(ARCOSTicketSearchCriteria criteria)
		{
			List<ARCOSTicketDetails> ticketList = new List<ARCOSTicketDetails>();
			try
			{
				DataTable resultTable = new DataTable();
				resultTable.TableName = "TicketsToBeApproved";

				List<SqlParameter> objsqlparameter = new List<SqlParameter>();
				SqlParameter objparameter = null;

				objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
				objparameter.Value = criteria.ActionType.ToString();
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@TicketId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.TicketId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ServiceId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.ServiceId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@TicketTypeId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.TicketTypeId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ActivityTypeId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.ActivityTypeId;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@OriginatorUserId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.LoggedInUserId; //set the loggedIn user id as only selected tickets are to be approved
															  //by the loggedinuser.
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ExecutorUserId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.LoggedInUserId; //set the loggedIn user id as only selected tickets are to be approved
															  //by the loggedinuser.
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@LOBID", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.LOBID;
				objsqlparameter.Add(objparameter);

				// This path sizes @TicketNumber at 100, while the list search above uses 50.
				objparameter = new SqlParameter("@TicketNumber", SqlDbType.VarChar, 100);
				objparameter.Value = criteria.TicketNumber;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@UserName", SqlDbType.VarChar, 1000);
				objparameter.Value = criteria.UserName;
				objsqlparameter.Add(objparameter);

				// The date bounds are sent as text of up to 20 characters in whatever format the
				// criteria hold; no date conversion happens here.
				objparameter = new SqlParameter("@DateFrom", SqlDbType.VarChar, 20);
				objparameter.Value = criteria.DateFrom;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@DateTo", SqlDbType.VarChar, 20);
				objparameter.Value = criteria.DateTo;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@TicketStatusId", SqlDbType.BigInt, 8);
				objparameter.Value = criteria.TicketStatusId;
				objsqlparameter.Add(objparameter);

				resultTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSTicketDetails", objsqlparameter.ToArray());
				// The parameter list built above is discarded once the table is returned, so this
				// path reads no output values back.
				return resultTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public string ApproveOrRejectTicket(ARCOSTicketEntity ticket)
		{
			List<SqlParameter> objsqlparameter = new List<SqlParameter>();
			SqlParameter objparameter = null;

			#region "Ticket approve/reject"
			objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
			objparameter.Value = "approval";
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@TicketId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.TicketId;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@IsApproved", SqlDbType.Bit);
			objparameter.Value = ticket.IsApproved;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@ApprovedBy", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ApprovedBy;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@RejectReason", SqlDbType.VarChar, 500);
			objparameter.Value = ticket.RejectReason;
			objsqlparameter.Add(objparameter);

			// The current level is sent to the procedure. The switch below also uses it to choose
			// which numbered approver fields fill the shared @tsd_approver_* names.
			objparameter = new SqlParameter("@tsd_current_wfc_approval_levels", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.CurrentApprovalLevel;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@tsd_sas_id", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.ApprovalStatusId;
			objsqlparameter.Add(objparameter);
			// For example, level 3 sends Approver3Status, Approver3StatusFrom,
			// Approver3StatusComment, Approver3StatusSessionID, Approver3UserID and
			// Approver3UserName under the same six names every level uses. A level outside 1 to 5
			// adds none of the six, and the call goes ahead without them.
			switch (ticket.CurrentApprovalLevel)
			{
				case 1:
					objparameter = new SqlParameter("@tsd_approver_status", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver1Status;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_from", SqlDbType.VarChar, 100);
					objparameter.Value = ticket.Approver1StatusFrom;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_comment", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver1StatusComment;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_sul_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver1StatusSessionID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver1UserID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_name", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver1UserName;
					objsqlparameter.Add(objparameter);
					break;
				case 2:
					objparameter = new SqlParameter("@tsd_approver_status", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver2Status;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_from", SqlDbType.VarChar, 100);
					objparameter.Value = ticket.Approver2StatusFrom;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_comment", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver2StatusComment;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_sul_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver2StatusSessionID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver2UserID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_name", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver2UserName;
					objsqlparameter.Add(objparameter);
					break;
				case 3:
					objparameter = new SqlParameter("@tsd_approver_status", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver3Status;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_from", SqlDbType.VarChar, 100);
					objparameter.Value = ticket.Approver3StatusFrom;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_comment", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver3StatusComment;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_sul_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver3StatusSessionID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver3UserID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_name", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver3UserName;
					objsqlparameter.Add(objparameter);
					break;
				case 4:
					objparameter = new SqlParameter("@tsd_approver_status", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver4Status;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_from", SqlDbType.VarChar, 100);
					objparameter.Value = ticket.Approver4StatusFrom;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_comment", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver4StatusComment;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_sul_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver4StatusSessionID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver4UserID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_name", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver4UserName;
					objsqlparameter.Add(objparameter);
					break;
				case 5:
					objparameter = new SqlParameter("@tsd_approver_status", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver5Status;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_from", SqlDbType.VarChar, 100);
					objparameter.Value = ticket.Approver5StatusFrom;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_comment", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver5StatusComment;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_status_sul_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver5StatusSessionID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_id", SqlDbType.BigInt, 8);
					objparameter.Value = ticket.Approver5UserID;
					objsqlparameter.Add(objparameter);
					objparameter = new SqlParameter("@tsd_approver_user_name", SqlDbType.VarChar, 500);
					objparameter.Value = ticket.Approver5UserName;
					objsqlparameter.Add(objparameter);
					break;
			}

			// After this parameter, only @Output and @LOBID remain. Since @LOBID follows @Output,
			// the return reads Count - 2.
			objparameter = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
			objparameter.Value = ticket.OperationBy;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@Output", SqlDbType.VarChar, 500);
			objparameter.Direction = ParameterDirection.Output;
			objparameter.Value = ticket.Location;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@LOBID", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.LOBID;
			objsqlparameter.Add(objparameter);
			#endregion

			CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_SetARCOSTicketDetails", objsqlparameter.ToArray());
			// Level 3 gives 7 + 6 + 3 = 16 parameters, and index 14 is @Output. With no matching
			// level there are 10, and index 8 is @Output, so the offset holds in both cases.
			return Convert.ToString(objsqlparameter[objsqlparameter.Count - 2].Value);
		}

		public string CloseTicketWithExecutionDetails(ARCOSTicketEntity ticket, string actionType)
		{
			List<SqlParameter> objsqlparameter = new List<SqlParameter>();
			SqlParameter objparameter = null;

			#region "Ticket Execution"
			objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
			objparameter.Value = actionType;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@TicketId", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.TicketId;
			objsqlparameter.Add(objparameter);

			// The actual execution times go into the same @StartTime and @EndTime names that
			// ticket creation uses for the planned window.
			objparameter = new SqlParameter("@StartTime", SqlDbType.DateTime, 50);
			objparameter.Value = ticket.ExecutionStartTime;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@EndTime", SqlDbType.DateTime, 50);
			objparameter.Value = ticket.ExecutionEndTime;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@Remarks", SqlDbType.VarChar, 500);
			objparameter.Value = ticket.ExecutionRemarks;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@Output", SqlDbType.VarChar, 500);
			objparameter.Direction = ParameterDirection.Output;
			objparameter.Value = ticket.Location;
			objsqlparameter.Add(objparameter);

			objparameter = new SqlParameter("@LOBID", SqlDbType.BigInt, 8);
			objparameter.Value = ticket.LOBID;
			objsqlparameter.Add(objparameter);
			#endregion

			CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_SetARCOSTicketDetails", objsqlparameter.ToArray());
			// Seven parameters are added, so Count - 2 is index 5, which is @Output.
			return Convert.ToString(objsqlparameter[objsqlparameter.Count - 2].Value);
		}

		/// <summary>
		/// accepts TicketNumber, UserName and ServerIP, return the ticketname, returns no rows if ticket is not found
		/// </summary>
		public DataTable ValidateARCOSTicket(ARCOSTicketSearchCriteria criteria)
		{
			List<ARCOSTicketDetails> ticketList = new List<ARCOSTicketDetails>();
			try
			{
				DataTable resultTable = new DataTable();
				resultTable.TableName = "TicketValidate";

				List<SqlParameter> objsqlparameter = new List<SqlParameter>();
				SqlParameter objparameter = null;

				// Only four parameters are sent. The action name is the enum member name
				// validate_ticket.
				objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
				objparameter.Value = ARCOSTicketActionType.validate_ticket.ToString();
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@TicketNumber", SqlDbType.VarChar, 100);
				objparameter.Value = criteria.TicketNumber;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@UserName", SqlDbType.VarChar, 1000);
				objparameter.Value = criteria.UserName;
				objsqlparameter.Add(objparameter);

				objparameter = new SqlParameter("@ServerIP", SqlDbType.VarChar, 1000);
				objparameter.Value = criteria.ServerIP;
				objsqlparameter.Add(objparameter);

				// The table is returned as it is, so callers decide validity from its row count
				// rather than from an exception.
				resultTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSTicketDetails", objsqlparameter.ToArray());
				return resultTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Turns each row into one ARCOSTicketDetails object, in table order. A null or empty table
		/// throws "Sorry! No Records Found." before any mapping. Columns read with a plain Convert
		/// call must not be DBNull, because Convert.ToInt32, ToDateTime and ToBoolean throw
		/// InvalidCastException on DBNull; only the columns guarded by an empty-string test fall
		/// back to a default.
		/// </summary>
		public List<ARCOSTicketDetails> FillTicketDetailsEntity(DataTable datatable)
		{
			if (datatable == null || datatable.Rows.Count <= 0)
			{
				throw new Exception("Sorry! No Records Found.");
			}
			List<ARCOSTicketDetails> ticketList = new List<ARCOSTicketDetails>();
			try
			{
				foreach (DataRow row in datatable.Rows)
				{
					ARCOSTicketDetails ticket = new ARCOSTicketDetails();
					ticket.TicketId = Convert.ToInt32(row["tsd_id"]);
					ticket.LOBID = Convert.ToInt32(row["tsd_sls_id"]);
					// DecryptText is applied to the LOB, server domain, instance and port columns,
					// and to the originator, executor, created-by, approved-by and rejected-by
					// names. All other text columns are used as stored.
					ticket.LobName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["LOB"]));
					ticket.Location = Convert.ToString(row["tsd_location"]);
					ticket.ServerGroupId = Convert.ToInt32(row["tsd_srv_group_id"]);
					ticket.ServiceId = Convert.ToInt32(row["tsd_ss_service_id"]);
					ticket.TicketTypeId = Convert.ToInt32(row["tsd_trt_id"]);
					ticket.ActivityTypeId = Convert.ToInt32(row["tsd_tat_id"]);
					ticket.TicketCreationDate = Convert.ToDateTime(row["tsd_created_on"]);
					ticket.TicketNo = Convert.ToString(row["tsd_ticket_no"]);
					ticket.Description = Convert.ToString(row["tsd_description"]);
					ticket.Impact = Convert.ToString(row["tsd_impact"]);
					ticket.ImpactLocation = Convert.ToString(row["tsd_impact_location"]);
					ticket.StartTime = Convert.ToDateTime(row["tsd_start_time"]);
					ticket.EndTime = Convert.ToDateTime(row["tsd_end_time"]);
					ticket.ExpectedExecutionDurationMinutes = Convert.ToInt32(row["tsd_expected_execution_time"]);
					ticket.OriginatorUserId = Convert.ToInt32(row["tsd_originator_userid"]);
					ticket.ExecutorUserId = Convert.ToInt32(row["tsd_executor_userid"]);
					ticket.ServerGroup = Convert.ToString(row["ServerGroup"]);
					ticket.ServerDomainName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["ServerDomainName"]));
					ticket.ServerInstance = CommonFunctionsUtils.DecryptText(Convert.ToString(row["ServerInstance"]));
					ticket.ServerPort = CommonFunctionsUtils.DecryptText(Convert.ToString(row["ServerPort"]));
					ticket.TicketType = Convert.ToString(row["TicketType"]);
					ticket.ActivityType = Convert.ToString(row["ActivityType"]);
					ticket.OriginatorName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["Originator"]));
					ticket.ExecutorName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["Executor"]));
					ticket.CreatedByName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["tsd_created_by"]));
					// Convert.ToString yields "" for DBNull, so the empty test maps a missing flag
					// to false; any other value goes through Convert.ToBoolean.
					ticket.IsApproved = (Convert.ToString(row["tsd_is_approved"]) == "" ? false : Convert.ToBoolean(row["tsd_is_approved"]));
					ticket.ApprovedByName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["ApprovedBy"]));
					// A missing date becomes "", while a present one is formatted month/day/year
					// on a 12-hour clock with AM or PM, so 15:05 shows as 03:05 PM. The rejected
					// date below follows the same rule.
					ticket.ApprovedOn = (Convert.ToString(row["tsd_approved_on"]) == "" ? "" : Convert.ToDateTime(row["tsd_approved_on"]).ToString("MM/dd/yyyy hh:mm tt"));
					ticket.RejectedByName = CommonFunctionsUtils.DecryptText(Convert.ToString(row["RejectedBy"]));
					ticket.RejectedOn = (Convert.ToString(row["tsd_rejected_on"]) == "" ? "" : Convert.ToDateTime(row["tsd_rejected_on"]).ToString("MM/dd/yyyy hh:mm tt"));
					// tsd_is_executed has no empty test, so a row where this column is DBNull
					// makes the whole mapping throw.
					ticket.IsExecuted = Convert.ToBoolean(row["tsd_is_executed"]);
					ticket.ExecutionRemarks = Convert.ToString(row["tsd_execution_remarks"]);
					ticket.ApprovalLevels = Convert.ToInt32(row["tsd_wfc_approval_levels"]);
					ticket.CurrentApprovalLevel = Convert.ToInt32(row["tsd_current_wfc_approval_levels"]);
					// The same empty-string test turns a DBNull column into the int 0 before
					// conversion, so a missing approval status, approver id or approver status
					// reads as 0.
					ticket.ApprovalStatusId = Convert.ToInt32(Convert.ToString(row["tsd_sas_id"]) == "" ? 0 : row["tsd_sas_id"]);
					ticket.Approver1UserID = Convert.ToInt32(Convert.ToString(row["tsd_approver_l1_id"]) == "" ? 0 : row["tsd_approver_l1_id"]);
					ticket.Approver1Status = Convert.ToInt32(Convert.ToString(row["tsd_approver_l1_status"]) == "" ? 0 : row["tsd_approver_l1_status"]);
					// Approver user names are copied without DecryptText, unlike the originator
					// and executor names above.
					ticket.Approver1UserName = Convert.ToString(row["tsd_approver_l1_user"]);
					ticket.Approver2UserID = Convert.ToInt32(Convert.ToString(row["tsd_approver_l2_id"]) == "" ? 0 : row["tsd_approver_l2_id"]);
					ticket.Approver2Status = Convert.ToInt32(Convert.ToString(row["tsd_approver_l2_status"]) == "" ? 0 : row["tsd_approver_l2_status"]);
					ticket.Approver2UserName = Convert.ToString(row["tsd_approver_l2_user"]);
					ticket.Approver3UserID = Convert.ToInt32(Convert.ToString(row["tsd_approver_l3_id"]) == "" ? 0 : row["tsd_approver_l3_id"]);
					ticket.Approver3Status = Convert.ToInt32(Convert.ToString(row["tsd_approver_l3_status"]) == "" ? 0 : row["tsd_approver_l3_status"]);
					ticket.Approver3UserName = Convert.ToString(row["tsd_approver_l3_user"]);
					ticket.Approver4UserID = Convert.ToInt32(Convert.ToString(row["tsd_approver_l4_id"]) == "" ? 0 : row["tsd_approver_l4_id"]);
					ticket.Approver4Status = Convert.ToInt32(Convert.ToString(row["tsd_approver_l4_status"]) == "" ? 0 : row["tsd_approver_l4_status"]);
					ticket.Approver4UserName = Convert.ToString(row["tsd_approver_l4_user"]);
					ticket.Approver5UserID = Convert.ToInt32(Convert.ToString(row["tsd_approver_l5_id"]) == "" ? 0 : row["tsd_approver_l5_id"]);
					ticket.Approver5Status = Convert.ToInt32(Convert.ToString(row["tsd_approver_l5_status"]) == "" ? 0 : row["tsd_approver_l5_status"]);
					ticket.Approver5UserName = Convert.ToString(row["tsd_approver_l5_user"]);
					// The wda_ columns have no null guard, so every row must carry them. The
					// approver id is kept as a 64-bit value through Convert.ToInt64.
					ticket.wda_approval_level = Convert.ToInt32(row["wda_approval_level"]);
					ticket.wda_approver_id = Convert.ToInt64(row["wda_approver_id"]);
					ticketList.Add(ticket);
				}
			}
			catch (Exception ex)
			{
				// A conversion failure in any row stops the mapping, and no partial list is
				// returned.
				throw ex;
			}
			return ticketList;
		}
		public static DataTable GetARCOSTicketingDetailsAsDataTable(string ActionType)
		{
			try
			{
				DataTable resultTable = new DataTable();
				resultTable.TableName = "TicketsDetails";

				List<SqlParameter> objsqlparameter = new List<SqlParameter>();
				SqlParameter objparameter = null;

				objparameter = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
				objparameter.Value = ActionType;
				objsqlparameter.Add(objparameter);

				resultTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSTicketDetails", objsqlparameter.ToArray());
				return resultTable;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
