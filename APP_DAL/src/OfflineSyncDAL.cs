/*
 * Replaces local database tables with payloads sent from a server and sends local log rows back in
 * exchange. Each inbound sync method follows the same path: decompress the request's Data string,
 * deserialize it with Newtonsoft.Json, clear the target tables through Entity Framework Core, then
 * add back whatever non-empty lists the payload carries. The export methods read whole log tables,
 * serialize them and compress the JSON. The matching delete methods remove exactly the rows that
 * were sent back, so an export is meant to be followed by its delete. A SessionIdMapping table
 * links local session ids to server session ids, and the activity export and the deletes use it to
 * translate between the two.
 */
using APP_Common;
using APP_Common.Helpers;
using APP_DAL.EFModels;
using APP_Entity;
using Cassia;
using log4net;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace APP_DAL
{
	/// <summary>
	/// Every method opens its own DBContext and disposes it before returning, so no tracked
	/// entities carry over between calls. The inbound sync methods catch and log any exception and
	/// then return an empty string, which is the only failure signal a caller gets. The log,
	/// session and lookup methods log the exception and rethrow it.
	/// </summary>
	public class OfflineSyncDAL
	{
		/// <summary>
		/// Used only by SyncUsers to encrypt session user names, so they can be compared with the
		/// stored encrypted ssu_username values.
		/// </summary>
		private EncryptDecrypt encryptDecrypt;
		private ILog Log = LogManager.GetLogger(typeof(OfflineSyncDAL));
		/// <summary>
		/// Static, so it is shared by every instance in the process. It starts true, SyncUsers sets
		/// it false after the first full wipe of sso_users, and nothing shown sets it back. A later
		/// wipe needs a process restart or an outside write to this public field.
		/// </summary>
		public static bool RemoveUsers = true;

		public OfflineSyncDAL()
		{
			encryptDecrypt = new EncryptDecrypt();
		}

		/// <summary>
		/// Returns "users added" when the payload holds a Users list, even an empty one. It returns
		/// an empty string when obj or Data is null, when deserialization yields null or a null
		/// Users list, or when any step throws. The user block runs only when Users has at least
		/// one entry. It trims stored users to the payload, clears the dependent tables and then
		/// adds only the payload users who have a live Windows session on this machine.
		/// </summary>
		public string SyncUsers(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using (DBContext dBContext = new DBContext())
					{
						// Data is overwritten with the decompressed text. The caller's object
						// therefore no longer holds the compressed form after this call.
						obj.Data = Compress.DecompressString(obj.Data);
						User_UserDtls user_UserDtls = JsonConvert.DeserializeObject<User_UserDtls>(Convert.ToString(obj.Data));
						if (user_UserDtls != null && user_UserDtls.Users != null)
						{
							if (user_UserDtls.Users.Count > 0)
							{
								// On the first call in a process every stored user is deleted and
								// the deletion is saved at once. The pruning loop below then reads
								// an empty table, so on that call it removes nothing.
								if (RemoveUsers)
								{
									dBContext.sso_users.RemoveRange(dBContext.sso_users);
									dBContext.SaveChanges();
									RemoveUsers = false;
								}
								// Reads an untracked snapshot and removes each stored user whose
								// ssu_id is missing from the payload. Remove attaches the
								// untracked entity as Deleted, and the SaveChanges after the table
								// clears commits these removals with them. For example, with
								// stored ids {1, 2, 3} and payload ids {2, 3, 4}, only user 1 is
								// removed here.
								foreach (sso_users item in dBContext.sso_users.AsNoTracking().ToList())
								{
									bool flag = false;
									foreach (sso_users user in user_UserDtls.Users)
									{
										if (item.ssu_id == user.ssu_id)
										{
											flag = true;
										}
									}
									if (!flag)
									{
										dBContext.sso_users.Remove(item);
									}
								}
								// These eight tables are emptied whenever the payload has users,
								// and nothing in this method refills them except sso_user_details
								// below. They must be refilled by the batch methods or another
								// caller.
								dBContext.sso_services.RemoveRange(dBContext.sso_services);
								dBContext.sso_user_details.RemoveRange(dBContext.sso_user_details);
								dBContext.ConfigurationDetails.RemoveRange(dBContext.ConfigurationDetails);
								dBContext.UserServiceTypsIds.RemoveRange(dBContext.UserServiceTypsIds);
								dBContext.OfflineServiceIds.RemoveRange(dBContext.OfflineServiceIds);
								dBContext.UserServices.RemoveRange(dBContext.UserServices);
								dBContext.ServiceDetails.RemoveRange(dBContext.ServiceDetails);
								dBContext.ServiceChildApplication.RemoveRange(dBContext.ServiceChildApplication);
								dBContext.SaveChanges();
								// A null result means the session query failed. The add step below
								// is then skipped, and an empty list is saved.
								IList<ITerminalServicesSession> activeUser = GetActiveUser();
								List<sso_users> list = new List<sso_users>();
								if (activeUser != null && activeUser.Count > 0)
								{
									// Snapshot of users still stored after the prune and clears.
									// It keeps a payload user that is already present from being
									// added a second time.
									List<sso_users> ppusers = dBContext.sso_users.AsNoTracking().ToList();
									foreach (ITerminalServicesSession activeU in activeUser)
									{
										if (!string.IsNullOrEmpty(activeU.UserName))
										{
											// The session name is upper-cased before encryption,
											// so the stored ssu_username must hold the encrypted
											// upper-case form. For example, a session user "admin"
											// is compared as the encryption of "ADMIN".
											string ssu_username = encryptDecrypt.TextEncrypt(activeU.UserName.ToUpperInvariant());
											Log.Info((object)("system user for SyncAPIUsers =" + activeU.UserName));
											foreach (sso_users user2 in user_UserDtls.Users)
											{
												// A payload user is added once for each session that
												// matches it and is not in the snapshot. Two
												// sessions of the same account would add that user
												// twice, because the snapshot is not updated inside
												// the loop.
												if (user2.ssu_username == ssu_username && ppusers.Where((sso_users d) => d.ssu_username == user2.ssu_username).FirstOrDefault() == null)
												{
													Log.Info((object)("PAM User found =" + activeU.UserName));
													list.Add(user2);
												}
											}
										}
									}
									Console.WriteLine("Users end ");
								}
								// These additions are saved here, whether or not UsersDtls below
								// is empty.
								dBContext.sso_users.AddRange(list);
								dBContext.SaveChanges();
							}
							// This runs even when Users was empty. In that case sso_user_details
							// was not cleared above, and these rows are added on top of the stored
							// ones.
							if (user_UserDtls.UsersDtls != null && user_UserDtls.UsersDtls.Count > 0)
							{
								dBContext.sso_user_details.AddRange(user_UserDtls.UsersDtls);
								dBContext.SaveChanges();
							}
							// Only reached when Users was non-null. A null Users list leaves the
							// result empty, although no exception was thrown.
							result = "users added";
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Deletes saved before a failure stay committed. A failure during the adds can
				// therefore leave the cleared tables empty until the next successful sync.
				Log.Error((object)"OfflineSyncDAL  SyncUsers Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Lists every session on the local terminal server through Cassia, including sessions with
		/// no user name, which SyncUsers skips. Any failure, such as the server not opening, is
		/// swallowed and returns null.
		/// </summary>
		public static IList<ITerminalServicesSession> GetActiveUser()
		{
			try
			{
				Process.GetCurrentProcess();
				ITerminalServicesManager manager = new TerminalServicesManager();
				using ITerminalServer server = manager.GetLocalServer();
				server.Open();
				return server.GetSessions();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Replaces sso_ApiUsers and sso_arcos_domains with the payload's contents and clears
		/// sso_child_services. "SyncAPIUsers added" is returned whenever obj and Data are non-null
		/// and nothing throws, even if deserialization gave null and nothing was changed.
		/// </summary>
		public string SyncAPIUsers(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					obj.Data = Compress.DecompressString(obj.Data);
					SyncAPIUsers syncAPIUsers = JsonConvert.DeserializeObject<SyncAPIUsers>(Convert.ToString(obj.Data));
					if (syncAPIUsers != null)
					{
						// The clears are saved before any adds. If an add fails later, the tables
						// stay emptied and the method returns an empty string.
						dBContext.sso_ApiUsers.RemoveRange(dBContext.sso_ApiUsers);
						dBContext.sso_arcos_domains.RemoveRange(dBContext.sso_arcos_domains);
						dBContext.sso_child_services.RemoveRange(dBContext.sso_child_services);
						dBContext.SaveChanges();
						if (syncAPIUsers.sso_ApiUsers != null && syncAPIUsers.sso_ApiUsers.Count > 0)
						{
							dBContext.sso_ApiUsers.AddRange(syncAPIUsers.sso_ApiUsers);
						}
						// A null domain list adds no domains. DomainId is parsed with
						// Convert.ToInt32, so a value outside the int range throws.
						foreach (Domains sso_arcos_domain in syncAPIUsers.sso_arcos_domains ?? new List<Domains>())
						{
							sso_arcos_domains entity = new sso_arcos_domains
							{
								DomainId = Convert.ToInt32(sso_arcos_domain.DomainId),
								DomainName = sso_arcos_domain.DomainName
							};
							// Each domain is saved on its own, and this save also commits the API
							// users added above. If the third domain's conversion throws, the API
							// users and the first two domains are already stored.
							dBContext.sso_arcos_domains.Add(entity);
							dBContext.SaveChanges();
						}
						// Commits the API users when the domain list is empty, because the loop
						// then saves nothing.
						dBContext.SaveChanges();
					}
					result = "SyncAPIUsers added";
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL  SyncAPIUsers Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Replaces nine configuration tables in two saves: the first commits the clears and the
		/// second commits the adds. A null or empty list in the payload leaves that table empty.
		/// The result string is set once obj and Data are non-null, even if deserialization returns
		/// null.
		/// </summary>
		public string OfflineAllTableRecordsBatch1(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					obj.Data = Compress.DecompressString(obj.Data);
					OfflineAllTableRecordsBatch1 offlineAllTableRecordsBatch = JsonConvert.DeserializeObject<OfflineAllTableRecordsBatch1>(Convert.ToString(obj.Data));
					if (offlineAllTableRecordsBatch != null)
					{
						dBContext.sso_arcos_request_reference_type_master.RemoveRange(dBContext.sso_arcos_request_reference_type_master);
						dBContext.sso_arcos_config.RemoveRange(dBContext.sso_arcos_config);
						dBContext.sso_command_profiler.RemoveRange(dBContext.sso_command_profiler);
						dBContext.sso_arcos_vpn_details.RemoveRange(dBContext.sso_arcos_vpn_details);
						dBContext.sso_lobs_vpn_details.RemoveRange(dBContext.sso_lobs_vpn_details);
						dBContext.sso_arcos_vpn_vip.RemoveRange(dBContext.sso_arcos_vpn_vip);
						dBContext.sso_table_values.RemoveRange(dBContext.sso_table_values);
						dBContext.sso_UiautoImageMaster.RemoveRange(dBContext.sso_UiautoImageMaster);
						dBContext.sso_users_accesscontrol.RemoveRange(dBContext.sso_users_accesscontrol);
						// Because the clears are committed here, a failure while saving the adds
						// leaves these tables empty. The method then logs the error and returns an
						// empty string.
						dBContext.SaveChanges();
						if (offlineAllTableRecordsBatch.sso_arcos_request_reference_type_master != null && offlineAllTableRecordsBatch.sso_arcos_request_reference_type_master.Count > 0)
						{
							dBContext.sso_arcos_request_reference_type_master.AddRange(offlineAllTableRecordsBatch.sso_arcos_request_reference_type_master);
						}
						if (offlineAllTableRecordsBatch.sso_arcos_config != null && offlineAllTableRecordsBatch.sso_arcos_config.Count > 0)
						{
							dBContext.sso_arcos_config.AddRange(offlineAllTableRecordsBatch.sso_arcos_config);
						}
						if (offlineAllTableRecordsBatch.sso_command_profiler != null && offlineAllTableRecordsBatch.sso_command_profiler.Count > 0)
						{
							dBContext.sso_command_profiler.AddRange(offlineAllTableRecordsBatch.sso_command_profiler);
						}
						if (offlineAllTableRecordsBatch.sso_arcos_vpn_details != null && offlineAllTableRecordsBatch.sso_arcos_vpn_details.Count > 0)
						{
							dBContext.sso_arcos_vpn_details.AddRange(offlineAllTableRecordsBatch.sso_arcos_vpn_details);
						}
						if (offlineAllTableRecordsBatch.sso_lobs_vpn_details != null && offlineAllTableRecordsBatch.sso_lobs_vpn_details.Count > 0)
						{
							dBContext.sso_lobs_vpn_details.AddRange(offlineAllTableRecordsBatch.sso_lobs_vpn_details);
						}
						if (offlineAllTableRecordsBatch.sso_arcos_vpn_vip != null && offlineAllTableRecordsBatch.sso_arcos_vpn_vip.Count > 0)
						{
							dBContext.sso_arcos_vpn_vip.AddRange(offlineAllTableRecordsBatch.sso_arcos_vpn_vip);
						}
						if (offlineAllTableRecordsBatch.sso_table_values != null && offlineAllTableRecordsBatch.sso_table_values.Count > 0)
						{
							dBContext.sso_table_values.AddRange(offlineAllTableRecordsBatch.sso_table_values);
						}
						if (offlineAllTableRecordsBatch.sso_UiautoImageMaster != null && offlineAllTableRecordsBatch.sso_UiautoImageMaster.Count > 0)
						{
							dBContext.sso_UiautoImageMaster.AddRange(offlineAllTableRecordsBatch.sso_UiautoImageMaster);
						}
						if (offlineAllTableRecordsBatch.sso_users_accesscontrol != null && offlineAllTableRecordsBatch.sso_users_accesscontrol.Count > 0)
						{
							dBContext.sso_users_accesscontrol.AddRange(offlineAllTableRecordsBatch.sso_users_accesscontrol);
						}
						// One save commits the adds for all nine tables together.
						dBContext.SaveChanges();
					}
					result = "OfflineAllTableRecordsBatch1 added";
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL  OfflineAllTableRecordsBatch1 Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Follows the same clear-save-add-save pattern for eleven tables. This includes
		/// sso_arcos_applicationlog, which OfflineLogSync also exports and DeleteOfflineLog also
		/// deletes from, so a run of this method replaces any local application log rows that were
		/// not yet exported.
		/// </summary>
		public string OfflineAllTableRecordsBatch2(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					obj.Data = Compress.DecompressString(obj.Data);
					OfflineAllTableRecordsBatch2 offlineAllTableRecordsBatch = JsonConvert.DeserializeObject<OfflineAllTableRecordsBatch2>(Convert.ToString(obj.Data));
					if (offlineAllTableRecordsBatch != null)
					{
						dBContext.sso_lobs.RemoveRange(dBContext.sso_lobs);
						dBContext.sso_users_preference_master.RemoveRange(dBContext.sso_users_preference_master);
						dBContext.sso_hsm_config.RemoveRange(dBContext.sso_hsm_config);
						dBContext.sso_UDEK.RemoveRange(dBContext.sso_UDEK);
						dBContext.sso_arcos_config_sls.RemoveRange(dBContext.sso_arcos_config_sls);
						dBContext.sso_server_type.RemoveRange(dBContext.sso_server_type);
						dBContext.sso_pamappsettings.RemoveRange(dBContext.sso_pamappsettings);
						dBContext.sso_nattedip_details.RemoveRange(dBContext.sso_nattedip_details);
						dBContext.sso_arcos_applicationlog.RemoveRange(dBContext.sso_arcos_applicationlog);
						dBContext.sso_execheck.RemoveRange(dBContext.sso_execheck);
						dBContext.sso_outside_arcos_access_action.RemoveRange(dBContext.sso_outside_arcos_access_action);
						dBContext.SaveChanges();
						if (offlineAllTableRecordsBatch.sso_lobs != null && offlineAllTableRecordsBatch.sso_lobs.Count > 0)
						{
							dBContext.sso_lobs.AddRange(offlineAllTableRecordsBatch.sso_lobs);
						}
						if (offlineAllTableRecordsBatch.sso_users_preference_master != null && offlineAllTableRecordsBatch.sso_users_preference_master.Count > 0)
						{
							dBContext.sso_users_preference_master.AddRange(offlineAllTableRecordsBatch.sso_users_preference_master);
						}
						if (offlineAllTableRecordsBatch.sso_hsm_config != null && offlineAllTableRecordsBatch.sso_hsm_config.Count > 0)
						{
							dBContext.sso_hsm_config.AddRange(offlineAllTableRecordsBatch.sso_hsm_config);
						}
						if (offlineAllTableRecordsBatch.sso_UDEK != null && offlineAllTableRecordsBatch.sso_UDEK.Count > 0)
						{
							dBContext.sso_UDEK.AddRange(offlineAllTableRecordsBatch.sso_UDEK);
						}
						if (offlineAllTableRecordsBatch.sso_arcos_config_sls != null && offlineAllTableRecordsBatch.sso_arcos_config_sls.Count > 0)
						{
							dBContext.sso_arcos_config_sls.AddRange(offlineAllTableRecordsBatch.sso_arcos_config_sls);
						}
						if (offlineAllTableRecordsBatch.sso_server_type != null && offlineAllTableRecordsBatch.sso_server_type.Count > 0)
						{
							dBContext.sso_server_type.AddRange(offlineAllTableRecordsBatch.sso_server_type);
						}
						if (offlineAllTableRecordsBatch.sso_pamappsettings != null && offlineAllTableRecordsBatch.sso_pamappsettings.Count > 0)
						{
							dBContext.sso_pamappsettings.AddRange(offlineAllTableRecordsBatch.sso_pamappsettings);
						}
						if (offlineAllTableRecordsBatch.sso_nattedip_details != null && offlineAllTableRecordsBatch.sso_nattedip_details.Count > 0)
						{
							dBContext.sso_nattedip_details.AddRange(offlineAllTableRecordsBatch.sso_nattedip_details);
						}
						if (offlineAllTableRecordsBatch.sso_arcos_applicationlog != null && offlineAllTableRecordsBatch.sso_arcos_applicationlog.Count > 0)
						{
							dBContext.sso_arcos_applicationlog.AddRange(offlineAllTableRecordsBatch.sso_arcos_applicationlog);
						}
						if (offlineAllTableRecordsBatch.sso_execheck != null && offlineAllTableRecordsBatch.sso_execheck.Count > 0)
						{
							dBContext.sso_execheck.AddRange(offlineAllTableRecordsBatch.sso_execheck);
						}
						if (offlineAllTableRecordsBatch.sso_outside_arcos_access_action != null && offlineAllTableRecordsBatch.sso_outside_arcos_access_action.Count > 0)
						{
							dBContext.sso_outside_arcos_access_action.AddRange(offlineAllTableRecordsBatch.sso_outside_arcos_access_action);
						}
						dBContext.SaveChanges();
					}
					result = "OfflineAllTableRecordsBatch2 added";
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL  OfflineAllTableRecordsBatch2 Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Follows the same clear-save-add-save pattern for six tables. sso_child_services is
		/// cleared here but has no add step.
		/// </summary>
		public string OfflineAllTableRecordsBatch3(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					obj.Data = Compress.DecompressString(obj.Data);
					OfflineAllTableRecordsBatch3 offlineAllTableRecordsBatch = JsonConvert.DeserializeObject<OfflineAllTableRecordsBatch3>(Convert.ToString(obj.Data));
					if (offlineAllTableRecordsBatch != null)
					{
						dBContext.sso_profile_details_accesscontrol.RemoveRange(dBContext.sso_profile_details_accesscontrol);
						dBContext.sso_profile_master_accesscontrol.RemoveRange(dBContext.sso_profile_master_accesscontrol);
						dBContext.sso_server_profile_accesscontrol.RemoveRange(dBContext.sso_server_profile_accesscontrol);
						dBContext.sso_child_services.RemoveRange(dBContext.sso_child_services);
						dBContext.sso_rdps_file_settings.RemoveRange(dBContext.sso_rdps_file_settings);
						dBContext.sso_service_text_log_completed.RemoveRange(dBContext.sso_service_text_log_completed);
						dBContext.SaveChanges();
						if (offlineAllTableRecordsBatch.sso_profile_details_accesscontrol != null && offlineAllTableRecordsBatch.sso_profile_details_accesscontrol.Count > 0)
						{
							dBContext.sso_profile_details_accesscontrol.AddRange(offlineAllTableRecordsBatch.sso_profile_details_accesscontrol);
						}
						if (offlineAllTableRecordsBatch.sso_profile_master_accesscontrol != null && offlineAllTableRecordsBatch.sso_profile_master_accesscontrol.Count > 0)
						{
							dBContext.sso_profile_master_accesscontrol.AddRange(offlineAllTableRecordsBatch.sso_profile_master_accesscontrol);
						}
						if (offlineAllTableRecordsBatch.sso_server_profile_accesscontrol != null && offlineAllTableRecordsBatch.sso_server_profile_accesscontrol.Count > 0)
						{
							dBContext.sso_server_profile_accesscontrol.AddRange(offlineAllTableRecordsBatch.sso_server_profile_accesscontrol);
						}
						if (offlineAllTableRecordsBatch.sso_rdps_file_settings != null && offlineAllTableRecordsBatch.sso_rdps_file_settings.Count > 0)
						{
							dBContext.sso_rdps_file_settings.AddRange(offlineAllTableRecordsBatch.sso_rdps_file_settings);
						}
						if (offlineAllTableRecordsBatch.sso_service_text_log_completed != null && offlineAllTableRecordsBatch.sso_service_text_log_completed.Count > 0)
						{
							dBContext.sso_service_text_log_completed.AddRange(offlineAllTableRecordsBatch.sso_service_text_log_completed);
						}
						dBContext.SaveChanges();
					}
					result = "OfflineAllTableRecordsBatch3 added";
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL  OfflineAllTableRecordsBatch3 Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Follows the same clear-save-add-save pattern for eleven service and permission tables.
		/// sso_services is also cleared by SyncUsers, so running SyncUsers after this batch empties
		/// it again.
		/// </summary>
		public string OfflineTablesBatch1(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					obj.Data = Compress.DecompressString(obj.Data);
					OfflineTablesBatch1 offlineTablesBatch = JsonConvert.DeserializeObject<OfflineTablesBatch1>(Convert.ToString(obj.Data));
					if (offlineTablesBatch != null)
					{
						dBContext.sso_services.RemoveRange(dBContext.sso_services);
						dBContext.sso_arcos_users_vault.RemoveRange(dBContext.sso_arcos_users_vault);
						dBContext.sso_service_profile_mapping.RemoveRange(dBContext.sso_service_profile_mapping);
						dBContext.sso_service_commands.RemoveRange(dBContext.sso_service_commands);
						dBContext.sso_user_restricted_commands.RemoveRange(dBContext.sso_user_restricted_commands);
						dBContext.ssR_restrict_profile_commands.RemoveRange(dBContext.ssR_restrict_profile_commands);
						dBContext.ssR_Users_Services.RemoveRange(dBContext.ssR_Users_Services);
						dBContext.sso_lobs_services.RemoveRange(dBContext.sso_lobs_services);
						dBContext.ssR_Users_Services_timebased.RemoveRange(dBContext.ssR_Users_Services_timebased);
						dBContext.sso_users_preference.RemoveRange(dBContext.sso_users_preference);
						dBContext.sso_sshkey_vault.RemoveRange(dBContext.sso_sshkey_vault);
						dBContext.SaveChanges();
						// All adds are committed by the single save at the end. The order of the
						// AddRange calls therefore does not fix the order of the inserts.
						if (offlineTablesBatch.sso_sshkey_vault != null && offlineTablesBatch.sso_sshkey_vault.Count > 0)
						{
							dBContext.sso_sshkey_vault.AddRange(offlineTablesBatch.sso_sshkey_vault);
						}
						if (offlineTablesBatch.sso_services != null && offlineTablesBatch.sso_services.Count > 0)
						{
							dBContext.sso_services.AddRange(offlineTablesBatch.sso_services);
						}
						if (offlineTablesBatch.sso_arcos_users_vault != null && offlineTablesBatch.sso_arcos_users_vault.Count > 0)
						{
							dBContext.sso_arcos_users_vault.AddRange(offlineTablesBatch.sso_arcos_users_vault);
						}
						if (offlineTablesBatch.sso_service_profile_mapping != null && offlineTablesBatch.sso_service_profile_mapping.Count > 0)
						{
							dBContext.sso_service_profile_mapping.AddRange(offlineTablesBatch.sso_service_profile_mapping);
						}
						if (offlineTablesBatch.sso_service_commands != null && offlineTablesBatch.sso_service_commands.Count > 0)
						{
							dBContext.sso_service_commands.AddRange(offlineTablesBatch.sso_service_commands);
						}
						if (offlineTablesBatch.sso_user_restricted_commands != null && offlineTablesBatch.sso_user_restricted_commands.Count > 0)
						{
							dBContext.sso_user_restricted_commands.AddRange(offlineTablesBatch.sso_user_restricted_commands);
						}
						if (offlineTablesBatch.ssR_restrict_profile_commands != null && offlineTablesBatch.ssR_restrict_profile_commands.Count > 0)
						{
							dBContext.ssR_restrict_profile_commands.AddRange(offlineTablesBatch.ssR_restrict_profile_commands);
						}
						if (offlineTablesBatch.ssR_Users_Services != null && offlineTablesBatch.ssR_Users_Services.Count > 0)
						{
							dBContext.ssR_Users_Services.AddRange(offlineTablesBatch.ssR_Users_Services);
						}
						if (offlineTablesBatch.sso_lobs_services != null && offlineTablesBatch.sso_lobs_services.Count > 0)
						{
							dBContext.sso_lobs_services.AddRange(offlineTablesBatch.sso_lobs_services);
						}
						if (offlineTablesBatch.ssR_Users_Services_timebased != null && offlineTablesBatch.ssR_Users_Services_timebased.Count > 0)
						{
							dBContext.ssR_Users_Services_timebased.AddRange(offlineTablesBatch.ssR_Users_Services_timebased);
						}
						if (offlineTablesBatch.sso_users_preference != null && offlineTablesBatch.sso_users_preference.Count > 0)
						{
							dBContext.sso_users_preference.AddRange(offlineTablesBatch.sso_users_preference);
						}
						dBContext.SaveChanges();
					}
					result = "OfflineTablesBatch1 added";
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL OfflineTablesBatch1 Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Follows the same clear-save-add-save pattern for nine tables. This method reads obj.Data
		/// without checking obj first, so a null obj throws and is logged, and the method returns
		/// an empty string.
		/// </summary>
		public string OfflineTablesBatch2(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					obj.Data = Compress.DecompressString(obj.Data);
					OfflineTablesBatch2 offlineTablesBatch = JsonConvert.DeserializeObject<OfflineTablesBatch2>(Convert.ToString(obj.Data));
					if (offlineTablesBatch != null)
					{
						dBContext.sso_services_param_config.RemoveRange(dBContext.sso_services_param_config);
						dBContext.sso_services_param.RemoveRange(dBContext.sso_services_param);
						dBContext.sso_UiAutoServiceImageMapping.RemoveRange(dBContext.sso_UiAutoServiceImageMapping);
						dBContext.sso_users_services_timebased_command.RemoveRange(dBContext.sso_users_services_timebased_command);
						dBContext.sso_service_commands_process.RemoveRange(dBContext.sso_service_commands_process);
						dBContext.sso_user_restricted_processes_profile.RemoveRange(dBContext.sso_user_restricted_processes_profile);
						dBContext.sso_service_type_param_config.RemoveRange(dBContext.sso_service_type_param_config);
						dBContext.sso_arcos_command_critical.RemoveRange(dBContext.sso_arcos_command_critical);
						dBContext.sso_service_log_realtime.RemoveRange(dBContext.sso_service_log_realtime);
						dBContext.SaveChanges();
						if (offlineTablesBatch.sso_services_param_config != null && offlineTablesBatch.sso_services_param_config.Count > 0)
						{
							dBContext.sso_services_param_config.AddRange(offlineTablesBatch.sso_services_param_config);
						}
						if (offlineTablesBatch.sso_services_param != null && offlineTablesBatch.sso_services_param.Count > 0)
						{
							dBContext.sso_services_param.AddRange(offlineTablesBatch.sso_services_param);
						}
						if (offlineTablesBatch.sso_UiAutoServiceImageMapping != null && offlineTablesBatch.sso_UiAutoServiceImageMapping.Count > 0)
						{
							dBContext.sso_UiAutoServiceImageMapping.AddRange(offlineTablesBatch.sso_UiAutoServiceImageMapping);
						}
						if (offlineTablesBatch.sso_users_services_timebased_command != null && offlineTablesBatch.sso_users_services_timebased_command.Count > 0)
						{
							dBContext.sso_users_services_timebased_command.AddRange(offlineTablesBatch.sso_users_services_timebased_command);
						}
						if (offlineTablesBatch.sso_service_commands_process != null && offlineTablesBatch.sso_service_commands_process.Count > 0)
						{
							dBContext.sso_service_commands_process.AddRange(offlineTablesBatch.sso_service_commands_process);
						}
						if (offlineTablesBatch.sso_user_restricted_processes_profile != null && offlineTablesBatch.sso_user_restricted_processes_profile.Count > 0)
						{
							dBContext.sso_user_restricted_processes_profile.AddRange(offlineTablesBatch.sso_user_restricted_processes_profile);
						}
						if (offlineTablesBatch.sso_service_type_param_config != null && offlineTablesBatch.sso_service_type_param_config.Count > 0)
						{
							dBContext.sso_service_type_param_config.AddRange(offlineTablesBatch.sso_service_type_param_config);
						}
						if (offlineTablesBatch.sso_arcos_command_critical != null && offlineTablesBatch.sso_arcos_command_critical.Count > 0)
						{
							dBContext.sso_arcos_command_critical.AddRange(offlineTablesBatch.sso_arcos_command_critical);
						}
						if (offlineTablesBatch.sso_service_log_realtime != null && offlineTablesBatch.sso_service_log_realtime.Count > 0)
						{
							dBContext.sso_service_log_realtime.AddRange(offlineTablesBatch.sso_service_log_realtime);
						}
						dBContext.SaveChanges();
					}
					result = "OfflineTablesBatch2 added";
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL OfflineTablesBatch2 Called..", ex);
			}
			return result;
		}

		/// <summary>
		/// Exports the full content of ten local log tables in one object, as JSON that is then
		/// compressed. Errors are logged and rethrown. The rows are left in place until
		/// DeleteOfflineLog receives them back.
		/// </summary>
		public string OfflineLogSync()
		{
			string text = "";
			OfflineLogSync offlineLogSync = new OfflineLogSync();
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					offlineLogSync.sso_user_log = dBContext.sso_user_log.AsNoTracking().ToList();
					offlineLogSync.sso_service_log = dBContext.sso_service_log.AsNoTracking().ToList();
					offlineLogSync.sso_dba_log = dBContext.sso_dba_log.AsNoTracking().ToList();
					offlineLogSync.sso_dba_log_critical = dBContext.sso_dba_log_critical.AsNoTracking().ToList();
					offlineLogSync.sso_dba_log_process = dBContext.sso_dba_log_process.AsNoTracking().ToList();
					offlineLogSync.sso_dba_log_response = dBContext.sso_dba_log_response.AsNoTracking().ToList();
					offlineLogSync.sso_dba_log_restricted = dBContext.sso_dba_log_restricted.AsNoTracking().ToList();
					offlineLogSync.sso_dba_text_log = dBContext.sso_dba_text_log.AsNoTracking().ToList();
					offlineLogSync.sso_user_activity_log = dBContext.sso_user_activity_log.AsNoTracking().ToList();
					offlineLogSync.sso_arcos_applicationlog = dBContext.sso_arcos_applicationlog.AsNoTracking().ToList();
				}
				// Serialization happens after the context is disposed. That works because the
				// lists were fully loaded by ToList and are untracked.
				text = JsonConvert.SerializeObject((object)offlineLogSync);
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL OfflineLogSync Called..", ex);
				throw;
			}
			return Compress.CompressString(text);
		}

		/// <summary>
		/// Deletes the exact rows that a prior OfflineLogSync export produced, so rows written
		/// after that export survive. Deletion is by entity key, and EF Core treats a key that
		/// matches no row as a concurrency failure. That failure throws, and the method then
		/// rethrows it.
		/// </summary>
		public string DeleteOfflineLog(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null && obj.Data != null)
				{
					using DBContext dBContext = new DBContext();
					// The session mappings are stored before the log payload is handled. They are
					// committed even if the delete below fails, and a mapping failure aborts the
					// whole call before any log row is touched.
					writeSessionIdMapping(obj.SessionIdMapping);
					obj.Data = Compress.DecompressString(obj.Data);
					OfflineLogSync offlineLogSync = JsonConvert.DeserializeObject<OfflineLogSync>(Convert.ToString(obj.Data));
					if (offlineLogSync != null)
					{
						if (offlineLogSync.sso_service_log.Count > 0)
						{
							// The deserialized rows are detached objects. RemoveRange attaches
							// them and marks them Deleted by key, so only their key values need to
							// match the stored rows.
							dBContext.sso_service_log.RemoveRange(offlineLogSync.sso_service_log);
						}
						if (offlineLogSync.sso_user_log.Count > 0)
						{
							dBContext.sso_user_log.RemoveRange(offlineLogSync.sso_user_log);
						}
						if (offlineLogSync.sso_dba_log.Count > 0)
						{
							dBContext.sso_dba_log.RemoveRange(offlineLogSync.sso_dba_log);
						}
						if (offlineLogSync.sso_dba_log_critical.Count > 0)
						{
							dBContext.sso_dba_log_critical.RemoveRange(offlineLogSync.sso_dba_log_critical);
						}
						if (offlineLogSync.sso_dba_log_process.Count > 0)
						{
							dBContext.sso_dba_log_process.RemoveRange(offlineLogSync.sso_dba_log_process);
						}
						if (offlineLogSync.sso_dba_log_response.Count > 0)
						{
							dBContext.sso_dba_log_response.RemoveRange(offlineLogSync.sso_dba_log_response);
						}
						if (offlineLogSync.sso_dba_log_restricted.Count > 0)
						{
							dBContext.sso_dba_log_restricted.RemoveRange(offlineLogSync.sso_dba_log_restricted);
						}
						if (offlineLogSync.sso_dba_text_log.Count > 0)
						{
							dBContext.sso_dba_text_log.RemoveRange(offlineLogSync.sso_dba_text_log);
						}
						if (offlineLogSync.sso_user_activity_log.Count > 0)
						{
							dBContext.sso_user_activity_log.RemoveRange(offlineLogSync.sso_user_activity_log);
						}
						if (offlineLogSync.sso_arcos_applicationlog.Count > 0)
						{
							dBContext.sso_arcos_applicationlog.RemoveRange(offlineLogSync.sso_arcos_applicationlog);
						}
						// One save commits the deletes for all ten tables, so a failure in any
						// table leaves every table unchanged.
						dBContext.SaveChanges();
					}
				}
				result = "Offline Log Deleted";
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL DeleteOfflineLog Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Returns null, not the empty starting value, when no mapping has this local id.
		/// GetAllOfflineSessionActivities relies on that null to leave rows out.
		/// </summary>
		public string GetPAMSEssionID(string localSessionId)
		{
			string result = "";
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					result = dBContext.SessionIdMapping.AsNoTracking().Where((SessionIdMapping x) => x.LocalSessionId == localSessionId)
						.Select((SessionIdMapping x) => x.PAMSessionId)
						.FirstOrDefault();
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL GetPAMSEssionID Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Convert.ToInt64 of a null string gives 0, so an unknown server session id returns 0
		/// rather than throwing. A mapped value that is not numeric throws a FormatException, which
		/// is logged and rethrown.
		/// </summary>
		public long GetLocalSessionID(string pamSessionID)
		{
			long result = 0L;
			try
			{
				using DBContext dBContext = new DBContext();
				result = Convert.ToInt64((from x in dBContext.SessionIdMapping.AsNoTracking()
					where x.PAMSessionId == pamSessionID
					select x.LocalSessionId).FirstOrDefault());
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL GetLocalSessionID Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Only the first mapping with this local id is removed. The entity is read untracked and
		/// then attached as Deleted by Remove. The result is always the empty string.
		/// </summary>
		public string DeleteSessionIDMapping(string localSessionId)
		{
			string result = "";
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					SessionIdMapping entity = dBContext.SessionIdMapping.AsNoTracking().Where((SessionIdMapping x) => x.LocalSessionId == localSessionId)
						.FirstOrDefault();
					dBContext.SessionIdMapping.Remove(entity);
					dBContext.SaveChanges();
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL GetPAMSEssionID Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Exports every session activity row with its session_id rewritten to the server session
		/// id. Rows are read untracked, so the rewrite changes only the exported copies and never
		/// the stored rows.
		/// </summary>
		public string GetAllOfflineSessionActivities()
		{
			string text = "";
			OfflineLogSync offlineLogSync = new OfflineLogSync();
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					offlineLogSync.session_activity_logs = dBContext.session_activity_logs.AsNoTracking().ToList();
					// Each local session id is swapped for its server id in place. A row whose
					// session has no mapping is left out of this export and stays stored locally.
					for (int i = 0; i < offlineLogSync.session_activity_logs.Count; i++)
					{
						// Each row runs its own mapping query through GetPAMSEssionID on a
						// separate context, so a thousand rows cost a thousand lookups.
						string pamSessionId = GetPAMSEssionID(offlineLogSync.session_activity_logs[i].session_id.ToString());
						if (pamSessionId == null)
						{
							// Stepping i back keeps the next row from being skipped. For example,
							// with rows A, B, C and no mapping for B, at i = 1 B is removed and i
							// becomes 0. The loop then advances i to 1, where C now sits.
							offlineLogSync.session_activity_logs.RemoveAt(i--);
							continue;
						}
						// The mapped value must parse as a long. A non-numeric mapping throws
						// here, and the exception is logged and rethrown.
						offlineLogSync.session_activity_logs[i].session_id = long.Parse(pamSessionId);
					}
				}
				text = JsonConvert.SerializeObject((object)offlineLogSync);
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL OfflineLogSync Called..", ex);
				throw;
			}
			return Compress.CompressString(text);
		}

		/// <summary>
		/// Takes a server session id and maps it to the local id through GetLocalSessionID. It then
		/// deletes the first activity row with that local id and returns "True". An unknown server
		/// id maps to 0, so the row searched for is the one with session_id 0.
		/// </summary>
		public string DeleteSessionIdFromSessionActivity(string sessionId)
		{
			string result = "";
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					// This lookup opens its own context, separate from the one used for the
					// delete.
					long localSessionID = GetLocalSessionID(sessionId);
					session_activity_logs entity = dBContext.session_activity_logs.AsNoTracking().Where((session_activity_logs x) => x.session_id == localSessionID)
						.FirstOrDefault();
					// Only one row is removed, even when several activity rows share this session
					// id.
					dBContext.session_activity_logs.RemoveRange(entity);
					dBContext.SaveChanges();
					result = bool.TrueString;
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL GetPAMSEssionID Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Removes every mapping whose LocalSessionId is not in sesionIds, so the list names the
		/// mappings to keep. An empty list removes all mappings. The result is always the empty
		/// string.
		/// </summary>
		public string DeleteSessionIDMappingList(List<string> sesionIds)
		{
			string result = "";
			try
			{
				using DBContext dBContext = new DBContext();
				// Contains on the captured list is translated into a database-side IN test, so
				// only the mappings to remove are loaded.
				List<SessionIdMapping> entities = (from x in dBContext.SessionIdMapping.AsNoTracking()
					where !sesionIds.Contains(x.LocalSessionId)
					select x).ToList();
				dBContext.SessionIdMapping.RemoveRange(entities);
				dBContext.SaveChanges();
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL GetPAMSEssionID Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Adds one SessionIdMapping row for each entry in the JSON list. Each row is saved in its
		/// own context before the next id is computed, so the next id sees the row just inserted.
		/// Failures are logged and rethrown to the caller.
		/// </summary>
		public void writeSessionIdMapping(string data)
		{
			try
			{
				List<SessionIdMappingObject> list = JsonConvert.DeserializeObject<List<SessionIdMappingObject>>(data);
				foreach (SessionIdMappingObject item in list)
				{
					using DBContext dBContext = new DBContext();
					// Computes the next id as the table's highest Id plus one, or 1 when the first
					// Id read is not positive. For example, stored ids {3, 7} give 8, and an empty
					// table yields a default of 0 for the first id, so the result is 1.
					long nextId = (dBContext.SessionIdMapping.AsNoTracking().Select((SessionIdMapping x) => x.Id).FirstOrDefault() > 0) ? (dBContext.SessionIdMapping.AsNoTracking().Select((SessionIdMapping x) => x.Id).Max() + 1) : 1;
					SessionIdMapping entity = new SessionIdMapping
					{
						Id = nextId,
						LocalSessionId = item.LocalSessionId,
						PAMSessionId = item.PAMSessionId
					};
					dBContext.SessionIdMapping.Add(entity);
					// Saving inside the loop means that when the fourth entry fails, the first
					// three mappings are already committed.
					dBContext.SaveChanges();
				}
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL writeSessionIdMapping Called..", ex);
				throw;
			}
		}

		/// <summary>
		/// Returns the color of the server type with this id as a JSON string literal. When no row
		/// matches, an empty string is serialized. A stored null color serializes as JSON null.
		/// </summary>
		public string GetColor(long sst_id)
		{
			string result = "";
			string sst_color = "";
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					sso_server_type sso_server_type = dBContext.sso_server_type.FirstOrDefault((sso_server_type x) => x.sst_id == sst_id);
					if (sso_server_type != null)
					{
						sst_color = sso_server_type.sst_color;
					}
				}
				result = JsonConvert.SerializeObject((object)sst_color);
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL GetColor Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Sets allow to 1 on the first sso_execheck row whose sessionid equals the argument. The
		/// entity is tracked, so SaveChanges writes that change. "Record Updated" is returned
		/// whether or not a row matched.
		/// </summary>
		public string UpdateSSOExeCheckBySessionId(string sellerixSessionId)
		{
			string result = "";
			try
			{
				// Convert.ToString returns a string argument unchanged, so this is a plain null
				// check. A null id skips the update but still reports success.
				if (Convert.ToString(sellerixSessionId) != null)
				{
					using (DBContext dBContext = new DBContext())
					{
						// Convert.ToString on a string leaves its value unchanged, so the
						// comparison is with the raw argument.
						sso_execheck sso_execheck = dBContext.sso_execheck.FirstOrDefault((sso_execheck x) => x.sessionid == Convert.ToString(sellerixSessionId));
						if (sso_execheck != null)
						{
							sso_execheck.allow = 1L;
							dBContext.SaveChanges();
						}
					}
				}
				result = "Record Updated";
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL UpdateSSOExeCheckBySessionId Called..", ex);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Exports every offline_ssh_logs row as plain JSON. Unlike the other exports it is not
		/// compressed, so the matching delete must not decompress what it receives.
		/// </summary>
		public string offlineSSHLogSync()
		{
			string text = "";
			List<offline_ssh_logs> list = new List<offline_ssh_logs>();
			try
			{
				using (DBContext dBContext = new DBContext())
				{
					list = dBContext.offline_ssh_logs.AsNoTracking().ToList();
				}
				// Serialization after disposal works because ToList fully loaded the untracked
				// rows.
				text = JsonConvert.SerializeObject((object)list);
			}
			catch (Exception ex)
			{
				Log.Error((object)"OfflineSyncDAL offlineSSHLogSync Called..", ex);
				throw;
			}
			return text;
		}

		/// <summary>
		/// Deletes the SSH log rows that offlineSSHLogSync exported, matched by key. Data is parsed
		/// directly as JSON with no decompression, which matches that export.
		/// </summary>
		public string DeleteOfflineSSHLog(APIInputEntity obj)
		{
			string result = "";
			try
			{
				if (obj != null)
				{
					using DBContext dBContext = new DBContext();
					// A JSON null in Data deserializes to a null list, and no delete or save takes
					// place. The success message is still returned.
					List<offline_ssh_logs> list = JsonConvert.DeserializeObject<List<offline_ssh_logs>>(obj.Data);
					if (list != null)
					{
						if (list.Count > 0)
						{
							dBContext.offline_ssh_logs.RemoveRange(list);
						}
						dBContext.SaveChanges();
					}
				}
				result = "Offline Log Deleted";
			}
			catch (Exception ex)
			{
				Log.Error((object)"DeleteOfflineSSHLog DeleteOfflineSSHLog Called..", ex);
				throw;
			}
			return result;
		}
	}
}
