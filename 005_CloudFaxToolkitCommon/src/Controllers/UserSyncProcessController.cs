/*
 * Mirrors the members of configured Active Directory groups into cloud logins and into a local
 * login table on a repeating schedule. Init makes sure a single UserSync process record exists and
 * starts a polling thread. Each minute that thread tries to claim the record and, when it gets
 * one, runs SyncUsers. SyncUsers upgrades and checks the configuration, reads group members,
 * builds the wanted logins and diffs them against the cloud logins into create, update and delete
 * lists. It then applies those lists, refreshes the cache and updates local rows. Results are
 * written back through CompleteProcess, which releases the claim and schedules the next run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Models.Configurations;
using SuperCommon;
using SELVILOR.SDK.Common;
using System.Security.Principal;
using CloudFaxToolkit.Common.Controllers;
using Process = CloudFaxToolkit.Common.DAL.Process;
namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// All state is static: one thread reference shared by Init and Stop, and a fixed label passed
    /// as the source of every log call.
    /// </summary>
    public static class UserSyncProcessController
    {
        /// <summary>
        /// Assigned only by Init, and only when the module is enabled; otherwise it stays null, and
        /// the empty catch in Stop absorbs the exception that Abort on a null reference raises.
        /// </summary>
        private static Thread UserSyncThread = null;
        /// <summary>
        /// Passed as the first argument of every LogController call in this class so log lines can
        /// be attributed to it.
        /// </summary>
        private static string controllerName = "UserSyncProcessController";


        #region User Sync
        /// <summary>
        /// Reads the stored config and does nothing when UserSyncModuleEnabled is false. When it is
        /// true, it brings the UserSync process records down to one, creating the record if none
        /// exists, and then starts the polling thread.
        /// </summary>
        public static void Init()
        {
            //if the AD Sync module is enabled, spin up the thread
            CloudFaxToolkit.Common.DAL.Config config = DalController.ConfigGet();
            if (config.UserSyncModuleEnabled)
            {
                LogController.LogInfo(controllerName, "Initiating User Sync Module.", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.Default);
                // Only records of type UserSync are read here, so process records of other types
                // are never inserted or deleted by this method.
                List<Process> processes = DalController.ProcessGetByType(ProcessType.UserSync);
                if (processes.Count == 0)
                {
                    // A fresh record has no claim, no arguments and no completion time, and its
                    // status is Incomplete; it is set up so the polling thread can pick it up on
                    // its first pass.
                    Process process = new Process();
                    process.Id = Guid.NewGuid();
                    process.ProcessType = ProcessType.UserSync;
                    process.Arguments = null;
                    // The interval is in seconds, since CompleteProcess adds it with AddSeconds:
                    // 14400 / 3600 gives a next start four hours after each run finishes.
                    process.IntervalSecs = 14400;
                    process.LastCompletedUtc = null;
                    // Setting the next start to the current time makes the first sync due right
                    // away instead of one interval later.
                    process.NextStartUtc = DateTime.UtcNow;
                    process.NodeClaim = null;
                    process.Status = ProcessStatus.Incomplete;
                    process.StatusInfo = null;
                    DalController.ProcessInsert(process);
                }
                else
                {
                    //If there are more than one record, clean it up.
                    while (processes.Count > 1)
                    {
                        // Deletes whichever record is first in the returned list and then
                        // re-reads, until one remains. For example, three records take two
                        // deletes; which record survives depends on the order ProcessGetByType
                        // returns them in.
                        DalController.ProcessDelete(processes[0].Id);
                        processes = DalController.ProcessGetByType(ProcessType.UserSync);
                    }
                }

                // A new Thread is a foreground thread by default, so this loop keeps running until
                // Stop aborts it.
                UserSyncThread = new Thread(() => SyncUsersProcessStart());
                UserSyncThread.Start();
            }
        }
                       
        /// <summary>
        /// Aborts the polling thread, which raises a ThreadAbortException inside it. Any exception
        /// thrown by the call itself, including the null reference when Init never started a
        /// thread, is swallowed.
        /// </summary>
        public static void Stop()
        {
            try
            {
                UserSyncThread.Abort();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Endless polling loop that runs on the thread started by Init. Each pass attempts a
        /// claim, reads the claimed record and, if there is one, runs the whole sync on this same
        /// thread, so the next poll waits until SyncUsers returns.
        /// </summary>
        public static void SyncUsersProcessStart()
        {
            while (true)
            {
                //Try to claim the Process Task
                Process process = null;
                try
                {
                    // The claim is attempted first and the record is read afterwards; a null
                    // result means there is nothing to run on this pass, and the loop just sleeps.
                    DalController.ProcessClaim(ProcessType.UserSync);
                    process = DalController.ProcessGetTopFolder(ProcessType.UserSync);
                    if (process != null)
                        SyncUsers(process);
                }
                catch (Exception ex)
                {
                    // A failure while claiming or reading is logged and the loop goes on;
                    // exceptions raised inside SyncUsers are caught there and do not reach this
                    // handler through its own catch.
                    LogController.LogError(controllerName, "An unexpected error occured polling the AD Sync Process: " + ex.Message + ".", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                }
                // 60000 milliseconds is one minute between polls, counted from the end of each
                // pass, including a pass that ran a full sync.
                Thread.Sleep(60000);
            }
        }
        /// <summary>
        /// Retrieves all users within configured AD groups and syncs them to the cloud for login.
        /// </summary>
        private static void SyncUsers(Process process)
        {

            // The three action lists are filled in place by ComparePermissionsAndFillActionLists
            // and then consumed by Sync; they start empty for every run.
            List<LoginInfo> loginsToCreate = new List<LoginInfo>();
            List<LoginInfo> loginsToUpdate = new List<LoginInfo>();
            List<LoginInfo> loginsToDelete = new List<LoginInfo>();
            try
            {

                LogController.LogInfo(controllerName, "-----------------------------------------------------------------------------------------.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
                LogController.LogInfo(controllerName, "User Sync scheduled process has begun.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);

                //get Sync Config
                UserSyncModuleConfig userSyncModuleConfig = DalController.UserSyncModuleConfigGet();
                // A missing configuration ends the run before any AD or cloud call is made.
                if (userSyncModuleConfig == null)
                {
                    //Error, no configuration found.
                    LogController.LogError(controllerName, "No AD User Sync Configuration found, aborting AD User Sync.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                    // Returns without calling CompleteProcess, so the record's Status,
                    // NextStartUtc and NodeClaim keep the values they had before this run.
                    return;
                }

                // One-time migration: VersionUpdateConfiguration sets ConfigIsVersionUpgraded and
                // saves it, so later runs skip this block.
                if (!userSyncModuleConfig.ConfigIsVersionUpgraded)
                {
                    LogController.LogInfo(controllerName, "A depcrecated version of AD Sync configuration was found. Updating configuration to new format.", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                    try
                    {
                        // The same config object is changed in place, so the format and default
                        // options set there are the ones seen by validation and login building
                        // later in this run.
                        VersionUpdateConfiguration(userSyncModuleConfig);
                    }
                    catch (Exception ex)
                    {
                        LogController.LogError(controllerName, "... Error Updating User Sync Configuration. AD Sync Process Aborted. " + ex.Message, SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                        // Ends the run as Error before validation, so no AD or cloud data is
                        // touched when the migration fails.
                        CompleteProcess(process, ProcessStatus.Error, "Error Updating User Sync Configuration: Check Alerts and logs for details. AD Sync Process Aborted.");
                        return;
                    }

                }
                
                // With no groups configured the run completes as Complete without reading AD or
                // the cloud, so no logins are created, changed or deleted.
                if (userSyncModuleConfig.Groups == null || userSyncModuleConfig.Groups.Count == 0)
                {
                    LogController.LogInfo(controllerName, "No groups found in AD Sync Configuration to Sync. AD Sync Process Completed", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                    CompleteProcess(process, ProcessStatus.Complete, "No ACL Group configuration found to Sync.");
                    return;
                }

                //validate user sync configuration
                LogController.LogInfo(controllerName, "Validating User Sync Configuration...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                // The validator runs every check and collects all problems before returning, so
                // one run reports every bad group at once instead of only the first.
                FuncResult<bool> userSyncConfigIsValid = AdSyncConfigurationIsValid(userSyncModuleConfig);
                LogController.LogFuncResultMessages(controllerName, userSyncConfigIsValid.Messages, LoggerType.Default);
                if (!userSyncConfigIsValid.Result)
                {
                    LogController.LogError(controllerName, "... Error Validating User Sync Configuration: Check Alerts and logs for details. AD Sync Process Aborted.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                    CompleteProcess(process, ProcessStatus.Error, "Error Validating User Sync Configuration: Check Alerts and logs for details. AD Sync Process Aborted.");
                    return;
                }

                LogController.LogInfo(controllerName, "... User Sync Configuration is Valid", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                // Runs after validation and before the diff. The diff matches cloud logins to AD
                // users only by ADSyncKey, so existing logins must carry that key first or they
                // would look unmatched: new logins would be created for their users, and unless
                // AddOnly is set the existing ones would be deleted.
                if (!userSyncModuleConfig.CloudUsersAreVersionUpgraded)
                {
                    LogController.LogInfo(controllerName, "A depcrecated version of AD Sync configuration was found. Updating all cloud users with ADSyncKey.", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                    try
                    {
                        // If this throws, the CloudUsersAreVersionUpgraded flag has not yet been
                        // saved, so the key update is attempted again on the next run.
                        VersionUpdateCloudUsers(userSyncModuleConfig);
                    }
                    catch (Exception ex)
                    {
                        LogController.LogError(controllerName, "... Error Updating cloud users' ADSyncKeys. AD Sync Process Aborted. " + ex.Message, SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                        CompleteProcess(process, ProcessStatus.Error, "Error Updating cloud users' ADSyncKeys: Check Alerts and logs for details. AD Sync Process Aborted.");
                        return;
                    }

                }

                //Get AD Users
                LogController.LogInfo(controllerName, "Retrieving Active Directory Objects for AD Sync...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                // The configured groups are passed as iAdGroup to the AD lookup; a failed lookup
                // ends the run before any cloud data is read.
                FuncResult <List<AdGroupMembers>> adGroupMembersResult = ActiveDirectoryFunctions.GetAdGroupMembers(userSyncModuleConfig.Groups.Cast<iAdGroup>().ToList());
                LogController.LogFuncResultMessages(controllerName, adGroupMembersResult.Messages, LoggerType.AdSync);
                if (!adGroupMembersResult.Success)
                {
                    LogController.LogError(controllerName, "... Error Retrieving Active Directory Objects: Check Alerts and logs for details. AD Sync Process Aborted.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                    CompleteProcess(process, ProcessStatus.Error, "Error Retrieving Active Directory Objects: Check Alerts and logs for details. AD Sync Process Aborted.");
                    return;
                }
                LogController.LogInfo(controllerName, "... Active Directory Object Retrieval for AD Sync was successful", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                LogController.LogInfo(controllerName, "Validating AD Users for AD Sync...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                // Checks, before any login is built, the blank-email cases whose configured
                // default is AbortSync, so such a run stops here with a message for each affected
                // user.
                FuncResult<bool> adUsersAreValid = AdUsersAreValid(adGroupMembersResult.Result, userSyncModuleConfig);
                LogController.LogFuncResultMessages(controllerName, adUsersAreValid.Messages, LoggerType.Default);
                if (!adUsersAreValid.Result)
                {
                    LogController.LogError(controllerName, "... Error Validating AD Users: Check Alerts and logs for details. AD Sync Process Aborted.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                    CompleteProcess(process, ProcessStatus.Error, "Error Validating AD Users: Check Alerts and logs for details. AD Sync Process Aborted.");
                    return;
                }
                LogController.LogInfo(controllerName, "... AD Users are Valid", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                //create WF Logins from AD Users
                LogController.LogInfo(controllerName, "Creating Logins from AD Users for AD Sync...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                // Builds one wanted login per ADSyncKey with one ACL per group membership; Success
                // is false when any user failed to convert or hit an AbortSync default.
                FuncResult<List<LoginInfo>> adWFUsersResult = CreateLoginsFromAdUsers(adGroupMembersResult.Result, userSyncModuleConfig);
                LogController.LogFuncResultMessages(controllerName, adWFUsersResult.Messages, LoggerType.AdSync);
                if (!adWFUsersResult.Success)
                {
                    LogController.LogError(controllerName, "... Error creating logins from AD Users: Check Alerts and logs for details. AD Sync Process Aborted.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                    CompleteProcess(process, ProcessStatus.Error, "Error creating logins from AD Users: Check Alerts and logs for details. AD Sync Process Aborted.");
                    return;
                }
                LogController.LogInfo(controllerName, "... Logins created from AD Users for AD Sync", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                
                LogController.LogInfo(controllerName, "Retrieving Cloud Users for AD Sync ...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                // Null means the cloud read threw; an empty list is not an error, and in that case
                // every AD login becomes a create.
                List<LoginInfo> cftUsers = GetWFLoginsForGroupsToSync(userSyncModuleConfig.Groups, userSyncModuleConfig);
                if (cftUsers == null)
                {
                    LogController.LogError(controllerName, "... Error retrieving cloud fax users. AD Sync Process Aborted.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                    CompleteProcess(process, ProcessStatus.Error, "Error retrieving cloud fax users. AD Sync Process Aborted.");
                    return;
                }
                LogController.LogInfo(controllerName, "... Cloud Users successfully retrieved for AD Sync", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                // Only ADSyncKey decides which cloud login an AD login is matched to; the rest of
                // the comparison is driven by the Sync*, UpdateUserName and AddOnly settings.
                ComparePermissionsAndFillActionLists(cftUsers, adWFUsersResult.Result, userSyncModuleConfig.Groups, loginsToCreate, loginsToUpdate, loginsToDelete, userSyncModuleConfig);

                //Sync the WF Logins
                LogController.LogInfo(controllerName, "Syncing Users with Cloud for AD Sync ...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                // Failures for single logins are logged inside Sync and not returned, so the run
                // can still finish as Complete when some cloud calls failed.
                Sync(loginsToCreate, loginsToUpdate, loginsToDelete, userSyncModuleConfig);

                //Update the cache
                DateTime start = DateTime.UtcNow;
                LogController.LogInfo(controllerName, "Updating local cache for AD Sync ...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                CacheProcessController.SetAppConfigCacheToRunNow();
                CacheProcessController.WaitUntilAllCacheIsUpdated(start);
                LogController.LogInfo(controllerName, "... local cache updated for AD Sync", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                //Update CFT Logins from AD Sync
                LogController.LogInfo(controllerName, "Updating CFT Logins for AD Sync ...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                // Uses the raw AD members rather than the exemption-filtered logins, so local rows
                // are written for exempt users as well.
                UpdateCftLogins(adGroupMembersResult.Result, userSyncModuleConfig);
                LogController.LogInfo(controllerName, "... CFT Logins updated for AD Sync", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

                LogController.LogInfo(controllerName, "... AD Users successfully synced. AD Sync Process completed.", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
                // A successful run stores an empty status message and schedules the next run one
                // interval from now.
                CompleteProcess(process, ProcessStatus.Complete, "");
            }
            catch (Exception ex)
            {
                // Catches anything not handled by a stage above; the process is never null here
                // because the polling loop only calls SyncUsers with a non-null record.
                LogController.LogError(controllerName, "An unexpected error occured in AD Sync Process: " + ex.Message + ".", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.AdSync);
                CompleteProcess(process, ProcessStatus.Error, "An unexpected error occured in AD Sync Process: " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Converts the single legacy UseUPN flag into the separate NameId and UserName settings
        /// and saves them. With UseUPN both formats become UPN and the default options are left as
        /// they were. Otherwise both formats become Email and both defaults become AbortSync, so an
        /// AD user with a blank email will stop the sync in AdUsersAreValid.
        /// </summary>
        public static void VersionUpdateConfiguration(UserSyncModuleConfig userSyncModuleConfig)
        {
            if (userSyncModuleConfig.UseUPN)
            {
                userSyncModuleConfig.NameIdFormat = AdSyncNameIdFormatOptions.UPN;
                userSyncModuleConfig.UserNameFormat = ADSyncUserNameFormatOptions.UPN;
            }
            else
            {
                userSyncModuleConfig.NameIdFormat = AdSyncNameIdFormatOptions.Email;
                userSyncModuleConfig.NameIdDefault = AdSyncNameIdDefaultOptions.AbortSync;
                userSyncModuleConfig.UserNameFormat = ADSyncUserNameFormatOptions.Email;
                userSyncModuleConfig.UserNameDefault = AdSyncUserNameDefaultOptions.AbortSync;
            }
            // The flag is set on the object before it is saved, so the saved copy and the
            // in-memory copy used by the rest of the run agree.
            userSyncModuleConfig.ConfigIsVersionUpgraded = true;
            DalController.UserSyncModuleConfigUpdate(userSyncModuleConfig);
        }
        /// <summary>
        /// One-time pass that puts ADSyncKeys on existing cloud logins. It finds AD users whose key
        /// is on no cloud login yet, matches each one to a login through the fallbacks in
        /// wfUserMatch, writes the key and saves the login. The cloud list comes from
        /// GetWFLoginsForGroupsToSync, so exempt and inherited-ACL data is already removed from it.
        /// </summary>
        public static void VersionUpdateCloudUsers(UserSyncModuleConfig userSyncModuleConfig)
        {
            LogController.LogInfo(controllerName, "Retrieving Active Directory Objects for AD Sync Cloud User ADSyncKey Update...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);

            FuncResult<List<AdGroupMembers>> adGroupMembersResult = ActiveDirectoryFunctions.GetAdGroupMembers(userSyncModuleConfig.Groups.Cast<iAdGroup>().ToList());

            LogController.LogInfo(controllerName, "Retrieving Cloud Users for AD Sync Cloud User ADSyncKey Update ...", SELVILOR.SDK.Common.LogSeverity.Info, SELVILOR.SDK.Common.LogVerbocity.Everything, LoggerType.AdSync);
            List<LoginInfo> WFUsers = null;
            WFUsers = GetWFLoginsForGroupsToSync(userSyncModuleConfig.Groups, userSyncModuleConfig);

            List<UserPrincipal> matchingAdUsers = new List<UserPrincipal>();

            foreach (AdGroupMembers adGroup in adGroupMembersResult.Result)
            {
                // Keeps only AD users whose key (UPN, or SID when AdSyncNameType is SID) is not
                // already an ADSyncKey of some cloud login. Those users are the ones still needing a key.
                List<UserPrincipal> matchingAdUsersThisGroup = adGroup.Users.Where(i => !WFUsers.Exists(j => (userSyncModuleConfig.AdSyncNameType == AdSyncNameType.SID ? i.Sid.ToString() : i.UserPrincipalName) == j.ADSyncKey)).ToList();
                foreach (UserPrincipal user in matchingAdUsersThisGroup)
                {
                    // Removes duplicates by SID across groups: a user found in groups A and B is
                    // matched and updated once, not twice.
                    if (!matchingAdUsers.Exists(i => i.Sid == user.Sid)) matchingAdUsers.Add(user);
                }

            }

            List<LoginInfo> loginsToUpdate = new List<LoginInfo>();
            foreach (UserPrincipal user in matchingAdUsers)
            {
                // Tries a match on ADSyncKey, then NameId, then UserName, then contact email, so a
                // login created before keys existed can still be found by the identifiers it
                // already holds.
                LoginInfo login = wfUserMatch(user.EmailAddress, user.UserPrincipalName, user.Sid.ToString(), WFUsers);
                if (login != null)
                {                    
                    // Uses the same key rule as CreateLoginsFromAdUsers (the SID string when
                    // AdSyncNameType is SID, otherwise the UPN), so the ADSyncKey equality test in
                    // the later diff lines up.
                    login.ADSyncKey = userSyncModuleConfig.AdSyncNameType == AdSyncNameType.SID ? user.Sid.ToString() : user.UserPrincipalName;
                    loginsToUpdate.Add(login);
                }
            }

            //Sync the WF Logins
            foreach (var login in loginsToUpdate)
            {
                // An exception here leaves the method before the upgrade flag is set, and the
                // caller logs it and aborts the run.
                WfApiFunctions.SetLogin(login);
            }
            // Saved only after every SetLogin call has returned, which is what stops this pass
            // from running again on later syncs.
            userSyncModuleConfig.CloudUsersAreVersionUpgraded = true;
            DalController.UserSyncModuleConfigUpdate(userSyncModuleConfig);
        }

        public static void DeleteDupeCloudUsers(UserSyncModuleConfig userSyncModuleConfig)
        {
            List<LoginInfo> logins = WfApiFunctions.GetLogins();

            foreach (LoginInfo login in logins)
            {
                if (login.UserName.EndsWith("1") && login.UserName.Contains("@"))
                    WfApiFunctions.DeleteLogin(login);
            }
        }
                       
        /// <summary>
        /// Runs every check in turn; each failing check adds its messages and sets Result to false
        /// without stopping the others, so the result lists all problems found.
        /// </summary>
        public static FuncResult<bool> AdSyncConfigurationIsValid(UserSyncModuleConfig userSyncModuleConfig)
        {
            FuncResult<bool> ret = new FuncResult<bool>();
            ret.Result = true;

            //blank group
            List<AclGroupConfig> groupsWithBlank = userSyncModuleConfig.Groups.Where(i => string.IsNullOrEmpty(i.GroupName)).ToList();
            if (groupsWithBlank.Count > 0)
            {
                ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: AD Sync ACL configuration with a blank AD group name exists. This ACL will not process. Please fix the configuration.", false, null));
                ret.Result = false;
            }

            //unused role
            List<AclGroupConfig> invalidRoleGroup = userSyncModuleConfig.Groups.Where(i => i.LoginACL.UserRoleLevel < UserRoleLevel.SendOnly).ToList();
            if (invalidRoleGroup.Count > 0)
            {
                invalidRoleGroup.ForEach(i =>
                {
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " does not have at least a SendOnly ACL role. This ACL will not process. Please fix the configuration", false, null));
                });
                ret.Result = false;
            }

            //blank Id
            List<AclGroupConfig> groupsWithNoId = userSyncModuleConfig.Groups.Where(i => i.LoginACL.EntityId == Guid.Empty).ToList();
            if (groupsWithNoId.Count > 0)
            {
                groupsWithNoId.ForEach(i =>
                {
                    LogController.LogWarning(controllerName, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " has an empty ACL target (account or product). This ACL will not process. Please fix the configuration.", SELVILOR.SDK.Common.LogSeverity.Warning, SELVILOR.SDK.Common.LogVerbocity.Quiet, LoggerType.Default);
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " has an empty ACL target(account or product).This ACL will not process.Please fix the configuration.", false, null));
                });
                ret.Result = false;
            }

            //product id doesn't exist on account.
            List<AclGroupConfig> groupsWithProductNotOnAccount = userSyncModuleConfig.Groups.Where(i => i.LoginACL.ACLType == ACLType.Product && !AppConfig.Products.Exists(x => x.Id == i.LoginACL.EntityId)).ToList();
            if (groupsWithProductNotOnAccount.Count > 0)
            {
                groupsWithProductNotOnAccount.ForEach(i =>
                {
                    LogController.LogWarning(controllerName, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " targets a product that does not exist on the account. Please fix the configuration.", SELVILOR.SDK.Common.LogSeverity.Warning, SELVILOR.SDK.Common.LogVerbocity.Quiet, LoggerType.Default);
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " targets a product that does not exist on the account. Please fix the configuration.", false, null));
                });
                ret.Result = false;
            }

            //account id doesn't exist on account.
            List<AclGroupConfig> groupsWithAccountNotOnAccount = userSyncModuleConfig.Groups.Where(i => i.LoginACL.ACLType == ACLType.Account && i.LoginACL.EntityId != AppConfig.Account.Id).ToList();
            if (groupsWithAccountNotOnAccount.Count > 0)
            {
                groupsWithAccountNotOnAccount.ForEach(i =>
                {
                    LogController.LogWarning(controllerName, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " targets an account that doesn't exist. Please fix the configuration.", SELVILOR.SDK.Common.LogSeverity.Warning, SELVILOR.SDK.Common.LogVerbocity.Quiet, LoggerType.Default);
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: An AD Sync ACL configuration with AD group name " + i.GroupName + " targets an account that doesn't exist. Please fix the configuration.", false, null));
                });
                ret.Result = false;
            }

            // An IdentityName is required as soon as any group has SSO enabled, because
            // CreateLoginsFromAdUsers copies it onto every login built from an SSO group.
            if (userSyncModuleConfig.Groups.Exists(i=>i.SSOEnabled)){
                if (String.IsNullOrEmpty(userSyncModuleConfig.IdentityName))
                {
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: The AD Sync module configuration has groups with SSO enabled but there is no SSO Identity Name configured in the AD sync configuration. If you have not been provided an SSO Identify Name, please contact support.", false, null));
                    ret.Result = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Turns AD group members into the wanted cloud logins. For each configured group it finds
        /// the matching AD group, then gives each member either a new login or an extra ACL on a
        /// login already built in this call. A user in group A with a product role and in group B
        /// with an account role ends up as one login with two ACLs. Exempt user names are removed
        /// at the end.
        /// </summary>
        public static FuncResult<List<LoginInfo>> CreateLoginsFromAdUsers(List<AdGroupMembers> adGroupMembers, UserSyncModuleConfig userSyncModuleConfig)
        {
            FuncResult<List<LoginInfo>> ret = new FuncResult<List<LoginInfo>>();
            ret.Result = new List<LoginInfo>();
            ret.Success = true;
            userSyncModuleConfig.Groups.ForEach(aclGroup => {

                // A group matches only when both GroupName and DomainName are equal as plain
                // strings, so a null domain in the configuration matches only a null domain in the
                // AD result.
                AdGroupMembers foundGroup = adGroupMembers.Where(i => i.GroupName == aclGroup.GroupName && aclGroup.DomainName == i.DomainName).FirstOrDefault();
                // Used only to word the warning and error messages.
                string domainDesc = "default domain";
                if (!string.IsNullOrEmpty(aclGroup.DomainName))
                    domainDesc = aclGroup.DomainName;                

                foundGroup.Users.ForEach(adUser => {
                    bool skipCreatingLogin = false;
                    try
                    {
                        // The key is the UPN by default and the SID string when AdSyncNameType is
                        // SID; this is the key that later matches cloud logins.
                        string ADSyncKey = adUser.UserPrincipalName;
                        if (userSyncModuleConfig.AdSyncNameType == AdSyncNameType.SID)
                        {
                            ADSyncKey = adUser.Sid.ToString();
                        }

                        // Looks only at logins built earlier in this call, not at the cloud, so
                        // this is how a second group membership merges into the first. Users
                        // skipped earlier are not in the list, so they are evaluated again as new.
                        LoginInfo loginInfo = wfUserMatchAdSyncName(ADSyncKey, ret.Result);
                        // A new ACL is built for every membership from the group's type, target
                        // and role, so the login never shares the config's ACL object.
                        LoginACL acl = new LoginACL()
                        {
                            ACLType = aclGroup.LoginACL.ACLType,
                            EntityId = aclGroup.LoginACL.EntityId,
                            UserRoleLevel = aclGroup.LoginACL.UserRoleLevel
                        };

                        // Only the ACL is merged for a user already seen; name, NameId and
                        // IdentityName keep the values set by the first group, even if a later
                        // group has SSO enabled and the first did not.
                        if (loginInfo != null)
                        {
                            //find the associated wfUser and merge in the ACLs
                            loginInfo.AclList.Add(acl);
                        }
                        else
                        {
                            loginInfo = new LoginInfo
                            {
                                Contact = ActiveDirectoryFunctions.ToUser(adUser),
                                PassWord = StringHelper.GenerateRandomString(20, GenerationStyle.Complex),  //pass a random string if creating
                                PrimaryAccountId = AppConfig.Account.AccountId,
                                AclList = new System.Collections.Generic.List<LoginACL>() { acl },
                                ADSyncKey = ADSyncKey
                            };

                            // UPN format always uses the UPN; Email format uses the AD email and
                            // falls back to UserNameDefault only when that email is null or empty.
                            if (userSyncModuleConfig.UserNameFormat == ADSyncUserNameFormatOptions.UPN)
                            {
                                loginInfo.UserName = adUser.UserPrincipalName;
                            }
                            else
                            {
                                loginInfo.UserName = adUser.EmailAddress;
                                if (string.IsNullOrEmpty(loginInfo.UserName))
                                {
                                    switch (userSyncModuleConfig.UserNameDefault)
                                    {
                                        case AdSyncUserNameDefaultOptions.UseUPN:
                                            loginInfo.UserName = adUser.UserPrincipalName;
                                            ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Warning, "Warning: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " is defaulting to a UPN username because the email does not exist in AD.", false, null));
                                            break;
                                        case AdSyncUserNameDefaultOptions.Skip:
                                            skipCreatingLogin = true;
                                            ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Warning, "Warning: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " will be skipped because the email does not exist in AD and it is required for the username.", false, null));
                                            break;
                                        // The login is still added to the list, but Success false
                                        // makes SyncUsers stop before anything is sent to the
                                        // cloud.
                                        case AdSyncUserNameDefaultOptions.AbortSync:
                                            ret.Success = false;
                                            ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " has a blank e-mail and it is required for the UserName. Sync will be aborted", false, null));
                                            break;
                                    }
                                }
                            }

                            // NameId and IdentityName are set only for SSO-enabled groups; for SID
                            // and UPN formats NameId is copied directly, with no fallback.
                            if (aclGroup.SSOEnabled)
                            {
                                loginInfo.IdentityName = userSyncModuleConfig.IdentityName;
                                switch (userSyncModuleConfig.NameIdFormat)
                                {
                                    case AdSyncNameIdFormatOptions.SID:
                                        loginInfo.NameId = adUser.Sid.ToString();
                                        break;
                                    case AdSyncNameIdFormatOptions.UPN:
                                        loginInfo.NameId = adUser.UserPrincipalName;
                                        break;
                                    case AdSyncNameIdFormatOptions.Email:
                                        loginInfo.NameId = adUser.EmailAddress;
                                        // Email format falls back to NameIdDefault only when the
                                        // email is null or empty.
                                        if (string.IsNullOrEmpty(loginInfo.NameId))
                                        {
                                            switch (userSyncModuleConfig.NameIdDefault)
                                            {
                                                case AdSyncNameIdDefaultOptions.UseUPN:
                                                    loginInfo.NameId = adUser.UserPrincipalName;
                                                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Warning, "Warning: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " is defaulting to a UPN NameId because the email does not exist in AD.", false, null));
                                                    break;
                                                case AdSyncNameIdDefaultOptions.UseSid:
                                                    loginInfo.NameId = adUser.Sid.ToString();
                                                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Warning, "Warning: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " is defaulting to a SID NameId because the email does not exist in AD.", false, null));
                                                    break;
                                                case AdSyncNameIdDefaultOptions.Skip:
                                                    skipCreatingLogin = true;
                                                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Warning, "Warning: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " is being skipped because the email does not exist in AD and it is required for the NameId.", false, null));
                                                    break;
                                                case AdSyncNameIdDefaultOptions.AbortSync:
                                                    ret.Success = false;
                                                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " has a blank e-mail and it is required for the NameId. Sync will be aborted", false, null));
                                                    break;
                                                case AdSyncNameIdDefaultOptions.LeaveBlank:
                                                    loginInfo.NameId = "";
                                                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Warning, "Warning: user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " will have a blank NameId because the email does not exist in AD.", false, null));
                                                    break;
                                            }
                                        }
                                        break;
                                }
                            }

                            // A skipped user is left out of the result, but the attribute mapping
                            // below still runs on the discarded object.
                            if (!skipCreatingLogin)
                                ret.Result.Add(loginInfo);
                        }
                        // Runs for both new and merged logins, so attributes are mapped again each
                        // time the same user appears in another group.
                        ActiveDirectoryFunctions.MapUserAttributes(adUser, userSyncModuleConfig.AdAttributeMappings, loginInfo);
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded and the loop goes on, so every user that fails to
                        // convert is reported, not just the first.
                        ret.Success = false;
                        ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error converting user " + adUser.SamAccountName + " in " + domainDesc + "\\" + aclGroup.GroupName + " to Login. " + ex.Message, false, null));
                    }
                });

            });

            // Exemptions are matched by exact UserName after the naming rules above are applied,
            // so an exempt entry must match the final UPN or email form.
            ret.Result.RemoveAll(i => userSyncModuleConfig.ExemptionUserNames.Contains(i.UserName));

            return ret;
        }
        /// <summary>
        /// Reports every user whose blank email would hit an AbortSync default, under either the
        /// UserName rule or the NameId rule. A user in two groups, or failing both rules, gets one
        /// message for each case. Success is always true here; callers read Result.
        /// </summary>
        public static FuncResult<bool> AdUsersAreValid(List<AdGroupMembers> adGroupMembers, UserSyncModuleConfig userSyncModuleConfig)
        {
            FuncResult<bool> ret = new FuncResult<bool>();
            ret.Success = true;
            ret.Result = true;

            adGroupMembers.ForEach(adGroup =>
            {
                string domainDesc = "default domain";
                if (!string.IsNullOrEmpty(adGroup.DomainName))
                    domainDesc = adGroup.DomainName;

                adGroup.Users.ForEach(adUser =>
                {
                    if (userSyncModuleConfig.UserNameFormat == ADSyncUserNameFormatOptions.Email && string.IsNullOrEmpty(adUser.EmailAddress) && userSyncModuleConfig.UserNameDefault == AdSyncUserNameDefaultOptions.AbortSync)
                    {
                        ret.Result = false;
                        ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "User " + adUser.SamAccountName + " in " + domainDesc + "\\" + adGroup.GroupName + " has an invalid e-mail address and the default behavior is to abort the sync. Fix this AD user prior to running again.", false, null));
                    }
                    if (userSyncModuleConfig.NameIdFormat == AdSyncNameIdFormatOptions.Email && string.IsNullOrEmpty(adUser.EmailAddress) && userSyncModuleConfig.NameIdDefault == AdSyncNameIdDefaultOptions.AbortSync)
                    {
                        ret.Result = false;
                        ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "User " + adUser.SamAccountName + " in " + domainDesc + "\\" + adGroup.GroupName + " has an invalid e-mail address and the default behavior is to abort the sync. Fix this AD user prior to running again.", false, null));
                    }
                });
            });

            return ret;
        }


        /// <summary>
        /// Releases the claim by clearing NodeClaim and schedules the next run relative to
        /// completion. For example, finishing at time t with IntervalSecs 14400 gives a next start
        /// of t + 14400 seconds, four hours later.
        /// </summary>
        private static void CompleteProcess(Process process, ProcessStatus status, string statusInfo)
        {
            process.NodeClaim = null;
            process.LastCompletedUtc = DateTime.UtcNow;
            process.NextStartUtc = DateTime.UtcNow.AddSeconds(process.IntervalSecs);
            process.Status = status;
            process.StatusInfo = statusInfo;
            DalController.ProcessUpdate(process);
        }
        /// <summary>
        /// Returns the cloud logins the diff works on: all logins from the API, with inherited ACLs
        /// and exempt users removed. Any exception is logged and turned into null, which SyncUsers
        /// treats as a fatal error for the run.
        /// </summary>
        private static List<LoginInfo> GetWFLoginsForGroupsToSync(List<AclGroupConfig> groups, UserSyncModuleConfig userSyncModuleConfig)
        {
            try
            {
                List<LoginInfo> ret = WfApiFunctions.GetLogins();
                LogController.LogInfo(controllerName, string.Format("Found {0} Fax Users.", ret.Count), LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
                //get a distinct list of product ids
                var distinctProducts = groups.Where(i => i.LoginACL.ACLType == ACLType.Product).Select(j => j.LoginACL.EntityId).Distinct();
                bool accountGroupExists = groups.Exists(i => i.LoginACL.ACLType == ACLType.Account && i.LoginACL.EntityId == AppConfig.Account.AccountId);

                // Inherited ACLs are dropped so the ACL comparison and any later SetLogin deal
                // only with ACLs assigned directly to the login.
                ret.ForEach(i => i.AclList.RemoveAll(j => j.Inherited == true)); //remove inherited ACLs so they don't sync to the users

                // Exempt users are removed here, so they are never matched, updated or put on the
                // delete list.
                int n = ret.RemoveAll(i => userSyncModuleConfig.ExemptionUserNames.Contains(i.UserName));
                LogController.LogInfo(controllerName, string.Format("Found and Removed {0} Exempt Cloud Users.", n), LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);

                LogController.LogInfo(controllerName, string.Format("{0} Cloud Users to be synced.", ret.Count), LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
                return ret;
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, "Error getting Fax Users: " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                return null; //critical error, return null.
            }
        }


        /// <summary>
        /// Finds the cloud login for an AD user in fixed order: ADSyncKey equal to the UPN or SID,
        /// then NameId, then UserName, then contact email; the first login in list order wins at
        /// each step. Because &amp;&amp; binds tighter than ||, the blank-email guard covers only
        /// the email comparison in the NameId and UserName steps.
        /// </summary>
        private static LoginInfo wfUserMatch(string email, string upn, string SID, List<LoginInfo> WFUsers)
        {
            LoginInfo ret;
            // Either identifier matches here, whatever AdSyncNameType is set to, so logins keyed
            // under either rule are found.
            ret = ret = WFUsers.Where(i => i.ADSyncKey == upn || i.ADSyncKey == SID).ToList().FirstOrDefault();//First look for a match on the ADSyncKey
            if (ret != null) return ret;

            ret = WFUsers.Where(i => !string.IsNullOrEmpty(email) && i.NameId == email || i.NameId == upn || i.NameId == SID).ToList().FirstOrDefault(); //Match the Fax User's NameId on email, upn or SID
            if (ret != null) return ret;
            ret = WFUsers.Where(i => !string.IsNullOrEmpty(email) && i.UserName == email || i.UserName == upn).ToList().FirstOrDefault(); //Match the Fax User's UserName on email and then upn
            if (ret != null) return ret;

            ret = WFUsers.Where(i => !string.IsNullOrEmpty(email) && i.Contact.Email == email).ToList().FirstOrDefault(); //match on Contact Email
            if (ret != null) return ret;

            return null; //NULL = no match
        }
        /// <summary>
        /// Exact match on ADSyncKey; if several logins share a key, the first in list order is
        /// returned, and null means no login has it.
        /// </summary>
        private static LoginInfo wfUserMatchAdSyncName(string adSyncName, List<LoginInfo> WFUsers)
        {
            return WFUsers.Where(i => i.ADSyncKey == adSyncName).ToList().FirstOrDefault();
        }
        /// <summary>
        /// Diffs the wanted AD logins against the cloud logins, matched by ADSyncKey only, and
        /// fills the three action lists. New users go to create and changed users to update. Unless
        /// AddOnly is set, cloud logins with no matching key go to delete. Unmatched cloud logins
        /// found here may also be renamed or updated in place before Sync sends them.
        /// </summary>
        private static void ComparePermissionsAndFillActionLists(List<LoginInfo> WFUsers, List<LoginInfo> ADUsers, List<AclGroupConfig> groups, List<LoginInfo> loginsToCreate, List<LoginInfo> loginsToUpdate, List<LoginInfo> loginsToDelete, UserSyncModuleConfig userSyncModuleConfig)
        {
            // A cloud login whose ADSyncKey is null or appears on no AD login lands on the delete
            // list; with AddOnly nothing is ever deleted.
            if (!userSyncModuleConfig.AddOnly) loginsToDelete.AddRange(WFUsers.Where(i => !ADUsers.Exists(j => j.ADSyncKey == i.ADSyncKey)).ToList());

            //next cycle thourgh the AD Users and "diff"
            foreach (LoginInfo adUser in ADUsers)
            {
                LoginInfo wfUser = wfUserMatchAdSyncName(adUser.ADSyncKey, WFUsers);

                bool isCreate = false;
                bool isUpdate = false;

                // Only the name, key, password and primary account are copied here; contact fields
                // are copied below only when their Sync* flag is on.
                if (wfUser == null) //CREATE!!!!
                {
                    wfUser = new LoginInfo();
                    //make sure there are no conflicts in the username
                    wfUser.UserName = GetValidUserName(adUser.UserName, null, loginsToDelete);

                    wfUser.ADSyncKey = adUser.ADSyncKey;
                    // A null name leaves the login out of loginsToCreate; it still goes through
                    // the steps below.
                    if (wfUser.UserName != null)
                        loginsToCreate.Add(wfUser);
                    wfUser.PassWord = adUser.PassWord; //pass the generated password if creating
                    wfUser.PrimaryAccountId = adUser.PrimaryAccountId;
                    isCreate = true;
                }
                else //check for differences
                {
                    
                    //first check username because it is the login and could be out of sync with AD due to overlap

                    if (userSyncModuleConfig.UpdateUserName && wfUser.UserName != adUser.UserName) //set the username
                    {
                        string newUserName = GetValidUserName(adUser.UserName, wfUser.UserName, loginsToDelete);
                        if (wfUser.UserName != newUserName)
                        {
                            wfUser.UserName = newUserName;
                            isUpdate = true;
                        }
                    }
                }

                // New logins and some cloud logins have no Contact or AclList, so defaults are set
                // before the field and ACL comparisons read them.
                if (wfUser.Contact == null)
                    wfUser.Contact = new User(); //waterfall
                if (wfUser.AclList == null)
                    wfUser.AclList = new List<LoginACL>(); //waterfall

                // PropertiesDiffer treats null and "" as equal, so a blank AD value never
                // overwrites a blank cloud value and flags no update.
                if (userSyncModuleConfig.SyncNameId && PropertiesDiffer(wfUser.NameId, adUser.NameId))
                {
                    wfUser.NameId = adUser.NameId;
                    isUpdate = true;
                }
                if (userSyncModuleConfig.SyncEmail && PropertiesDiffer(wfUser.Contact.Email, adUser.Contact.Email))
                {
                    wfUser.Contact.Email = adUser.Contact.Email;
                    isUpdate = true;
                }
                if (userSyncModuleConfig.SyncNames && PropertiesDiffer(wfUser.Contact.FirstName, adUser.Contact.FirstName))
                {
                    wfUser.Contact.FirstName = adUser.Contact.FirstName;
                    isUpdate = true;
                }
                if (userSyncModuleConfig.SyncNames && PropertiesDiffer(wfUser.Contact.LastName, adUser.Contact.LastName))
                {
                    wfUser.Contact.LastName = adUser.Contact.LastName;
                    isUpdate = true;
                }
                if (userSyncModuleConfig.SyncPhoneNumber && PropertiesDiffer(wfUser.Contact.Phone, adUser.Contact.Phone))
                {
                    wfUser.Contact.Phone = adUser.Contact.Phone;
                    isUpdate = true;
                }                
                if (userSyncModuleConfig.SyncIdentityName && PropertiesDiffer(wfUser.IdentityName, adUser.IdentityName))
                {
                    wfUser.IdentityName = adUser.IdentityName;
                    isUpdate = true;
                } 
                if (userSyncModuleConfig.SyncNameId && PropertiesDiffer(wfUser.NameId, adUser.NameId))
                {
                    wfUser.NameId = adUser.NameId;
                    isUpdate = true;
                }
                if (userSyncModuleConfig.SyncEmrGroupId && PropertiesDiffer(wfUser.EMRGroupId, adUser.EMRGroupId))
                {
                    wfUser.EMRGroupId = adUser.EMRGroupId;
                    isUpdate = true;
                }
                if (userSyncModuleConfig.SyncEmrUserId && PropertiesDiffer(wfUser.EMRUserId, adUser.EMRUserId))
                {
                    wfUser.EMRUserId = adUser.EMRUserId;
                    isUpdate = true;
                }
                
                #region Permissions
                // A new login takes the AD login's ACL list as is; isUpdate is set, but the check
                // at the end keeps new logins off the update list.
                if (isCreate)
                {
                    wfUser.AclList = adUser.AclList;
                    isUpdate = true;
                }
                else if (!userSyncModuleConfig.AddOnly)
                {
                    //compare
                    if (adUser.AclList.Exists(i =>
                    !wfUser.AclList.Exists(j => j.ACLType == i.ACLType && j.EntityId == i.EntityId && i.UserRoleLevel == j.UserRoleLevel)
                    ))
                        isUpdate = true;

                    // Compares ACLs both ways on type, target and role. AD {P:SendOnly} against
                    // cloud {P:SendOnly, A:Admin} differs because the cloud has an extra ACL, so
                    // the cloud list is replaced.
                    if (wfUser.AclList.Exists(i =>
                    !adUser.AclList.Exists(j => j.ACLType == i.ACLType && j.EntityId == i.EntityId && i.UserRoleLevel == j.UserRoleLevel)
                    ))
                        isUpdate = true;

                    //if different, update
                    if (isUpdate)
                    {
                        // isUpdate may already be true from a field or name change, so the ACL
                        // list is replaced whenever anything changed, not only when the ACLs
                        // differ.
                        wfUser.AclList = adUser.AclList;
                        // Each copied ACL is stamped with the existing cloud login's Id before it
                        // is saved.
                        wfUser.AclList.ForEach(i => i.LoginId = wfUser.Id);
                    }
                }
                else
                {
                    //add the confured ACLs for this group if the user doesn't have a permission greater to or equal to the configured ACL
                    List < LoginACL >adLoginAccAcls = adUser.AclList.Where(i => i.ACLType == ACLType.Account && !wfUser.AclList.Exists(j => j.ACLType == i.ACLType && j.EntityId == i.EntityId && i.UserRoleLevel <= j.UserRoleLevel)).OrderByDescending(i => i.UserRoleLevel).ToList();
                    if (adLoginAccAcls.Count > 0)
                    {
                        isUpdate = true;
                        //found one, only add the greatest role to the user. Product overrides account.
                        wfUser.AclList.Add(adLoginAccAcls.First());
                    }

                    // A product ACL is skipped when the user already has a role at least as high
                    // on that product, or any account ACL at least as high, since the account ACL
                    // covers its products.
                    List<LoginACL> adLoginProAcls = adUser.AclList.Where(i => i.ACLType == ACLType.Product && !wfUser.AclList.Exists(j => (j.ACLType == i.ACLType && j.EntityId == i.EntityId || j.ACLType == ACLType.Account) && i.UserRoleLevel <= j.UserRoleLevel)).OrderByDescending(i => i.UserRoleLevel).ToList();
                    if (adLoginProAcls.Count > 0)
                        isUpdate = true;
                    //found one, only add the greatest role to the user.
                    foreach (LoginACL acl in adLoginProAcls)
                    {
                        // Checked against the growing list, so of two ACLs for the same product
                        // only the first, which is the highest role because of the sort, is added.
                        if (!wfUser.AclList.Exists(i => i.ACLType == ACLType.Product && i.EntityId == acl.EntityId && acl.UserRoleLevel <= i.UserRoleLevel))
                            wfUser.AclList.Add(acl);
                    }

                }
                #endregion

                // Only matched logins with a change and a non-null name are updated; new logins go
                // through loginsToCreate only.
                if (!isCreate && isUpdate && wfUser.UserName != null)
                    loginsToUpdate.Add(wfUser);
            }
        }
        /// <summary>
        /// Compares two optional strings ordinally, with null and empty treated as the same. For
        /// example, null and "" gives false, "a" and null gives true, and "a" and "A" gives true.
        /// </summary>
        private static bool PropertiesDiffer(string string1, string string2)
        {
            if (string1 != string2 && (!String.IsNullOrEmpty(string1) || !String.IsNullOrEmpty(string2)))
                return true;
            return false;
        }
        /// <summary>
        /// Returns the wanted name when it is held by a login about to be deleted or when
        /// CheckUserName returns true for it; a true result from CheckUserName is taken to mean the
        /// name can be used. Otherwise it tries the name with 1, 2, and so on appended. It stops at
        /// the current name, at a name held by a login being deleted, or at a name CheckUserName
        /// accepts. Each try calls the cloud API.
        /// </summary>
        private static string GetValidUserName(string newUserName, string currentUserName, List<LoginInfo> loginsToDelete)
        {
            if (loginsToDelete.Exists(j => j.UserName == newUserName) || WfApiFunctions.CheckUserName(newUserName))
                return newUserName;

            int i;
            for (i = 1; newUserName + i.ToString() != currentUserName
                && !loginsToDelete.Exists(j => j.UserName == newUserName + i.ToString())
                && !WfApiFunctions.CheckUserName(newUserName + i.ToString())
                ; i++)
            {
                //same as above, increment the counter until an available user name is found
            }

            return newUserName + i.ToString();

        }
        /// <summary>
        /// Applies the lists in order: deletes, then updates, then creates. Deletes go first
        /// because GetValidUserName treated names held by deleted logins as free. Each login is
        /// handled on its own, and failures are logged, not returned or retried.
        /// </summary>
        private static void Sync(List<LoginInfo> loginsToCreate, List<LoginInfo> loginsToUpdate, List<LoginInfo> loginsToDelete, UserSyncModuleConfig userSyncModuleConfig)
        {
            LogController.LogInfo(controllerName, string.Format("Cloud API: Deleting {0} Logins.", loginsToDelete.Count), LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
            foreach (var login in loginsToDelete)
            {
                bool success = false;
                try
                {
                    // A false return or an exception both lead to the error log below; the
                    // informational line is written whenever the call returns.
                    success = WfApiFunctions.DeleteLogin(login);
                    LogController.LogInfo(controllerName, "Login has been deleted for Login " + login.UserName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error deleting Login " + login.UserName + ". " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                }
                if (!success)
                {
                    LogController.LogError(controllerName, "Error deleting login for " + login.UserName + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                }
            }

            LogController.LogInfo(controllerName, string.Format("Cloud API: Updating {0} Logins.", loginsToUpdate.Count), LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
            foreach (var login in loginsToUpdate)
            {
                LoginInfo newLogin = null;
                try
                {
                    // A null result from SetLogin is treated as a failed update.
                    newLogin = WfApiFunctions.SetLogin(login);
                    LogController.LogInfo(controllerName, "Login has been updated for Login " + login.UserName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error updating Login " + login.UserName + ". " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                }
                if (newLogin == null)
                {
                    LogController.LogError(controllerName, "Error updating Login " + login.UserName + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                }
            }

            LogController.LogInfo(controllerName, string.Format("Cloud API: Creating {0} Logins.", loginsToCreate.Count), LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
            foreach (var login in loginsToCreate)
            {
                LoginInfo newLogin = null;
                try
                {
                    // A null result from CreateLogin is treated as a failed create.
                    newLogin = WfApiFunctions.CreateLogin(login);
                    LogController.LogInfo(controllerName, "Login has been created for Login " + login.UserName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.AdSync);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error creating Login " + login.UserName + ". " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                }
                if (newLogin == null)
                {
                    LogController.LogError(controllerName, "Error creating Login " + login.UserName + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.AdSync);
                }
            }
        }
        /// <summary>
        /// Keeps the local login table in step with AD, keyed by SID. It collects distinct AD users
        /// across all groups and deletes sync-created rows whose SID is no longer among them. It
        /// then inserts or updates a row for every remaining user.
        /// </summary>
        private static void UpdateCftLogins(List<AdGroupMembers> adGroupMembers, UserSyncModuleConfig userSyncModuleConfig)
        {
            //Sync CFT Logins against AD and remove logins that no longer exist
            List<UserPrincipal> adUsers = new List<UserPrincipal>();

            foreach (AdGroupMembers adGroup in adGroupMembers)
            {
                foreach (UserPrincipal user in adGroup.Users)
                {
                    // Removes duplicates by SID so a user in several groups gets one row.
                    if (!adUsers.Exists(i => i.Sid == user.Sid)) adUsers.Add(user);
                }
            }

            //Delete CftUsers that no longer exist
            List<DAL.CftLogin> cftLogins = DalController.CftLoginGetAll();
            // Only rows marked IsCreatedFromSync can be deleted here; the row's Sid string is
            // compared with each AD user's SID string.
            List<DAL.CftLogin> deletedCftLogins = cftLogins.Where(i => i.IsCreatedFromSync == true && !adUsers.Exists(x => i.Sid == x.Sid.ToString())).ToList();
            foreach (DAL.CftLogin deletedCftLogin in deletedCftLogins)
                DalController.CftLoginDelete(deletedCftLogin);

            //insert/update existing users.
            foreach (UserPrincipal user in adUsers)
            {
                // The local user id is the email, or the UPN when UPN format is configured or the
                // email is blank; UserNameDefault plays no part here.
                string UserNameUse = user.EmailAddress;

                if (userSyncModuleConfig.UserNameFormat == ADSyncUserNameFormatOptions.UPN || string.IsNullOrEmpty(user.EmailAddress))
                    UserNameUse = user.UserPrincipalName;


                string ADSyncKey = user.UserPrincipalName;
                if (userSyncModuleConfig.AdSyncNameType == AdSyncNameType.SID)
                {
                    ADSyncKey = user.Sid.ToString();
                }

                // Rows are looked up by SID even when the cloud key is the UPN, so a changed UPN
                // updates the existing row instead of adding a new one.
                DAL.CftLogin cftLogin = DalController.CftLoginGetByNameSid(user.Sid.ToString());

                if (cftLogin == null)
                {
                    //insert new user
                    cftLogin = new DAL.CftLogin();
                    cftLogin.UserId = UserNameUse;
                    cftLogin.Id = Guid.NewGuid();
                    // A new random Guid string is passed through the Jumble extension to give the
                    // row a password no one has chosen.
                    cftLogin.Password = Guid.NewGuid().ToString().Jumble(); //set to random value
                    cftLogin.Sid = user.Sid.ToString();
                    cftLogin.Upn = user.UserPrincipalName;
                    cftLogin.Email = user.EmailAddress;
                    cftLogin.LastName = user.Surname;
                    cftLogin.FirstName = user.GivenName;
                    cftLogin.CreatedBy = "SyncProcess";

                    cftLogin.CreatedUtc = DateTime.UtcNow;
                    cftLogin.LastUpdatedUtc = null;
                    cftLogin.LastUpdatedBy = null;
                    // Marks the row as owned by the sync, which makes it eligible for the deletion
                    // step above.
                    cftLogin.IsCreatedFromSync = true;
                    cftLogin.ADSyncKey = ADSyncKey;
                    DalController.CftLoginInsert(cftLogin);
                }
                else
                {
                    //update user
                    cftLogin.UserId = UserNameUse;
                    // The update path leaves Sid, Password, the creation fields and
                    // IsCreatedFromSync unchanged. A row added by other means and matched by SID
                    // gets updated but is never deleted by the sync.
                    cftLogin.Upn = user.UserPrincipalName;
                    cftLogin.Email = user.EmailAddress;
                    cftLogin.LastName = user.Surname;
                    cftLogin.FirstName = user.GivenName;
                    cftLogin.LastUpdatedUtc = DateTime.UtcNow;
                    cftLogin.LastUpdatedBy = "SyncProcess";
                    cftLogin.ADSyncKey = ADSyncKey;
                    DalController.CftLoginUpdate(cftLogin);
                }
            }

        }
        #endregion
    }
}
