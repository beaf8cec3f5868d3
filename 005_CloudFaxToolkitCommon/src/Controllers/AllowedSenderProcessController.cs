/*
 * Runs a background job that makes each cloud product's email allowed senders match the members of
 * configured Active Directory groups. Init makes sure one scheduled process record exists and
 * starts a thread that polls for it once a minute. When a run is due, SyncSenders validates the
 * group configuration, reads the group members, turns them into EmailSender records and
 * deduplicates them by address. It then marks those records against the senders already in the
 * cloud, asks the cloud whether new addresses may be added, and removes, moves or adds senders.
 * Most outcomes end in CompleteProcess, which stores the status and schedules the next run.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.DirectoryServices;
using System.IO;
using System.DirectoryServices.AccountManagement;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Common;
using SuperCommon;
using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Mgt.Emails;
using CloudFaxToolkit.Setup;
using static CloudFaxToolkit.Common.AppFunctions;

namespace CloudFaxToolkit.Common.Controllers
{
	public static class AllowedSenderProcessController
	{
		/// <summary>
		/// Set only by Init when the module is enabled, so it stays null otherwise.
		/// </summary>
		private static Thread AllowedSenderSyncThread = null;
		private static string controllerName = "AllowedSenderProcessController";

		#region Public Methods

		/// <summary>
		/// Does nothing unless the stored config enables the module. Otherwise it makes sure one
		/// AllowedSenderSync process row exists and then starts the polling thread. Each call
		/// starts another thread and overwrites the field.
		/// </summary>
		public static void Init()
		{
			var config = DalController.ConfigGet();
			if(config.AllowedSenderSyncModuleEnabled == true)
			{
				LogController.LogInfo(controllerName, "Initiating Allowed Sender Sync Module.");
				var processes = DalController.ProcessGetByType(ProcessType.AllowedSenderSync);
				if(processes.Count == 0)
				{
					var newProcess = new DAL.Process();
					newProcess.Id = Guid.NewGuid();
					newProcess.ProcessType = ProcessType.AllowedSenderSync;
					newProcess.Arguments = null;
					// 14400 seconds is four hours between the end of one run and the next. A
					// NextStartUtc of now makes the first run due at once.
					newProcess.IntervalSecs = 14400;
					newProcess.LastCompletedUtc = null;
					newProcess.NextStartUtc = DateTime.UtcNow;
					newProcess.NodeClaim = null;
					newProcess.Status = ProcessStatus.Incomplete;
					newProcess.StatusInfo = null;
					DalController.ProcessInsert(newProcess);
				}
				else
				{
					//clean up extra processes
					while(processes.Count > 1)
					{
						DalController.ProcessDelete(processes[0].Id);
						processes = DalController.ProcessGetByType(ProcessType.AllowedSenderSync);
					}
				}
				AllowedSenderSyncThread = new Thread(() => SyncSenderProcessStart());
				AllowedSenderSyncThread.Start();
			}
		}

		/// <summary>
		/// Aborts the polling thread, which may be in the middle of a run. Any exception is
		/// swallowed, including the null reference when Init never started a thread.
		/// </summary>
		public static void Stop()
		{
			try
			{
				AllowedSenderSyncThread.Abort();
			}
			catch {}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Loops forever and has no exit of its own; only Stop ends it. The 60 second sleep follows
		/// every pass, whether it did work, found nothing or failed.
		/// </summary>
		private static void SyncSenderProcessStart()
		{
			while(true)
			{
				DAL.Process process = null;
				// The claim result is not used; the process is fetched separately afterwards and
				// may be null when nothing is due. A database error is logged and the next poll tries again.
				try
				{
					DalController.ProcessClaim(ProcessType.AllowedSenderSync);
					process = DalController.ProcessGetTopFolder(ProcessType.AllowedSenderSync);
					if(process != null) SyncSenders(process);
				}
				catch (Exception ex)
				{
					LogController.LogError(controllerName, "An unexpected error occured polling the Allowed Sender Sync Process: " + ex.Message + ".");
				}
				Thread.Sleep(60000);
			}
		}

		/// <summary>
		/// Releases the node claim and reschedules from the finish time. For example, with
		/// IntervalSecs 14400, a run ending at 10:00 UTC is next due at 14:00 UTC. The whole record
		/// is written back in one update.
		/// </summary>
		private static void CompleteProcess(DAL.Process process, ProcessStatus status, string statusInfo)
		{
			process.NodeClaim = null;
			process.LastCompletedUtc = DateTime.UtcNow;
			process.NextStartUtc = DateTime.UtcNow.AddSeconds(process.IntervalSecs);
			process.Status = status;
			process.StatusInfo = statusInfo;
			DalController.ProcessUpdate(process);
		}

		/// <summary>
		/// Runs one sync in fixed stages. Each stage logs its messages and, on failure, records an
		/// Error status and stops. Any exception, including the FCException thrown by
		/// UpdateAllowedSenders, reaches the catch and is recorded as Error too.
		/// </summary>
		private static void SyncSenders(DAL.Process process)
		{
			try
			{
				LogController.LogInfo(controllerName, "Allowed Email Sender Sync scheduled process has begun.");

				//get config
				var allowedSenderSyncModuleConfig = DalController.AllowedSenderSyncModuleConfigGet();
				// Unlike the later checks, this early return leaves the process record unchanged.
				if(allowedSenderSyncModuleConfig == null)
				{
					LogController.LogError(controllerName, "No Allowed Email Sender Sync Configuration found, aborting Allowed Email Sender Sync.");
					return;
				}

				// An empty group list counts as a completed run. This check also guards the
				// validators below, which read Groups without a null test.
				if(allowedSenderSyncModuleConfig.Groups == null || allowedSenderSyncModuleConfig.Groups.Count == 0)
				{
					LogController.LogInfo(controllerName, "No groups found in Allowed Email Sender Sync Configuration to Sync. Allowed Email Sender Sync Completed");
					CompleteProcess(process, ProcessStatus.Complete, "No ACL Group configuration found to Sync.");
					return;
				}

				//validate config
				LogController.LogInfo(controllerName, "Validating Allowed Sender Sync Configuration...");
				var validLdapConfiguration = AllowedSenderSyncConfigurationIsValid(allowedSenderSyncModuleConfig);
				LogController.LogFuncResultMessages(controllerName, validLdapConfiguration.Messages);
				if(!validLdapConfiguration.Result)
				{
					LogController.LogError(controllerName, "... Error Validating Allowed Sender Sync Configuration: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					CompleteProcess(process, ProcessStatus.Error, "Error Validating Allowed Sender Sync Configuration: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					return;
				}
				LogController.LogInfo(controllerName, "... Allowed Sender Sync Configuration is Valid");

				//get AD objects
				LogController.LogInfo(controllerName, "Retrieving Active Directory Objects for Allowed Sender Sync...");
				var adGroupMembers = ActiveDirectoryFunctions.GetAdGroupMembers(allowedSenderSyncModuleConfig.Groups.Cast<iAdGroup>().ToList());
				LogController.LogFuncResultMessages(controllerName, adGroupMembers.Messages);
				if(!adGroupMembers.Success)
				{
					LogController.LogError(controllerName, "... Error Retrieving Active Directory Objects: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					CompleteProcess(process, ProcessStatus.Error, "Error Retrieving Active Directory Objects: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					return;
				}
				LogController.LogInfo(controllerName, "... Active Directory Object Retrieval for Allowed Sender Sync was successful");

				//validate ad users
				LogController.LogInfo(controllerName, "Validating AD Users for Allowed Sender Sync...");
				// Runs before CreateEmailSendersFromAdUsers, which calls ToLower on every address
				// and so needs each one to be present.
				var goodUsers = AdUsersAreValid(adGroupMembers.Result);
				LogController.LogFuncResultMessages(controllerName, goodUsers.Messages);
				if(!goodUsers.Result)
				{
					LogController.LogError(controllerName, "... Error Validating AD Users: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					CompleteProcess(process, ProcessStatus.Error, "Error Validating AD Users: Check Alerts and logs for details. AD Allowed Sender Process Aborted.");
					return;
				}
				LogController.LogInfo(controllerName, "... AD Users are Valid");

				//create allowed sender objects
				LogController.LogInfo(controllerName, "Creating Allowed Senders from AD Users for Allowed Sender Sync...");
				var allUsers = CreateEmailSendersFromAdUsers(adGroupMembers.Result, allowedSenderSyncModuleConfig);
				LogController.LogFuncResultMessages(controllerName, allUsers.Messages);
				if(!allUsers.Success)
				{
					LogController.LogError(controllerName, "... Error creating Allowed Senders from AD Users: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					CompleteProcess(process, ProcessStatus.Error, "Error creating Allowed Senders from AD Users: Check Alerts and logs for details. Allowed Sender Sync Process Aborted.");
					return;
				}
				LogController.LogInfo(controllerName, "... Allowed Senders successfully created from AD Users for Allowed Sender Sync");

				// Order matters here. Mapping first sets OldProductId and CanBeInWFSystem for
				// addresses already in the cloud and appends stale cloud senders, so VerifyUsers
				// only queries addresses found nowhere.
				GetAndMapProductAllowedSenders(allUsers.Result, AppConfig.Products, allowedSenderSyncModuleConfig);
				VerifyUsers(allUsers.Result);
				// The records passed on come from oldSystemSenders, updateNothingToDo and
				// updateUsersToAccount. An address already under a product has both ids set and is
				// skipped or moved. A new address the cloud accepted is only added, and a stale
				// cloud sender is only removed. An address the cloud rejected is in none of these
				// three, so it is left alone.
				var matchesSenderSource = allUsers.Result.Where(i => i.CanBeInWFSystem).ToList();
				var newUsers = allUsers.Result.Where(i => !i.CanBeInWFSystem && i.NewProductId != Guid.Empty).ToList();
				var usersToRemove = allUsers.Result.Where(i => !i.CanBeInWFSystem && i.NewProductId == Guid.Empty).ToList();
				var oldSystemSenders = allUsers.Result.Where(i => !i.CanBeInWFSystem && i.OldProductId != Guid.Empty && i.NewProductId == Guid.Empty).ToList();
				var updateNothingToDo = allUsers.Result.Where(i => i.CanBeInWFSystem && i.OldProductId != Guid.Empty && i.NewProductId != Guid.Empty).ToList();
				var updateUsersToAccount = allUsers.Result.Where(i => i.CanBeInWFSystem && i.OldProductId == Guid.Empty && i.NewProductId != Guid.Empty).ToList();

				//sync users and products
				LogController.LogInfo(controllerName, "Syncing Allowed Senders with cloud...");
				// Stale removals run first. A failed cloud call throws, and the lists after it are
				// not processed.
				UpdateAllowedSenders(oldSystemSenders, AppConfig.Products);
				UpdateAllowedSenders(updateNothingToDo, AppConfig.Products);
				UpdateAllowedSenders(updateUsersToAccount, AppConfig.Products);
			}
			catch (Exception error)
			{
				LogController.LogError(controllerName, "An unexpected error occured in Allowed Email Sender Sync Process: " + error.Message + ".");
				CompleteProcess(process, ProcessStatus.Error, "An unexpected error occured in Allowed Email Sender Sync Process: " + error.Message + ".");
				return;
			}

			LogController.LogInfo(controllerName, "... Allowed Senders Sync completed successfully.");
			// Reached only when no stage returned early or threw; an empty status text marks a
			// clean run.
			CompleteProcess(process, ProcessStatus.Complete, "");
		}

		/// <summary>
		/// Reports every group whose ProductId is missing from AppConfig.Products, not just the
		/// first, and any such group makes Result false. An empty group list is valid, but Groups
		/// must not be null.
		/// </summary>
		public static FuncResult<bool> AllowedSenderSyncConfigurationIsValid(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
		{
			var ret = new FuncResult<bool>();
			ret.Result = true;
			//verify there are no weird groupconfigs that have no product set in them
			var missingProducts = allowedSenderSyncModuleConfig.Groups.Where(i => !AppConfig.Products.Exists(x => x.Id == i.ProductId)).ToList();
			if(missingProducts.Count > 0)
			{
				missingProducts.ForEach(i =>
				{
					LogController.LogWarning(controllerName, "Error: An Allowed Sender sync group configuration with AD group name " + i.GroupName + " targets a product that does not exist on the account. Please fix the configuration.");
					ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: An Allowed Sender Sync group configuration with AD group name " + i.GroupName 
						+ " targets a product that does not exist on the account. Please fix the configuration."));
				});
				ret.Result = false;
			}
			return ret;
		}

		/// <summary>
		/// Builds one EmailSender per member of each configured group, matching AD results by exact
		/// GroupName and DomainName. Addresses are lowercased so the grouping below treats case
		/// variants as one address.
		/// </summary>
		public static FuncResult<List<EmailSender>> CreateEmailSendersFromAdUsers(List<AdGroupMembers> adGroupMembers, AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
		{
			var ret = new FuncResult<List<EmailSender>>();
			ret.Success = true;
			ret.Result = new List<EmailSender>();
			foreach(var group in allowedSenderSyncModuleConfig.Groups)
			{
				var adGroupUsers = adGroupMembers.Where(i => i.GroupName == group.GroupName && group.DomainName == i.DomainName).FirstOrDefault();
				var domainDesc = "default domain";
				if(!string.IsNullOrEmpty(group.DomainName)) domainDesc = group.DomainName;
				adGroupUsers.Users.ForEach(adUser =>
				{
					var emailSender = new EmailSender()
					{
						Name = adUser.Name,
						EmailAddress = adUser.EmailAddress.ToLower(),
						GroupName = group.GroupName,
						NewProductId = group.ProductId,
						OldProductId = Guid.Empty,
						UseFeedback = group.UseFeedback,
						Source = "Active Directory",
					};
					ret.Result.Add(emailSender);
				});
			}

			//remove any duplicate users by email address.
			ret.Result = ret.Result.OrderBy(i => i.GroupName).GroupBy(i => i.EmailAddress).Select(i => i.First()).ToList();

			return ret;
		}

		/// <summary>
		/// Checks every user of every group and adds one error message per missing or malformed
		/// address, so all problems are reported in one pass. The domain shown is "default domain"
		/// when DomainName is empty. Success stays true, and only Result reflects the outcome.
		/// </summary>
		public static FuncResult<bool> AdUsersAreValid(List<AdGroupMembers> adGroupMembers)
		{
			var ret = new FuncResult<bool>();
			ret.Result = true;
			ret.Success = true;
			adGroupMembers.ForEach(group =>
			{				
				var domainDesc = "default domain";
				if(!string.IsNullOrEmpty(group.DomainName)) domainDesc = group.DomainName;
				group.Users.ForEach(user =>
				{
					if(string.IsNullOrEmpty(user.EmailAddress) || !EmailAddressParser.isEmail(user.EmailAddress))
					{
						ret.Result = false;
						ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "User " + user.SamAccountName + " in " + domainDesc
							+ @"\" + group.GroupName + " has an invalid e-mail address. This must be corrected before Allowed Sender Sync will run."));
					}
				});
			});
			return ret;
		}

		/// <summary>
		/// Only records that mapping found in no product's cloud list and that target a product are
		/// checked, with one cloud call each. An exception leaves CanBeInWFSystem false, so the
		/// address is not synced this run.
		/// </summary>
		private static void VerifyUsers(List<EmailSender> allUsers)
		{
			//For users who are not yet allowed senders, check whether the cloud lets them be added; mark them as CanBeInWFSystem accordingly
			var cloudUsers = allUsers.Where(i => !i.CanBeInWFSystem && i.NewProductId != Guid.Empty).ToList();
			foreach(var cloudUser in cloudUsers)
			{
				try
				{
					cloudUser.CanBeInWFSystem = WfApiFunctions.CheckAllowedSender(cloudUser.EmailAddress);
					if(!cloudUser.CanBeInWFSystem)
					{
						LogController.LogError(controllerName, "User " + cloudUser.EmailAddress + " is already in the WF system, but is associated to a different product.  We Cannot sync this user.");
					}
				}
				catch (Exception e)
                {
					LogController.LogError(controllerName, "Email Sender Sync Error validating cloud user: " + e.ToString());
                }
			}
		}

        /// <summary>
        /// If a product's sender list cannot be read after the retries, the per-product catch logs
        /// it and moves on. Its senders are then neither matched nor queued for removal this run.
        /// </summary>
        private static void GetAndMapProductAllowedSenders(List<EmailSender> allUsers, List<Product> products, AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
        {
			//map each product's existing cloud allowed senders onto the synced users, adding stale senders of synced products for removal
			foreach(var product in products)
			{
				try
				{
					List<AllowedSender> cloudAllowedSenders = null;
					LogController.LogInfo(controllerName, "Retrieving allowed sender for " + product.Name + ".  Fax number: " + StringHelper.GetDisplayPhoneNumber(product.InboundNumber, false, false, product.InboundNumber));

					//wrap this in a while/try catch.  Sometimes, it just fails; after three failed tries, a second apart, the product is skipped
					int tries = 0;
					// The post-increment lets tries 0, 1 and 2 through, so there are at most three
					// calls. The one-second sleep also follows the third failure.
					while(cloudAllowedSenders == null && tries++ < 3)
					{
						try
						{
							cloudAllowedSenders = WfApiFunctions.GetAllowedSenders(product.Id);
						}
						catch(Exception e)
						{
							LogController.LogError(controllerName, "Failed to retrieve allowed sender from API. " + e.Message);
						}
						if(cloudAllowedSenders == null) Thread.Sleep(1000);
					}
					if(cloudAllowedSenders == null)
						throw new Exception("No allowed senders were retrieved from the API.");

					LogController.LogInfo(controllerName, $"Found {cloudAllowedSenders.Count} allowed senders for {product.Name}");
					foreach(var sender in cloudAllowedSenders)
					{
						// Exempt addresses and entries without an @ are never matched or queued,
						// so they survive the sync.
						if(allowedSenderSyncModuleConfig.ExemptAllowedSenders.ContainsEmail(sender.EmailAddress) || !sender.EmailAddress.Contains("@"))
						{
							LogController.LogWarning(controllerName, "Exempting Allowed Email Sender " + sender.EmailAddress + ".  We will not delete this allowed sender.");
						}
						else if(allUsers.Exists(i => i.EmailAddress.ToLower().Equals(sender.EmailAddress.ToLower())))
						{
							var user = allUsers.Single(i => i.EmailAddress.ToLower().Equals(sender.EmailAddress.ToLower()));
							user.OldProductId = product.Id;
							user.CanBeInWFSystem = true;
						}
						else
						{
							// Only senders of a product that some group targets are queued, as
							// records with no NewProductId that VerifyUsers skips and the sync
							// removes. Senders of other products stay in place.
							if(allowedSenderSyncModuleConfig.Groups.Exists(i => i.ProductId == sender.ProductId))
							{
								EmailSender newUser = new EmailSender
								{
									Name = String.Empty,
									EmailAddress = sender.EmailAddress,
									GroupName = String.Empty,
									NewProductId = Guid.Empty,
									OldProductId = product.Id,
									Source = "PrireNiaSender",
									CanBeInWFSystem = false
								};
								allUsers.Add(newUser);
							}
						}
					}
				}
				catch (Exception e)
				{
					LogController.LogError(controllerName, "Error getting allowed senders from API for product " + product.Name + "'s allowed senders. " + e.Message);
				}
			}
		}

		/// <summary>
		/// A record is skipped when its old and new products match. Otherwise it is removed from
		/// the old product first and then added to the new one. The first failed call throws
		/// FCException, which ends the whole run.
		/// </summary>
		private static void UpdateAllowedSenders(List<EmailSender> senders, List<Product> products)
		{
			foreach(var user in senders)
            {
				var senderToSend = user.ToAllowedSender();
				string userName = "Unknown User";

				if (!String.IsNullOrEmpty(user.Name))
					userName = user.Name;

				LogController.LogInfo(controllerName, "Syncing user: " + userName + ".  Associated Email Allowed sender is: " + user.EmailAddress);

				if (user.OldProductId == user.NewProductId && user.OldProductId != Guid.Empty)
					continue;

				if (user.OldProductId != Guid.Empty)
				{
					var result = RemoveAllowedSender(user);
					if (result.Failure)
					{
						var errorMsg = "Stopping sync.  An error has occured.  See above messages for errors.";
						LogController.LogError(controllerName, errorMsg);
						throw new FCException(errorMsg, result.Exception);
					}
				}

				if(user.NewProductId != Guid.Empty)
				{
					var result = AddAllowedSender(senderToSend);
					if (result.Failure)
					{
						var errorMsg = "Stopping sync.  An error has occured.  See above messages for errors.";
						LogController.LogError(controllerName, errorMsg);
						throw new FCException(errorMsg, result.Exception);
					}
				}
			}
		}

		/// <summary>
		/// A false response and an exception both return a failed result with a generic exception;
		/// the detail appears only in the log.
		/// </summary>
		private static CftResult<string> AddAllowedSender(AllowedSender emailSender)
		{
			try
			{
				var response = WfApiFunctions.AddAllowedSender(emailSender);
				if (!response)
				{
					LogController.LogError(controllerName, "API call to add allowed sender " + emailSender.EmailAddress + " failed.");
				}
				else
				{
					LogController.LogInfo(controllerName, "Successfull added allowed sender " + emailSender.EmailAddress + ".");
					return new CftResult<string>(String.Empty);
				}
			}
			catch (Exception e)
			{
				LogController.LogError(controllerName, "Error adding allowed sender " + emailSender.EmailAddress + " with API: " + e.Message);
			}
			return new CftResult<string>(String.Empty, new Exception("Add Allowed Sender failed.  See previous messages for errors."));
		}

		/// <summary>
		/// Re-reads the old product's list to get the cloud's own record for the address before
		/// deleting it. A false delete response is only logged and still returns success. Only an
		/// exception gives a failure, which stops the sync in UpdateAllowedSenders.
		/// </summary>
		private static CftResult<string> RemoveAllowedSender(EmailSender emailSender)
		{
			LogController.LogError(controllerName, "Deleting allowed sender " + emailSender.EmailAddress + " in the cloud.");
			try
			{
				var allowedSenders = WfApiFunctions.GetAllowedSenders(emailSender.OldProductId);
				// A miss passes null to the delete call.
				var currentSender = allowedSenders.SingleOrDefault(i => i.EmailAddress.ToLower() == emailSender.EmailAddress.ToLower());
				if (!WfApiFunctions.DeleteAllowedSender(currentSender))
				{
					LogController.LogError(controllerName, "Deleting sender API response returned false.  Either The allowed sender doesn't exist or an error has occured on the API.");
				}
				return new CftResult<string>(String.Empty);
			}
			catch(Exception e)
			{
				LogController.LogError(controllerName, "Deleting sender " + emailSender.EmailAddress + " failed.  Error message: " + e.Message);
			}
			return new CftResult<string>(String.Empty, new FCException("Remove Allowed Sender failed.  See previous messages for errors."));
		}

		#endregion
	}
}
