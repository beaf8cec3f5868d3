/*
 * Keeps four local caches (products, login infos, fax cover pages and contacts) filled from the
 * cloud SDK on a background loop driven by process rows in the database. Init reads the API
 * credentials, seeds one row per cache type if none exists, and starts a thread running
 * RefreshCaches. Every 10 seconds that loop claims and runs due rows; each refresh fetches data,
 * stores it and stamps the row's status and next start. The CacheIsFresh overloads and
 * WaitUntilAllCacheIsUpdated read those stamps, while the SetAppConfig methods switch cache flags
 * in config or force an immediate rerun.
 */
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Models;
using System.Threading;
using Config = CloudFaxToolkit.Common.DAL.Config;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class CacheProcessController
    {
        /// <summary>
        /// Created and started by Init; Stop ends the loop by aborting this thread.
        /// </summary>
        private static Thread cacheRefreshThread = null;

        /// <summary>
        /// Copied from config once in Init and used by every SDK call below; a later config change
        /// is not seen until Init runs again.
        /// </summary>
        private static string apiUser = "";
        private static string apiPassword = "";

        public static void Init()
        {
            Config config = DalController.ConfigGet();
            apiUser = config.WfApiUser;
            apiPassword = config.WfApiPassword;

            //Check for existing process cache definitions.
            List<CloudFaxToolkit.Common.DAL.Process> processes;

            //Fax Line Cache
            processes = DalController.ProcessGetByType(ProcessType.FaxLineCacheRefresh);
            // A row is seeded only when none of its type exists, so repeated Init calls add no
            // duplicates. A new row has NextStartUtc set to now and IntervalSecs 7200, so its
            // first refresh can run on the loop's first pass and later ones two hours apart.
            if (processes.Count == 0)
            {
                CloudFaxToolkit.Common.DAL.Process processEntry = new CloudFaxToolkit.Common.DAL.Process
                {
                    Id = Guid.NewGuid(),
                    ProcessType = ProcessType.FaxLineCacheRefresh,
                    Arguments = null,
                    IntervalSecs = 7200, //Two Hours
                    LastCompletedUtc = null,
                    NextStartUtc = DateTime.UtcNow,
                    NodeClaim = null,
                    Status = ProcessStatus.Incomplete,
                    StatusInfo = null
                };
                DalController.ProcessInsert(processEntry);
            }

            //Login Info Cache
            processes = DalController.ProcessGetByType(ProcessType.LoginInfoCacheRefresh);
            if (processes.Count == 0)
            {
                CloudFaxToolkit.Common.DAL.Process processEntry = new CloudFaxToolkit.Common.DAL.Process
                {
                    Id = Guid.NewGuid(),
                    ProcessType = ProcessType.LoginInfoCacheRefresh,
                    Arguments = null,
                    IntervalSecs = 7200, //Two Hours
                    LastCompletedUtc = null,
                    NextStartUtc = DateTime.UtcNow,
                    NodeClaim = null,
                    Status = ProcessStatus.Incomplete,
                    StatusInfo = null
                };
                DalController.ProcessInsert(processEntry);
            }

            //Fax Cover Page Cache
            processes = DalController.ProcessGetByType(ProcessType.FaxCoverPageCacheRefresh);
            if (processes.Count == 0)
            {
                CloudFaxToolkit.Common.DAL.Process processEntry = new CloudFaxToolkit.Common.DAL.Process
                {
                    Id = Guid.NewGuid(),
                    ProcessType = ProcessType.FaxCoverPageCacheRefresh,
                    Arguments = null,
                    IntervalSecs = 7200, //Two Hours
                    LastCompletedUtc = null,
                    NextStartUtc = DateTime.UtcNow,
                    NodeClaim = null,
                    Status = ProcessStatus.Incomplete,
                    StatusInfo = null
                };
                DalController.ProcessInsert(processEntry);
            }

            //Contact Cache
            processes = DalController.ProcessGetByType(ProcessType.ContactCacheRefresh);
            if (processes.Count == 0)
            {
                CloudFaxToolkit.Common.DAL.Process processEntry = new CloudFaxToolkit.Common.DAL.Process
                {
                    Id = Guid.NewGuid(),
                    ProcessType = ProcessType.ContactCacheRefresh,
                    Arguments = null,
                    IntervalSecs = 7200, //Two Hours
                    LastCompletedUtc = null,
                    NextStartUtc = DateTime.UtcNow,
                    NodeClaim = null,
                    Status = ProcessStatus.Incomplete,
                    StatusInfo = null
                };
                DalController.ProcessInsert(processEntry);
            }

            //Create and start the process loop on another thread.
            cacheRefreshThread = new Thread(new ThreadStart(() => RefreshCaches()));
            cacheRefreshThread.Start();
        }

        public static void Stop()
        {
            try
            {
                cacheRefreshThread.Abort();
            }
            catch { }
        }

        public static void RefreshCaches()
        {
            // Each pass handles the four types in a fixed order and then sleeps 10 seconds. Any
            // exception ends that pass early, skipping the later types, but the catch keeps the
            // thread looping into the next pass.
            while(true)
            {
                try
                {
                Process nextToRun = null;
                
                //FAX LINE CACHE
                DalController.ProcessClaim(ProcessType.FaxLineCacheRefresh);
                // When this lookup returns null the type is skipped for this pass.
                nextToRun = DalController.ProcessGetTopFolder(ProcessType.FaxLineCacheRefresh);
                if (nextToRun != null)
                    refreshProductCache(nextToRun);

                //LOGIN INFO CACHE
                DalController.ProcessClaim(ProcessType.LoginInfoCacheRefresh);
                nextToRun = DalController.ProcessGetTopFolder(ProcessType.LoginInfoCacheRefresh);
                if (nextToRun != null)
                    refreshLoginInfoCache(nextToRun);

                //COVERSHEET CACHE
                DalController.ProcessClaim(ProcessType.FaxCoverPageCacheRefresh);
                nextToRun = DalController.ProcessGetTopFolder(ProcessType.FaxCoverPageCacheRefresh);
                DalController.ProcessClaim(ProcessType.ContactCacheRefresh);
                if (nextToRun != null)
                    refreshFaxCoverPageCache(nextToRun);

                nextToRun = DalController.ProcessGetTopFolder(ProcessType.ContactCacheRefresh);
                if (nextToRun != null)
                    refreshContactCache(nextToRun);
                }
                catch (Exception) { }

                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// All four refresh methods follow one pattern: fetch, store in the database, and mark
        /// Complete, or on any exception mark Error with the message instead. Either way the claim
        /// is cleared, LastCompletedUtc becomes now, and NextStartUtc moves IntervalSecs ahead
        /// (7200 gives two hours). A failed run is therefore not retried sooner than a good one.
        /// </summary>
        private static void refreshProductCache(Process process)
        {
            try
            {
                List<Product> freshProducts = WfProductApiGet();
                DalController.ProductCacheUpdate(freshProducts);
                process.Status = ProcessStatus.Complete;
                process.StatusInfo = null;

                //Update the AppCache so we avoid another database call.
                AppConfig.AppCache.SetProducts(freshProducts);
            }
            catch(Exception e)
            {
                process.Status = ProcessStatus.Error;
                process.StatusInfo = e.Message;
            }

            process.NodeClaim = null;
            process.LastCompletedUtc = DateTime.UtcNow;
            process.NextStartUtc = DateTime.UtcNow.AddSeconds(process.IntervalSecs);

            DalController.ProcessUpdate(process);
        }

        private static void refreshLoginInfoCache(Process process)
        {
            try
            {
                List<LoginInfo> freshLoginInfos = WfLoginInfoApiGet();
                DalController.LoginInfoCacheUpdate(freshLoginInfos);
                process.Status = ProcessStatus.Complete;
                process.StatusInfo = null;

                //Update the AppCache so we avoid another database call.
                AppConfig.AppCache.SetLoginInfos(freshLoginInfos);
            }
            catch (Exception e)
            {
                process.Status = ProcessStatus.Error;
                process.StatusInfo = e.Message;
            }

            process.NodeClaim = null;
            process.LastCompletedUtc = DateTime.UtcNow;
            process.NextStartUtc = DateTime.UtcNow.AddSeconds(process.IntervalSecs);

            DalController.ProcessUpdate(process);
        }

        private static void refreshFaxCoverPageCache(Process process)
        {
            try
            {
                List<FaxCoverPage> freshFaxCoverPages = WfFaxCoverPageApiGet();
                DalController.FaxCoverPageCacheUpdate(freshFaxCoverPages);
                process.Status = ProcessStatus.Complete;
                process.StatusInfo = null;

                //Update the AppCache so we avoid another database call.
                AppConfig.AppCache.SetFaxCoverPages(freshFaxCoverPages);
            }
            catch (Exception e)
            {
                process.Status = ProcessStatus.Error;
                process.StatusInfo = e.Message;
            }

            process.NodeClaim = null;
            process.LastCompletedUtc = DateTime.UtcNow;
            process.NextStartUtc = DateTime.UtcNow.AddSeconds(process.IntervalSecs);

            DalController.ProcessUpdate(process);
        }

        /// <summary>
        /// Unlike the other three, contacts are written only to the database; no AppCache copy is
        /// updated.
        /// </summary>
        private static void refreshContactCache(Process process)
        {
            try
            {
                List<Contact> freshContacts = WfContactApiGet();
                DalController.ContactCacheUpdate(freshContacts);
                process.Status = ProcessStatus.Complete;
                process.StatusInfo = null;
            }
            catch (Exception e)
            {
                process.Status = ProcessStatus.Error;
                process.StatusInfo = e.Message;
            }

            process.NodeClaim = null;
            process.LastCompletedUtc = DateTime.UtcNow;
            process.NextStartUtc = DateTime.UtcNow.AddSeconds(process.IntervalSecs);

            DalController.ProcessUpdate(process);
        }

        #region SDK API Handling

        /// <summary>
        /// These wrappers turn an unsuccessful ApiResult into an exception carrying the SDK error
        /// string, which the calling refresh method records as the row's StatusInfo.
        /// </summary>
        private static List<LoginInfo> WfLoginInfoApiGet()
        {
            List<LoginInfo> loginInfos = null;
            ApiResult<List<LoginInfo>> result = SecurityInterface.GetLogins(apiUser, apiPassword);
            if (result.Success)
            {
                loginInfos = result.Result;
            }
            else
                throw new Exception("Login Cache update API error: " + result.ErrorString);

            return loginInfos;
        }

        /// <summary>
        /// Products are fetched page by page starting at page 1, and then each is replaced by its
        /// full detail record.
        /// </summary>
        private static List<Product> WfProductApiGet()
        {
            List<Product> freshProducts = new List<Product>();
            ApiResult<Page<Product>> result = FaxInterface.SearchF2EProducts(apiUser, apiPassword, 1);
            if (result.Success)
            {
                int? totalItems = result.Result.TotalItems;
                freshProducts.AddRange(result.Result.Items);

                // Paging continues until the count reaches TotalItems or a page comes back null or
                // empty. If TotalItems is null the comparison is false and only page 1 is kept.
                // Example: TotalItems 45 with 20 items per page requests pages 1, 2 and 3 and
                // stops at 45.
                while (freshProducts.Count < totalItems)
                {
                    result = FaxInterface.SearchF2EProducts(apiUser, apiPassword, result.Result.PageNumber + 1);
                    if (!result.Success)
                        throw new Exception("Product Cache update API error: " + result.ErrorString);
                    if (result.Result == null || result.Result.Items == null || !result.Result.Items.Any())
                        break;
                    freshProducts.AddRange(result.Result.Items);
                }
            }
            else
                throw new Exception("Product Cache update API error: " + result.ErrorString);

            // One detail call per product. A single failure throws and discards the whole list, so
            // ProductCacheUpdate is never reached and the row is marked Error.
            for (int i = 0; i < freshProducts.Count; i++)
            {
                ApiResult<Product> pd_result = FaxInterface.GetF2EProductDetail(apiUser, apiPassword, freshProducts[i].Id);
                if (pd_result.Success)
                {
                    freshProducts[i] = pd_result.Result;
                }
                else
                    throw new Exception("Product Cache update API error: " + pd_result.ErrorString);
            }

            return freshProducts;
        }

        private static List<FaxCoverPage> WfFaxCoverPageApiGet()
        {
            List<FaxCoverPage> freshFaxCoverPages = null;
            ApiResult<List<FaxCoverPage>> result = ProfileInterface.GetFaxCoverPages(apiUser, apiPassword);
            if (result.Success)
            {
                freshFaxCoverPages = result.Result;
            }
            else
                throw new Exception("Cover Page Cache update API error: " + result.ErrorString);

            return freshFaxCoverPages;
        }

        private static List<Contact> WfContactApiGet()
        {
            List<Contact> freshContacts = null;
            ApiResult<List<Contact>> result = ContactInterface.GetAllContactList(apiUser,apiPassword);
            if (result.Success)
            {
                freshContacts = result.Result;
            }
            else
                throw new Exception("Contact Cache update API error: " + result.ErrorString);

            return freshContacts;
        }

        #endregion

        /// <summary>
        /// Only the first row of the type is read. Example: LastCompletedUtc 10:00 with freshAgeHrs
        /// 2 is fresh until just before 12:00 UTC. No row, or a row never completed, counts as
        /// stale. Errored runs also stamp LastCompletedUtc, so they count as fresh here.
        /// </summary>
        public static bool CacheIsFresh(ProcessType processType, int freshAgeHrs)
        {
            bool cacheIsFresh = false;
            List<CloudFaxToolkit.Common.DAL.Process> processes = DalController.ProcessGetByType(processType);
            if (processes.Count > 0)
            {
                if (processes[0].LastCompletedUtc != null)
                {
                    //Check if the cache's Last Completed date is within the fresh given age hours from now. 
                    if (processes[0].LastCompletedUtc.Value.AddHours(freshAgeHrs) > DateTime.UtcNow)
                        cacheIsFresh = true;
                }
            }
            return cacheIsFresh;
        }

        /// <summary>
        /// Fresh means the first row's last completion is at or after sinceUTC. A caller can note
        /// the time, trigger a rerun and then wait for a completion after it.
        /// </summary>
        public static bool CacheIsFresh(ProcessType processType, DateTime sinceUTC)
        {
            bool cacheIsFresh = false;
            List<CloudFaxToolkit.Common.DAL.Process> processes = DalController.ProcessGetByType(processType);
            if(processes.Count > 0)
            {
                if(processes[0].LastCompletedUtc != null)
                {
                    //Check if the cache's Last Completed date is at or after the given time. 
                    if (processes[0].LastCompletedUtc.Value >= sinceUTC)
                        cacheIsFresh = true;
                }
            }
            return cacheIsFresh;
        }

        /// <summary>
        /// Blocks the caller, polling every 10 seconds, until the fax line, cover page and login
        /// info rows have each completed at or after sinceUTC; the contact row is not waited on.
        /// There is no timeout, so it returns only after the refresh loop has stamped all three.
        /// </summary>
        public static void WaitUntilAllCacheIsUpdated(DateTime sinceUTC)
        {
            while (!CacheIsFresh(ProcessType.FaxLineCacheRefresh, sinceUTC))
                Thread.Sleep(10000);

            while (!CacheIsFresh(ProcessType.FaxCoverPageCacheRefresh, sinceUTC))
                Thread.Sleep(10000);

            while (!CacheIsFresh(ProcessType.LoginInfoCacheRefresh, sinceUTC))
                Thread.Sleep(10000);
        }

        //Our auto-setup info has changed...lets update the users necessary cache use based on the new setup.
        public static Config SetAppConfigCaching()
        {
            // The three flags are cleared first and rebuilt from scratch, so any cache that no
            // drop folder or sync module needs ends up disabled.
            Config config = DalController.ConfigGet();
            config.FaxCoverPageCacheEnabled = false;
            config.LoginInfoCacheEnabled = false;
            config.ProductCacheEnabled = false;

            List<DropFolderConfig> dropFolders = DalController.DropFolderConfigGetAll();
            foreach (DropFolderConfig dfc in dropFolders)
            {
                // A drop folder needs product data when its coversheet comes from the fax line
                // default or its product maps to a fax line. It needs login data when its user
                // maps to a login or its product comes from the login default.
                if(dfc.CoversheetSourceType == CoversheetConfigSource.FaxLineDefault || dfc.ProductSourceType == ProductConfigSource.MapToFaxLine)
                    config.ProductCacheEnabled = true;
                if(dfc.WfUserSourceType == LoginConfigSource.MapToLogin || dfc.ProductSourceType == ProductConfigSource.LoginDefault)
                    config.LoginInfoCacheEnabled = true;
            }

            // Either sync module turns on all three caches, regardless of the drop folders.
            if(config.AllowedSenderSyncModuleEnabled || config.UserSyncModuleEnabled)
            {
                config.ProductCacheEnabled = true;
                config.LoginInfoCacheEnabled = true;
                config.FaxCoverPageCacheEnabled = true;
            }

            DalController.ConfigUpdate(config);
            return config;
        }

        /// <summary>
        /// Makes the fax line, login info and cover page rows due now, creating any that are
        /// missing; the contact row is left alone.
        /// </summary>
        public static void SetAppConfigCacheToRunNow()
        {
            List<ProcessType> caches = new List<ProcessType>();
            caches.Add(ProcessType.FaxLineCacheRefresh);
            caches.Add(ProcessType.LoginInfoCacheRefresh);
            caches.Add(ProcessType.FaxCoverPageCacheRefresh);
            foreach (ProcessType pt in caches)
            {
                List<CloudFaxToolkit.Common.DAL.Process> processes = DalController.ProcessGetByType(pt);
                if (processes.Count == 0)
                {
                    CloudFaxToolkit.Common.DAL.Process processEntry = new CloudFaxToolkit.Common.DAL.Process
                    {
                        Id = Guid.NewGuid(),
                        ProcessType = pt,
                        Arguments = null,
                        IntervalSecs = 7200, //Two Hours
                        LastCompletedUtc = null,
                        NextStartUtc = DateTime.UtcNow,
                        NodeClaim = null,
                        Status = ProcessStatus.Incomplete,
                        StatusInfo = null
                    };
                    DalController.ProcessInsert(processEntry);
                }
                else
                {
                    // A row that is already Incomplete with NextStartUtc in the past is due and
                    // left untouched. Any other row (Complete, Error, or not yet due) is reset to
                    // Incomplete, unclaimed and due now. Only the first row of each type is
                    // considered.
                    if (processes[0].Status != ProcessStatus.Incomplete || !(processes[0].NextStartUtc < DateTime.UtcNow))
                    {
                        processes[0].NodeClaim = null;
                        processes[0].Status = ProcessStatus.Incomplete;
                        processes[0].NextStartUtc = DateTime.UtcNow;
                        DalController.ProcessUpdate(processes[0]);
                    }
                }
            }
        }

    }
}
