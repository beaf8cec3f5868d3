/*
 * Routes the program's data reads and writes through one IDal instance, plus a second IDal used
 * only for archiving. Init must run first to store the main DAL and the node name. InitArchiver
 * reads the archiver settings through the main DAL and builds the archive DAL, so it must come
 * after Init and before any archive or schema call. Most wrappers make one DAL call; on any
 * exception they block in WaitIfDalDown until the main DAL reports up, sleep 10 seconds and repeat
 * the call once, letting a second failure escape. Claim, insert and per-node calls add the stored
 * node name, and some configuration reads and writes pass a password field through the Jumble
 * extension.
 */
using System;
using System.Collections.Generic;

using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// All state lives in static fields shared by every caller in the process, with no locking.
    /// Whatever Init and InitArchiver last stored is what every later call on any thread uses.
    /// </summary>
    public static class DalController
    {
        /// <summary>
        /// Main DAL stored by Init. Every wrapper except the two archive schema calls goes through
        /// it, ArchiveOutbound and ArchiveInbound read and delete through it, and WaitIfDalDown
        /// polls it. It is null until Init runs.
        /// </summary>
        static IDal dal;
        /// <summary>
        /// Archive target built by InitArchiver. Only ArchiveOutbound, ArchiveInbound and the two
        /// CreateArchiveSchema methods use it, and only for archive inserts and schema creation.
        /// </summary>
        static IDal archiverDal;
        /// <summary>
        /// Node name stored by Init. Claim and insert wrappers write it onto the record before the
        /// DAL call, and the per-node queries pass it to the DAL as their filter argument.
        /// </summary>
        static string nodeName;
        /// <summary>
        /// Source name given to LogController.LogError for every message logged here.
        /// </summary>
        static string controllerName = nameof(DalController);

        /// <summary>
        /// Replaces both stored values; calling it again redirects all later calls to the new DAL
        /// and name. It neither tests the DAL nor touches archiverDal.
        /// </summary>
        public static void Init(IDal dal, string nodeName)
        {
            DalController.dal = dal;
            DalController.nodeName = nodeName;
        }

        /// <summary>
        /// Depends on Init: the archiver settings are read through the main DAL, using the same
        /// wait-and-retry as the other getters. Changes to ArchiverConfig reach archiverDal only
        /// when this runs again.
        /// </summary>
        public static void InitArchiver()
        {
            // If the DAL returns a null config, the next line throws a NullReferenceException and
            // archiverDal keeps whatever value it had before.
            ArchiverConfig archiverConfig = ArchiverConfigGet();
            // Only DalType.SQL selects the SQL DAL; any other value, an unexpected one included,
            // falls through to the file-based DAL. Both receive the same ConnectionString and the
            // flag true.
            if (archiverConfig.ArchiverDalType == DalType.SQL)
            {
                archiverDal = new DalSql(archiverConfig.ConnectionString, true);
            }
            else
            {
                archiverDal = new DalFileNew(archiverConfig.ConnectionString, true);
            }
        }

        /// <summary>
        /// Test if DAL is up.  If not, pause until it is.
        /// </summary>
        public static void WaitIfDalDown()
        {
            // The check comes before the sleep, so when the DAL is already up this returns at once
            // without logging. Each failed check logs one silent error and sleeps; there is no
            // attempt limit, so the calling thread stays here until IsUp returns true.
            while (!DalIsUp())
            {
                LogController.LogError(controllerName, "DAL may be down, waiting 60 seconds.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.Default);
                // 60000 ms is one minute. Example: an outage of 90 seconds gives failed checks at
                // 0 s and 60 s and a passing one at 120 s. The caller then waits about two minutes
                // before its own 10 second pause and retry.
                System.Threading.Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Test if DAL is available (for long running processes that should pause when database is down for less than 60 seconds).
        /// </summary>
        /// <returns>True if DAL is up.  False if down.</returns>
        public static bool DalIsUp()
        {
            // Has no wait and no retry of its own. If IsUp throws, the exception goes straight to
            // the caller, and inside a wrapper's catch block that means out of the wrapper.
            return dal.IsUp();
        }

        /// <summary>
        /// Test if DAL is available and get database name
        /// </summary>
        /// <returns>Database name</returns>
        public static string GetDbName()
        {
            // Unlike the other getters, this one never waits or retries. Any exception is
            // swallowed and null is returned, so a null result means either an error or a null
            // name from the DAL.
            string output = null;
            try
            {
                output = dal.GetDbName();
            }
            catch { }
            return output;
        }

        /// <summary>
        /// Creates the outbound archive schema on archiverDal, so InitArchiver must have run;
        /// before it, archiverDal is null.
        /// </summary>
        public static void CreateArchiveSchemaOutbound()
        {
            try
            {
                archiverDal.CreateArchiveSchemaOutbound();
            }
            catch
            {
                // The wait polls the main DAL through DalIsUp, not archiverDal. When the archive
                // store fails while the main DAL is up, the retry comes after the 10 second pause
                // alone.
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    // A failure on this second attempt escapes to the caller; there is no third
                    // try.
                    archiverDal.CreateArchiveSchemaOutbound();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Same pattern as CreateArchiveSchemaOutbound, for the inbound archive schema. The wait
        /// again polls the main DAL and the retry goes to archiverDal.
        /// </summary>
        public static void CreateArchiveSchemaInbound()
        {
            try
            {
                archiverDal.CreateArchiveSchemaInbound();
            }
            catch
            {
                // Reached on any exception from the first attempt, including a null archiverDal
                // when InitArchiver has not run.
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    archiverDal.CreateArchiveSchemaInbound();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Moves outbound data older than archiveEndDate out of the main DAL in two passes. The
        /// first pass handles drop files with their faxes and actions; the second handles the faxes
        /// returned by the synced query. With doArchive false, rows are deleted without being
        /// copied. hoursToRun holds UTC hours 0-23; with an empty list, or a call outside those
        /// hours, only the two initial queries run. DAL calls here go straight to dal and
        /// archiverDal, without the wait-and-retry used elsewhere, so an exception from the two
        /// batch queries reaches the caller.
        /// </summary>
        public static void ArchiveOutbound(DateTime archiveEndDate, bool doArchive, List<int> hoursToRun)
        {
            // First batch. The query is run again after each batch, so rows that failed stay in
            // the main DAL and can appear in the next batch.
            List<DropFileInfo> dropFileInfos = dal.DropFileInfoGetTopByNodeClaimUtc(archiveEndDate);

            // The hour is checked only before each batch, not per row. Example: with hoursToRun
            // {1, 2}, a batch started at 02:59 UTC runs to its end even past 03:00, and then the
            // check fails and the pass ends.
            while (dropFileInfos.Count > 0 && hoursToRun.Contains(DateTime.UtcNow.Hour))
            {
                // Set once any drop file in this batch is fully handled; the check after the
                // foreach uses it to stop when a whole batch failed.
                bool anyDropFileDone = false;

                foreach (DropFileInfo dropFileInfo in dropFileInfos)
                {
                    // Each drop file has its own try, so one failure is logged and the loop goes
                    // on with the next drop file in the batch.
                    try
                    {
                        // Faxes are looked up by the drop file's Id, used as their source id.
                        List<FaxInfoOutbound> faxInfoOutbounds = dal.FaxInfoOutboundGetBySourceId(dropFileInfo.Id);

                        foreach (FaxInfoOutbound faxInfoOutbound in faxInfoOutbounds)
                        {
                            // Actions are removed before their fax, and faxes before their drop
                            // file, so a row always leaves the main DAL after the rows that were
                            // looked up through it.
                            List<OutboundAction> outboundActions = dal.OutboundActionGetByFaxInfoOutboundId(faxInfoOutbound.FaxId);

                            foreach (OutboundAction outboundAction in outboundActions)
                            {
                                // The archive copy is inserted before the live row is deleted. If
                                // the insert throws, the delete is skipped and the row stays in
                                // the main DAL for a later batch.
                                if (doArchive)
                                {
                                    archiverDal.OutboundActionArchiveInsert(outboundAction);
                                }

                                // Runs whether or not doArchive is set; with doArchive false the
                                // method is a plain purge.
                                dal.OutboundActionDelete(outboundAction);
                            }

                            if (doArchive)
                            {
                                // Inserted only after all of this fax's actions were handled, so
                                // the fax is not copied when one of its actions failed.
                                archiverDal.FaxInfoOutboundArchiveInsert(faxInfoOutbound);
                            }

                            // Deleted by FaxId, the same key its actions were found by.
                            dal.FaxInfoOutboundDeleteByFaxId(faxInfoOutbound.FaxId);
                        }

                        if (doArchive)
                        {
                            archiverDal.DropFileInfoArchiveInsert(dropFileInfo);
                        }

                        // Reached only when every action and fax of this drop file went through.
                        // If an earlier step threw, rows already deleted stay deleted while this
                        // drop file row remains, so a later batch finds it again with its
                        // remaining children.
                        dal.DropFileInfoDeleteById(dropFileInfo.Id);
                        anyDropFileDone = true;
                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, at Error severity and Silent verbosity; the
                        // exception is not rethrown, and the batch continues.
                        LogController.LogError(controllerName, $"Archiver error for drop file id {dropFileInfo.Id}: {ex.Message}.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.Default);
                    }
                }

                // The loop stops when every row of a batch failed, when this query returns nothing
                // or when the UTC hour leaves hoursToRun. Rows that keep failing are returned again
                // on a later run.
                if (!anyDropFileDone)
                {
                    break;
                }

                // Re-queried with the same archiveEndDate; the cut-off does not move while the
                // method runs, however long the passes take.
                dropFileInfos = dal.DropFileInfoGetTopByNodeClaimUtc(archiveEndDate);
            }

            // Second pass, started after the first pass ends for any reason, the hour check
            // included. It applies its own hour check, so outside hoursToRun it queries once and
            // stops.
            List<FaxInfoOutbound> syncFaxInfoOutbounds = dal.FaxInfoOutboundGetTopSyncedByCreatedUtc(archiveEndDate);

            // Same rules as the first pass: stop on an empty batch, on a batch with no success, or
            // when the UTC hour leaves hoursToRun.
            while (syncFaxInfoOutbounds.Count > 0 && hoursToRun.Contains(DateTime.UtcNow.Hour))
            {
                bool anyFaxDone = false;

                foreach (FaxInfoOutbound faxInfoOutbound in syncFaxInfoOutbounds)
                {
                    try
                    {
                        // Same order as the first pass: each action is copied, then deleted,
                        // before the fax itself.
                        List<OutboundAction> outboundActions = dal.OutboundActionGetByFaxInfoOutboundId(faxInfoOutbound.FaxId);

                        foreach (OutboundAction outboundAction in outboundActions)
                        {
                            if (doArchive)
                            {
                                archiverDal.OutboundActionArchiveInsert(outboundAction);
                            }

                            dal.OutboundActionDelete(outboundAction);
                        }

                        if (doArchive)
                        {
                            // Reached only if every action of this fax went through; an exception
                            // above skips the fax copy and delete.
                            archiverDal.FaxInfoOutboundArchiveInsert(faxInfoOutbound);
                        }

                        dal.FaxInfoOutboundDeleteByFaxId(faxInfoOutbound.FaxId);
                        anyFaxDone = true;
                    }
                    catch (Exception ex)
                    {
                        // Logged per fax and skipped; the remaining faxes of the batch are still
                        // tried.
                        LogController.LogError(controllerName, $"Archiver error for outbound sync fax id {faxInfoOutbound.FaxId}: {ex.Message}.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.Default);
                    }
                }

                // Without this stop, a batch whose faxes all fail could be fetched again straight
                // away and retried for as long as the hour check passes.
                if (!anyFaxDone)
                {
                    break;
                }

                // Uses the same fixed archiveEndDate as the first query of this pass.
                syncFaxInfoOutbounds = dal.FaxInfoOutboundGetTopSyncedByCreatedUtc(archiveEndDate);
            }
        }

        /// <summary>
        /// Inbound counterpart of ArchiveOutbound, in one pass. Inbound faxes from the batch query
        /// are moved together with their actions, keyed by WfApiId, under the same doArchive and
        /// hoursToRun rules and without wait-and-retry.
        /// </summary>
        public static void ArchiveInbound(DateTime archiveEndDate, bool doArchive, List<int> hoursToRun)
        {
            // A batch chosen by the DAL against archiveEndDate. It is run again after each batch
            // with the same cut-off.
            List<FaxInfoInbound> faxInfoInbounds = dal.FaxInfoInboundGetTopByTxReceivedUtc(archiveEndDate);

            // The hour is tested before each batch only; a batch started inside an allowed hour
            // runs to its end.
            while (faxInfoInbounds.Count > 0 && hoursToRun.Contains(DateTime.UtcNow.Hour))
            {
                // Records whether any fax in this batch was fully moved; the check after the
                // foreach uses it.
                bool anyFaxDone = false;

                foreach (FaxInfoInbound faxInfoInbound in faxInfoInbounds)
                {
                    try
                    {
                        // Actions are found by the fax's WfApiId, which is also the key the fax
                        // row is deleted by below.
                        List<InboundAction> inboundActions = dal.InboundActionGetByFaxInfoInboundId(faxInfoInbound.WfApiId);

                        foreach (InboundAction inboundAction in inboundActions)
                        {
                            // The archive insert comes before each delete, so a failed insert
                            // leaves the action in the main DAL.
                            if (doArchive)
                            {
                                archiverDal.InboundActionArchiveInsert(inboundAction);
                            }

                            dal.InboundActionDelete(inboundAction);
                        }

                        if (doArchive)
                        {
                            // Copied only after all of its actions were handled.
                            archiverDal.FaxInfoInboundArchiveInsert(faxInfoInbound);
                        }

                        // Reached only after every action of this fax was handled. An exception in
                        // between leaves the fax row in place for a later batch, with any actions
                        // already deleted gone.
                        dal.FaxInfoInboundDeleteById(faxInfoInbound.WfApiId);
                        anyFaxDone = true;
                    }
                    catch (Exception ex)
                    {
                        // Logged and skipped; the batch goes on with the next fax.
                        LogController.LogError(controllerName, $"Archiver error for inbound fax id {faxInfoInbound.WfApiId}: {ex.Message}.", SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.Default);
                    }
                }

                // A batch in which every row failed ends the loop, as in ArchiveOutbound. Rows that
                // failed are returned again by this query on a later run.
                if (!anyFaxDone)
                {
                    break;
                }

                faxInfoInbounds = dal.FaxInfoInboundGetTopByTxReceivedUtc(archiveEndDate);
            }
        }

        /// <summary>
        /// Stamps the lease with the stored node name before the first attempt, so both attempts
        /// claim for the node set by Init, and returns the DAL's int result unchanged.
        /// </summary>
        public static int LeaseClaim(Lease lease)
        {
            // The 0 is always replaced by the DAL result or abandoned by a thrown exception; 0
            // comes back only if the DAL returns 0.
            int output = 0;
            // Overwrites any NodeClaim the caller set.
            lease.NodeClaim = DalController.nodeName;
            try
            {
                output = dal.LeaseClaim(lease);
            }
            catch
            {
                // Any exception leads here, not only a lost connection. The wait returns at once
                // when the DAL is up, so the shortest delay before the retry is the 10 second
                // sleep.
                WaitIfDalDown();
                try
                {
                    // 10000 ms is 10 seconds. It is applied after the DAL reports up and before
                    // the single retry, which reuses the same lease object and node name.
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LeaseClaim(lease);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Like LeaseClaim, overwrites NodeClaim with the stored node name before inserting, so a
        /// new lease is recorded with this node's name.
        /// </summary>
        public static void LeaseInsert(Lease lease)
        {
            lease.NodeClaim = DalController.nodeName;
            try
            {
                dal.LeaseInsert(lease);
            }
            catch
            {
                // Waits only while the main DAL reports down; after that comes one more insert
                // attempt with the same lease.
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.LeaseInsert(lease);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the lease as given. Unlike LeaseInsert and LeaseClaim, it does not set NodeClaim,
        /// so the caller's value is sent.
        /// </summary>
        public static void LeaseUpdate(Lease lease)
        {
            try
            {
                dal.LeaseUpdate(lease);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.LeaseUpdate(lease);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Deletes by id; one retry after the DAL is up, and a second failure propagates.
        /// </summary>
        public static void LeaseDelete(System.Guid id)
        {
            try
            {
                dal.LeaseDelete(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.LeaseDelete(id);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// expireUtc is nullable and passed through as is, null included; what null means is
        /// decided by the DAL.
        /// </summary>
        public static void LeaseDeleteAllExpired(DateTime? expireUtc)
        {
            try
            {
                dal.LeaseDeleteAllExpired(expireUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.LeaseDeleteAllExpired(expireUtc);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Queries with the node name stored by Init.
        /// </summary>
        public static List<Lease> LeaseGetByNode(string nodeName)
        {
            // Replaced by the DAL's list or abandoned by an exception, so a null list from the DAL
            // reaches the caller as null, not as the empty list.
            List<Lease> output = new List<Lease>();
            try
            {
                output = dal.LeaseGetByNode(DalController.nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LeaseGetByNode(DalController.nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looks up one lease by id.
        /// </summary>
        public static Lease LeaseGetById(System.Guid id)
        {
            // The empty Lease is never returned on its own: the caller gets whatever the DAL
            // returns, null included, or an exception.
            Lease output = new Lease();
            try
            {
                output = dal.LeaseGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LeaseGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Deletes one outbound fax config by id, with the usual single retry once the DAL is up.
        /// </summary>
        public static void FaxConfigOutboundDeleteById(Guid id)
        {
            try
            {
                dal.FaxConfigOutboundDeleteById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxConfigOutboundDeleteById(id);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Inserts the object unchanged; nothing here stamps a node name or alters fields.
        /// </summary>
        public static void FaxConfigOutboundInsert(FaxConfigOutbound faxConfigOutbound)
        {
            try
            {
                dal.FaxConfigOutboundInsert(faxConfigOutbound);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxConfigOutboundInsert(faxConfigOutbound);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the object as given, with the same wait and single retry.
        /// </summary>
        public static void FaxConfigOutboundUpdate(FaxConfigOutbound faxConfigOutbound)
        {
            try
            {
                dal.FaxConfigOutboundUpdate(faxConfigOutbound);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxConfigOutboundUpdate(faxConfigOutbound);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returns the DAL's object, which may be null when nothing matches; null is also the
        /// starting value.
        /// </summary>
        public static FaxConfigOutbound FaxConfigOutboundGetById(Guid id)
        {
            FaxConfigOutbound output = null;
            try
            {
                output = dal.FaxConfigOutboundGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxConfigOutboundGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// The empty list is replaced by the DAL's result, so null from the DAL comes through as
        /// null.
        /// </summary>
        public static List<FaxConfigOutbound> FaxConfigOutboundGetAll()
        {
            List<FaxConfigOutbound> output = new List<FaxConfigOutbound>();
            try
            {
                output = dal.FaxConfigOutboundGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxConfigOutboundGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// The new Alert is only a starting value; the DAL's result, null included, is what is
        /// returned.
        /// </summary>
        public static Alert AlertGet(Guid id)
        {
            Alert output = new Alert();
            try
            {
                output = dal.AlertGet(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.AlertGet(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the alert as given; a second failure after the wait propagates to the caller.
        /// </summary>
        public static void AlertInsert(Alert alert)
        {
            try
            {
                dal.AlertInsert(alert);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.AlertInsert(alert);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the alert as given, with the same wait and single retry.
        /// </summary>
        public static void AlertUpdate(Alert alert)
        {
            try
            {
                dal.AlertUpdate(alert);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.AlertUpdate(alert);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the whole alert object to the DAL's delete, not just an id.
        /// </summary>
        public static void AlertDelete(Alert alert)
        {
            try
            {
                dal.AlertDelete(alert);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.AlertDelete(alert);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// startUtc and endUtc are forwarded unchecked; a start after the end goes to the DAL as
        /// is.
        /// </summary>
        public static List<Alert> AlertGetByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Alert> output = null;
            try
            {
                output = dal.AlertGetByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.AlertGetByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looks up a login by id; the new CftLogin starting value is always replaced or abandoned.
        /// </summary>
        public static CftLogin CftLoginGetById(Guid id)
        {
            CftLogin output = new CftLogin();
            try
            {
                output = dal.CftLoginGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.CftLoginGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looks up by sid alone through dal.CftLoginGetBySid; no name is passed.
        /// </summary>
        public static CftLogin CftLoginGetByNameSid(string sid)
        {
            CftLogin output = new CftLogin();
            try
            {
                output = dal.CftLoginGetBySid(sid);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.CftLoginGetBySid(sid);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns the DAL's list as is; an exception on the second attempt propagates.
        /// </summary>
        public static List<CftLogin> CftLoginGetAll()
        {
            List<CftLogin> output = new List<CftLogin>();
            try
            {
                output = dal.CftLoginGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.CftLoginGetAll();
                }
                catch (Exception ex) { throw ex; }
            }

            return output;
        }

        /// <summary>
        /// The parameter shares its name with the type CftLogin; the object is passed on unchanged.
        /// </summary>
        public static void CftLoginInsert(CftLogin CftLogin)
        {
            try
            {
                dal.CftLoginInsert(CftLogin);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.CftLoginInsert(CftLogin);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the login as given, with one retry after the DAL reports up.
        /// </summary>
        public static void CftLoginUpdate(CftLogin CftLogin)
        {
            try
            {
                dal.CftLoginUpdate(CftLogin);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.CftLoginUpdate(CftLogin);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the whole login object to the DAL's delete.
        /// </summary>
        public static void CftLoginDelete(CftLogin CftLogin)
        {
            try
            {
                dal.CftLoginDelete(CftLogin);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.CftLoginDelete(CftLogin);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// NodeClaim is left as the caller set it, unlike DropFileInfoClaim and DropFileInfoInsert.
        /// </summary>
        public static void DropFileInfoUpdate(DropFileInfo dropFileInfo)
        {
            try
            {
                dal.DropFileInfoUpdate(dropFileInfo);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DropFileInfoUpdate(dropFileInfo);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Sets NodeClaim to the stored node name before the first attempt and returns the DAL's
        /// int unchanged; the starting 0 is always replaced or abandoned.
        /// </summary>
        public static int DropFileInfoClaim(DropFileInfo dropFileInfo)
        {
            int output = 0;
            dropFileInfo.NodeClaim = DalController.nodeName;
            try
            {
                output = dal.DropFileInfoClaim(dropFileInfo);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFileInfoClaim(dropFileInfo);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// New drop file records are stamped with the stored node name before insert, overwriting
        /// any value the caller set.
        /// </summary>
        public static void DropFileInfoInsert(DropFileInfo dropFileInfo)
        {
            dropFileInfo.NodeClaim = DalController.nodeName;
            try
            {
                dal.DropFileInfoInsert(dropFileInfo);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DropFileInfoInsert(dropFileInfo);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// fileName goes to the DAL as is. The empty DropFileInfo starting value never reaches the
        /// caller; the DAL's result, possibly null, does.
        /// </summary>
        public static DropFileInfo DropFileInfoGetIncompleteByOrigFileName(string fileName)
        {
            DropFileInfo output = new DropFileInfo();
            try
            {
                output = dal.DropFileInfoGetIncompleteByOrigFileName(fileName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFileInfoGetIncompleteByOrigFileName(fileName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Filtered by the stored node name and takes no argument, so the node cannot be chosen per
        /// call.
        /// </summary>
        public static List<DropFileInfo> DropFileInfoGetFilesToParse()
        {
            List<DropFileInfo> output = new List<DropFileInfo>();
            try
            {
                output = dal.DropFileInfoGetFilesToParse(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFileInfoGetFilesToParse(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Passes both the stored node name and sourceId to the DAL.
        /// </summary>
        public static List<DropFileInfo> DropFileInfoGetFilesToParseBySource(Guid sourceId)
        {
            List<DropFileInfo> output = new List<DropFileInfo>();
            try
            {
                output = dal.DropFileInfoGetFilesToParseBySource(nodeName, sourceId);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFileInfoGetFilesToParseBySource(nodeName, sourceId);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looks up one drop file by id; the result may be null.
        /// </summary>
        public static DropFileInfo DropFileInfoGetById(Guid id)
        {
            DropFileInfo output = new DropFileInfo();
            try
            {
                output = dal.DropFileInfoGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFileInfoGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// status defaults to null and is passed through; what a null status selects is decided by
        /// the DAL.
        /// </summary>
        public static List<DropFileInfo> DropFileInfoGetByFilter(DateTime startUtc, DateTime endUtc, int? status = null)
        {
            List<DropFileInfo> output = null;
            try
            {
                output = dal.DropFileInfoGetByFilter(startUtc, endUtc, status);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFileInfoGetByFilter(startUtc, endUtc, status);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// No node name is set here; compare FaxInfoOutboundClaim, which sets CreationNode.
        /// </summary>
        public static void FaxInfoOutboundInsert(FaxInfoOutbound faxInfoOutbound)
        {
            try
            {
                dal.FaxInfoOutboundInsert(faxInfoOutbound);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxInfoOutboundInsert(faxInfoOutbound);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the fax record as given, with the same wait and single retry.
        /// </summary>
        public static void FaxInfoOutboundUpdate(FaxInfoOutbound faxInfoOutbound)
        {
            try
            {
                dal.FaxInfoOutboundUpdate(faxInfoOutbound);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxInfoOutboundUpdate(faxInfoOutbound);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// All six arguments are forwarded unchanged, including the null defaults of faxNumber and
        /// apiSubmitStatus.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetByFilter(DateTime startUtc, DateTime endUtc, bool hideSynced, bool showFailed, string faxNumber = null, int? apiSubmitStatus = null)
        {
            List<FaxInfoOutbound> output = null;
            try
            {
                output = dal.FaxInfoOutboundGetByFilter(startUtc, endUtc, hideSynced, showFailed, faxNumber, apiSubmitStatus);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetByFilter(startUtc, endUtc, hideSynced, showFailed, faxNumber, apiSubmitStatus);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Writes the stored node name to CreationNode, not to NodeClaim as the inbound and drop
        /// file claims do, then returns the DAL's int.
        /// </summary>
        public static int FaxInfoOutboundClaim(FaxInfoOutbound faxInfo)
        {
            faxInfo.CreationNode = nodeName;
            int output = 0;
            try
            {
                output = dal.FaxInfoOutboundClaim(faxInfo);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundClaim(faxInfo);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns the DAL's record for the id, which may be null.
        /// </summary>
        public static FaxInfoOutbound FaxInfoOutboundGetById(Guid id)
        {
            FaxInfoOutbound output = null;
            try
            {
                output = dal.FaxInfoOutboundGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns a list, not a single record, for the given API id.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetByApiId(Guid id)
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetByApiId(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetByApiId(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Passes the stored node name, so the DAL receives the same node filter on both attempts.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetUnsentFaxes()
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetUnsentFaxes(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetUnsentFaxes(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Node-filtered query using the name from Init; takes no arguments of its own.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetUndownloadedByNode()
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetUndownloadedByNode(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetUndownloadedByNode(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Node-filtered query using the name from Init; the list the DAL returns is passed back
        /// unchanged.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetFaxesToRetrieveResult()
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetFaxesToRetrieveResult(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetFaxesToRetrieveResult(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Node-filtered query, with the same wait and single retry as the other getters.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForResultPrint()
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetFaxesForResultPrint(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetFaxesForResultPrint(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Node-filtered query; a second failure after the wait propagates.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForNotification()
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetFaxesForNotification(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetFaxesForNotification(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Node-filtered query using the stored name; returns the DAL's list, which may be null.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForActionCreation()
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutboundGetFaxesForActionCreation(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutboundGetFaxesForActionCreation(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the action as given; nothing here sets a node name on it.
        /// </summary>
        public static void OutboundActionInsert(OutboundAction outboundAction)
        {
            try
            {
                dal.OutboundActionInsert(outboundAction);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundActionInsert(outboundAction);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returns incomplete outbound actions for the node name stored by Init.
        /// </summary>
        public static List<OutboundAction> OutboundActionGetIncomplete()
        {
            List<OutboundAction> output = new List<OutboundAction>();
            try
            {
                output = dal.OutboundActionGetIncomplete(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundActionGetIncomplete(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looked up by the pair of outbound fax id and action config id; the result may be null.
        /// </summary>
        public static OutboundAction OutboundActionGet(Guid faxInfoOutboundId, Guid outboundActionConfigId)
        {
            OutboundAction output = null;
            try
            {
                output = dal.OutboundActionGet(faxInfoOutboundId, outboundActionConfigId);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundActionGet(faxInfoOutboundId, outboundActionConfigId);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Updates the action as given, with one retry once the DAL reports up.
        /// </summary>
        public static void OutboundActionUpdate(OutboundAction outboundAction)
        {
            try
            {
                dal.OutboundActionUpdate(outboundAction);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundActionUpdate(outboundAction);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// sourceId defaults to Guid.Empty through default(Guid) and is forwarded like the nullable
        /// filters; what Guid.Empty and null select is decided by the DAL.
        /// </summary>
        public static List<OutboundAction> OutboundActionGetByFilter(DateTime startUtc, DateTime endUtc, int? sourceType = null, Guid sourceId = default(Guid), int? actionStatus = null)
        {
            List<OutboundAction> output = null;
            try
            {
                output = dal.OutboundActionGetByFilter(startUtc, endUtc, sourceType, sourceId, actionStatus);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundActionGetByFilter(startUtc, endUtc, sourceType, sourceId, actionStatus);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns all outbound action configs; no node filter is applied.
        /// </summary>
        public static List<OutboundActionConfig> OutboundActionConfigGetAll()
        {
            List<OutboundActionConfig> output = new List<OutboundActionConfig>();
            try
            {
                output = dal.OutboundActionConfigGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundActionConfigGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Forwards both sourceId and the OutboundActionSourceType unchanged.
        /// </summary>
        public static List<OutboundActionConfig> OutboundActionConfigGetBySource(Guid sourceId, OutboundActionSourceType sourceType)
        {
            List<OutboundActionConfig> output = new List<OutboundActionConfig>();
            try
            {
                output = dal.OutboundActionConfigGetBySource(sourceId, sourceType);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundActionConfigGetBySource(sourceId, sourceType);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns one config by id, or whatever the DAL yields for a missing id.
        /// </summary>
        public static OutboundActionConfig OutboundActionConfigGetById(Guid id)
        {
            OutboundActionConfig output = null;
            try
            {
                output = dal.OutboundActionConfigGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundActionConfigGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the config as given.
        /// </summary>
        public static void OutboundActionConfigInsert(OutboundActionConfig outboundActionConfig)
        {
            try
            {
                dal.OutboundActionConfigInsert(outboundActionConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundActionConfigInsert(outboundActionConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the config as given, with the same wait and single retry.
        /// </summary>
        public static void OutboundActionConfigUpdate(OutboundActionConfig outboundActionConfig)
        {
            try
            {
                dal.OutboundActionConfigUpdate(outboundActionConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundActionConfigUpdate(outboundActionConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the whole config object to the DAL's delete.
        /// </summary>
        public static void OutboundActionConfigDelete(OutboundActionConfig outboundActionConfig)
        {
            try
            {
                dal.OutboundActionConfigDelete(outboundActionConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundActionConfigDelete(outboundActionConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Node-filtered query using the name from Init.
        /// </summary>
        public static List<FaxInfoInbound> FaxInfoInboundGetUncreatedActionsByNode()
        {
            List<FaxInfoInbound> output = new List<FaxInfoInbound>();
            try
            {
                output = dal.FaxInfoInboundGetUncreatedActionsByNode(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInboundGetUncreatedActionsByNode(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// faxNumber and imageDownloadStatus default to null and are forwarded unchanged.
        /// </summary>
        public static List<FaxInfoInbound> FaxInfoInboundGetByFilter(DateTime startUtc, DateTime endUtc, string faxNumber = null, int? imageDownloadStatus = null)
        {
            List<FaxInfoInbound> output = null;
            try
            {
                output = dal.FaxInfoInboundGetByFilter(startUtc, endUtc, faxNumber, imageDownloadStatus);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInboundGetByFilter(startUtc, endUtc, faxNumber, imageDownloadStatus);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Sets NodeClaim to the stored node name before the first attempt and returns the DAL's
        /// int unchanged.
        /// </summary>
        public static int FaxInfoInboundClaim(FaxInfoInbound faxInfo)
        {
            faxInfo.NodeClaim = nodeName;
            int output = 0;
            try
            {
                output = dal.FaxInfoInboundClaim(faxInfo);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInboundClaim(faxInfo);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Node-filtered query using the name from Init.
        /// </summary>
        public static List<FaxInfoInbound> FaxInfoInboundGetUndownloadedByNode()
        {
            List<FaxInfoInbound> output = new List<FaxInfoInbound>();
            try
            {
                output = dal.FaxInfoInboundGetUndownloadedByNode(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInboundGetUndownloadedByNode(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns one inbound fax by id; null is both the starting value and a possible DAL
        /// result.
        /// </summary>
        public static FaxInfoInbound FaxInfoInboundGetById(Guid id)
        {
            FaxInfoInbound output = null;
            try
            {
                output = dal.FaxInfoInboundGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInboundGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Updates the record as given; NodeClaim is not touched here, unlike in
        /// FaxInfoInboundClaim.
        /// </summary>
        public static void FaxInfoInboundUpdate(FaxInfoInbound faxInfo)
        {
            try
            {
                dal.FaxInfoInboundUpdate(faxInfo);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxInfoInboundUpdate(faxInfo);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Inserts the inbound action as given.
        /// </summary>
        public static void InboundActionInsert(InboundAction inboundAction)
        {
            try
            {
                dal.InboundActionInsert(inboundAction);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundActionInsert(inboundAction);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returns incomplete inbound actions for the node name stored by Init.
        /// </summary>
        public static List<InboundAction> InboundActionGetIncomplete()
        {
            List<InboundAction> output = new List<InboundAction>();
            try
            {
                output = dal.InboundActionGetIncomplete(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundActionGetIncomplete(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looked up by the pair of inbound fax id and action config id; the result may be null.
        /// </summary>
        public static InboundAction InboundActionGet(Guid faxInfoInboundId, Guid inboundActionConfigId)
        {
            InboundAction output = null;
            try
            {
                output = dal.InboundActionGet(faxInfoInboundId, inboundActionConfigId);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundActionGet(faxInfoInboundId, inboundActionConfigId);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Updates the action as given, with one retry after the DAL reports up.
        /// </summary>
        public static void InboundActionUpdate(InboundAction inboundAction)
        {
            try
            {
                dal.InboundActionUpdate(inboundAction);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundActionUpdate(inboundAction);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// faxNumber and actionStatus default to null and are forwarded unchanged with the date
        /// range.
        /// </summary>
        public static List<InboundAction> InboundActionGetByFilter(DateTime startUtc, DateTime endUtc, string faxNumber = null, int? actionStatus = null)
        {
            List<InboundAction> output = null;
            try
            {
                output = dal.InboundActionGetByFilter(startUtc, endUtc, faxNumber, actionStatus);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundActionGetByFilter(startUtc, endUtc, faxNumber, actionStatus);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns all inbound action configs, with no node filter.
        /// </summary>
        public static List<InboundActionConfig> InboundActionConfigGetAll()
        {
            List<InboundActionConfig> output = new List<InboundActionConfig>();
            try
            {
                output = dal.InboundActionConfigGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundActionConfigGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// termNumber is forwarded as is; any matching or normalising is left to the DAL.
        /// </summary>
        public static List<InboundActionConfig> InboundActionConfigGetByTermFaxNumber(string termNumber)
        {
            List<InboundActionConfig> output = new List<InboundActionConfig>();
            try
            {
                output = dal.InboundActionConfigGetByTermFaxNumber(termNumber);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundActionConfigGetByTermFaxNumber(termNumber);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns one config by id, which may be null.
        /// </summary>
        public static InboundActionConfig InboundActionConfigGetById(Guid id)
        {
            InboundActionConfig output = null;
            try
            {
                output = dal.InboundActionConfigGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundActionConfigGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the config as given.
        /// </summary>
        public static void InboundActionConfigInsert(InboundActionConfig inboundActionConfig)
        {
            try
            {
                dal.InboundActionConfigInsert(inboundActionConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundActionConfigInsert(inboundActionConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the config as given.
        /// </summary>
        public static void InboundActionConfigUpdate(InboundActionConfig inboundActionConfig)
        {
            try
            {
                dal.InboundActionConfigUpdate(inboundActionConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundActionConfigUpdate(inboundActionConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the whole config object to the DAL's delete.
        /// </summary>
        public static void InboundActionConfigDelete(InboundActionConfig inboundActionConfig)
        {
            try
            {
                dal.InboundActionConfigDelete(inboundActionConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundActionConfigDelete(inboundActionConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Inserts the monitoring result as given, with the usual wait and single retry.
        /// </summary>
        public static void MonitoringResultInsert(MonitoringResult monitoringResult)
        {
            try
            {
                dal.MonitoringResultInsert(monitoringResult);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.MonitoringResultInsert(monitoringResult);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the monitoring result as given.
        /// </summary>
        public static void MonitoringResultUpdate(MonitoringResult monitoringResult)
        {
            try
            {
                dal.MonitoringResultUpdate(monitoringResult);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.MonitoringResultUpdate(monitoringResult);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the whole result object to the DAL's delete.
        /// </summary>
        public static void MonitoringResultDelete(MonitoringResult monitoringResult)
        {
            try
            {
                dal.MonitoringResultDelete(monitoringResult);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.MonitoringResultDelete(monitoringResult);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Filters by MonitoringType; the DAL's list is returned unchanged.
        /// </summary>
        public static List<MonitoringResult> MonitoringResultGetByType(MonitoringType monitoringType)
        {
            List<MonitoringResult> output = new List<MonitoringResult>();
            try
            {
                output = dal.MonitoringResultGetByType(monitoringType);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MonitoringResultGetByType(monitoringType);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every monitoring result, with no type or node filter.
        /// </summary>
        public static List<MonitoringResult> MonitoringResultGetAll()
        {
            List<MonitoringResult> output = new List<MonitoringResult>();
            try
            {
                output = dal.MonitoringResultGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MonitoringResultGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// The new MonitoringResult is only a starting value; the DAL's result, null included, is
        /// returned.
        /// </summary>
        public static MonitoringResult MonitoringResultGet(Guid id)
        {
            MonitoringResult output = new MonitoringResult();
            try
            {
                output = dal.MonitoringResultGet(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MonitoringResultGet(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns the mappings for one drop folder config id.
        /// </summary>
        public static List<ParseParameterMapping> ParseParameterMappingGetByDropFolderConfigId(Guid id)
        {
            List<ParseParameterMapping> output = new List<ParseParameterMapping>();
            try
            {
                output = dal.ParseParameterMappingGetByDropFolderConfigId(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ParseParameterMappingGetByDropFolderConfigId(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// The second key is passed as prireniaParameter, a string, together with the drop folder
        /// config id.
        /// </summary>
        public static ParseParameterMapping ParseParameterMappingGet(Guid dropFolderConfigId, string prireniaParameter)
        {
            // Starts as null and holds the DAL's result, which may stay null when no mapping
            // matches.
            ParseParameterMapping output = null;
            try
            {
                output = dal.ParseParameterMappingGet(dropFolderConfigId, prireniaParameter);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ParseParameterMappingGet(dropFolderConfigId, prireniaParameter);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the mapping as given.
        /// </summary>
        public static void ParseParameterMappingInsert(ParseParameterMapping parseParameterMapping)
        {
            try
            {
                dal.ParseParameterMappingInsert(parseParameterMapping);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ParseParameterMappingInsert(parseParameterMapping);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the mapping as given.
        /// </summary>
        public static void ParseParameterMappingUpdate(ParseParameterMapping parseParameterMapping)
        {
            try
            {
                dal.ParseParameterMappingUpdate(parseParameterMapping);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ParseParameterMappingUpdate(parseParameterMapping);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes the whole mapping object to the DAL's delete.
        /// </summary>
        public static void ParseParameterMappingDelete(ParseParameterMapping parseParameterMapping)
        {
            try
            {
                dal.ParseParameterMappingDelete(parseParameterMapping);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ParseParameterMappingDelete(parseParameterMapping);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Inserts the device as given.
        /// </summary>
        public static void DeviceInsert(Device device)
        {
            try
            {
                dal.DeviceInsert(device);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DeviceInsert(device);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the device as given, with the usual wait and single retry.
        /// </summary>
        public static void DeviceUpdate(Device device)
        {
            try
            {
                dal.DeviceUpdate(device);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DeviceUpdate(device);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Deletes a device by id.
        /// </summary>
        public static void DeviceDelete(Guid id)
        {
            try
            {
                dal.DeviceDelete(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DeviceDelete(id);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Forwards both name and ip unchanged and returns a list, not a single device.
        /// </summary>
        public static List<Device> DeviceGet(string name, string ip)
        {
            List<Device> output = new List<Device>();
            try
            {
                output = dal.DeviceGet(name, ip);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DeviceGet(name, ip);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every device; no filter is applied.
        /// </summary>
        public static List<Device> DeviceGetAll()
        {
            List<Device> output = new List<Device>();
            try
            {
                output = dal.DeviceGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DeviceGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns one device by id, which may be null.
        /// </summary>
        public static Device DeviceGetById(Guid id)
        {
            Device output = null;
            try
            {
                output = dal.DeviceGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DeviceGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Passes the stored node name as a separate argument instead of setting it on an object.
        /// The method returns nothing, so no claim result reaches the caller.
        /// </summary>
        public static void ProcessClaim(ProcessType processorType)
        {
            try
            {
                dal.ProcessClaim(processorType, nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ProcessClaim(processorType, nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Passes both the process type and the stored node name; the result may be null.
        /// </summary>
        public static Process ProcessGetTopFolder(ProcessType processType)
        {
            Process output = null;
            try
            {
                output = dal.ProcessGetTopFolder(processType, nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProcessGetTopFolder(processType, nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looks up one process by id; no node filter.
        /// </summary>
        public static Process ProcessGetById(Guid id)
        {
            Process output = null;
            try
            {
                output = dal.ProcessGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProcessGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Filters by process type only, not by node.
        /// </summary>
        public static List<Process> ProcessGetByType(ProcessType processType)
        {
            List<Process> output = new List<Process>();
            try
            {
                output = dal.ProcessGetByType(processType);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProcessGetByType(processType);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every process record.
        /// </summary>
        public static List<Process> ProcessGetAll()
        {
            List<Process> output = new List<Process>();
            try
            {
                output = dal.ProcessGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProcessGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Updates the process as given.
        /// </summary>
        public static void ProcessUpdate(Process process)
        {
            try
            {
                dal.ProcessUpdate(process);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ProcessUpdate(process);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Inserts the process as given; no node name is set here, unlike ProcessClaim.
        /// </summary>
        public static void ProcessInsert(Process process)
        {
            try
            {
                dal.ProcessInsert(process);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ProcessInsert(process);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Deletes a process by id.
        /// </summary>
        public static void ProcessDelete(Guid id)
        {
            try
            {
                dal.ProcessDelete(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ProcessDelete(id);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Reads the single Config record and passes its WfApiPassword through Jumble before
        /// returning it; ConfigInsert and ConfigUpdate apply Jumble on the way in.
        /// </summary>
        public static Config ConfigGet()
        {
            Config output = null;
            try
            {
                output = dal.ConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }

            // Runs after the read and outside the retry, so Jumble is applied once to the returned
            // object. It is skipped for a null config or a null password, and any exception from
            // Jumble is swallowed, leaving the password as read.
            try
            {
                if (output != null)
                {
                    if (output.WfApiPassword != null)
                        output.WfApiPassword = output.WfApiPassword.Jumble();
                }
            }
            catch { }
            return output;
        }

        /// <summary>
        /// Assigns Jumble's result to WfApiPassword of the object passed in before storing, so that
        /// object, with the changed field, is what the DAL receives.
        /// </summary>
        public static void ConfigInsert(Config config)
        {
            try
            {
                if (config.WfApiPassword != null)
                    config.WfApiPassword = config.WfApiPassword.Jumble();
            }
            catch { }
            // Jumble ran once above, outside the retry, so a retried insert sends the same value
            // rather than applying Jumble twice.
            try
            {
                dal.ConfigInsert(config);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ConfigInsert(config);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Any exception from Jumble, whatever the password value, is swallowed, and the update
        /// then goes ahead with the field as it stood.
        /// </summary>
        public static void ConfigUpdate(Config config)
        {
            try
            {
                config.WfApiPassword = config.WfApiPassword.Jumble();
            }
            catch { }
            // The retry reuses the object already changed above, so Jumble is not applied a second
            // time.
            try
            {
                dal.ConfigUpdate(config);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ConfigUpdate(config);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.ConfigDelete with the usual single retry.
        /// </summary>
        public static void ConfigDelete()
        {
            try
            {
                dal.ConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Reads the version record and rewrites its DbVersion into a short form.
        /// </summary>
        public static CftVersion CftVersionGet()
        {
            CftVersion output = null;
            try
            {
                output = dal.CftVersionGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.CftVersionGet();
                }
                catch (Exception ex) { throw ex; }
            }
            // Keeps the first two dot-separated parts of DbVersion, each stripped of leading
            // zeros. Example: "03.12.0007" gives "3.12". A part made only of zeros becomes empty,
            // so "00.05" gives ".5". With a null result, a null DbVersion or no dot, the exception
            // is swallowed and the object is returned as read.
            try
            {
                string[] parts = output.DbVersion.Split('.');
                output.DbVersion = parts[0].TrimStart('0') + "." + parts[1].TrimStart('0');
            }
            catch { }
            return output;
        }

        /// <summary>
        /// The first exception is kept as ex. If the retry also fails, that first exception is
        /// rethrown and the retry's own exception is discarded.
        /// </summary>
        public static FaxConfigOutboundMapping FaxConfigOutboundMappingGetByMappingValue(string mappingValue)
        {
            FaxConfigOutboundMapping output = null;
            try
            {
                output = dal.FaxConfigOutboundMappingGetByMappingValue(mappingValue);
            }
            catch (Exception ex)
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxConfigOutboundMappingGetByMappingValue(mappingValue);
                }
                catch { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Same as the method above: a failed retry rethrows the exception from the first attempt.
        /// </summary>
        public static List<FaxConfigOutboundMapping> FaxConfigOutboundMappingGetAll()
        {
            List<FaxConfigOutboundMapping> output = new List<FaxConfigOutboundMapping>();
            try
            {
                output = dal.FaxConfigOutboundMappingGetAll();
            }
            catch (Exception ex)
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxConfigOutboundMappingGetAll();
                }
                catch { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the mapping as given; a second failure propagates with the retry's exception.
        /// </summary>
        public static void FaxConfigOutboundMappingInsert(FaxConfigOutboundMapping faxConfigOutboundMapping)
        {
            try
            {
                dal.FaxConfigOutboundMappingInsert(faxConfigOutboundMapping);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxConfigOutboundMappingInsert(faxConfigOutboundMapping);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Deletes by mapping value, a string forwarded unchanged.
        /// </summary>
        public static void FaxConfigOutboundMappingDeleteByMappingValue(string mappingValue)
        {
            try
            {
                dal.FaxConfigOutboundMappingDeleteByMappingValue(mappingValue);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxConfigOutboundMappingDeleteByMappingValue(mappingValue);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the mapping as given.
        /// </summary>
        public static void FaxConfigOutboundMappingUpdate(FaxConfigOutboundMapping faxConfigOutboundMapping)
        {
            try
            {
                dal.FaxConfigOutboundMappingUpdate(faxConfigOutboundMapping);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxConfigOutboundMappingUpdate(faxConfigOutboundMapping);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returns one drop folder config by id, which may be null.
        /// </summary>
        public static DropFolderConfig DropFolderConfigGetById(System.Guid id)
        {
            DropFolderConfig output = null;
            try
            {
                output = dal.DropFolderConfigGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFolderConfigGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every drop folder config.
        /// </summary>
        public static List<DropFolderConfig> DropFolderConfigGetAll()
        {
            List<DropFolderConfig> output = new List<DropFolderConfig>();
            try
            {
                output = dal.DropFolderConfigGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DropFolderConfigGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inserts the config as given.
        /// </summary>
        public static void DropFolderConfigInsert(DropFolderConfig dropFolderConfig)
        {
            try
            {
                dal.DropFolderConfigInsert(dropFolderConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DropFolderConfigInsert(dropFolderConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updates the config as given.
        /// </summary>
        public static void DropFolderConfigUpdate(DropFolderConfig dropFolderConfig)
        {
            try
            {
                dal.DropFolderConfigUpdate(dropFolderConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DropFolderConfigUpdate(dropFolderConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes the whole object but deletes by its Id only. A null argument throws before the DAL
        /// is reached, yet still goes through the wait and the 10 second sleep before the second
        /// NullReferenceException escapes.
        /// </summary>
        public static void DropFolderConfigDelete(DropFolderConfig dropFolderConfig)
        {
            try
            {
                dal.DropFolderConfigDeleteById(dropFolderConfig.Id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DropFolderConfigDeleteById(dropFolderConfig.Id);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Reads the sync config and passes WfPassword through Jumble, mirroring the Insert and
        /// Update below.
        /// </summary>
        public static OutboundSyncConfig OutboundSyncConfigGet()
        {
            OutboundSyncConfig output = new OutboundSyncConfig();
            try
            {
                output = dal.OutboundSyncConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundSyncConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }

            // Applied once, after the read. A null config skips it, and any exception from Jumble
            // is swallowed, leaving WfPassword as read.
            try
            {
                if (output != null)
                    output.WfPassword = output.WfPassword.Jumble();
            }
            catch { }
            return output;
        }

        /// <summary>
        /// Jumbles WfPassword on the passed object before storing; failures of that step are
        /// swallowed and the insert still runs.
        /// </summary>
        public static void OutboundSyncConfigInsert(OutboundSyncConfig outboundSyncConfig)
        {
            try
            {
                outboundSyncConfig.WfPassword = outboundSyncConfig.WfPassword.Jumble();
            }
            catch { }
            // Jumble is outside the retry, so a retried insert sends the same value.
            try
            {
                dal.OutboundSyncConfigInsert(outboundSyncConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundSyncConfigInsert(outboundSyncConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Same Jumble step as the insert, applied once before the update and its retry.
        /// </summary>
        public static void OutboundSyncConfigUpdate(OutboundSyncConfig outboundSyncConfig)
        {
            try
            {
                outboundSyncConfig.WfPassword = outboundSyncConfig.WfPassword.Jumble();
            }
            catch { }
            try
            {
                dal.OutboundSyncConfigUpdate(outboundSyncConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundSyncConfigUpdate(outboundSyncConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.OutboundSyncConfigDelete.
        /// </summary>
        public static void OutboundSyncConfigDelete()
        {
            try
            {
                dal.OutboundSyncConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundSyncConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// No field passes through Jumble here, unlike ConfigGet and OutboundSyncConfigGet; the
        /// DAL's object is returned as read.
        /// </summary>
        public static RfConnectConfig RfConnectConfigGet()
        {
            RfConnectConfig output = new RfConnectConfig();
            try
            {
                output = dal.RfConnectConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.RfConnectConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored as given, with no password handling.
        /// </summary>
        public static void RfConnectConfigInsert(RfConnectConfig rfConnectConfig)
        {
            try
            {
                dal.RfConnectConfigInsert(rfConnectConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.RfConnectConfigInsert(rfConnectConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given, with the usual wait and single retry.
        /// </summary>
        public static void RfConnectConfigUpdate(RfConnectConfig rfConnectConfig)
        {
            try
            {
                dal.RfConnectConfigUpdate(rfConnectConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.RfConnectConfigUpdate(rfConnectConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.RfConnectConfigDelete.
        /// </summary>
        public static void RfConnectConfigDelete()
        {
            try
            {
                dal.RfConnectConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.RfConnectConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returned as read from the DAL; the new PrintDriverConfig starting value never reaches
        /// the caller.
        /// </summary>
        public static PrintDriverConfig PrintDriverConfigGet()
        {
            PrintDriverConfig output = new PrintDriverConfig();
            try
            {
                output = dal.PrintDriverConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.PrintDriverConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// The parameter shares its name with the type; the object is passed on unchanged.
        /// </summary>
        public static void PrintDriverConfigInsert(PrintDriverConfig PrintDriverConfig)
        {
            try
            {
                dal.PrintDriverConfigInsert(PrintDriverConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.PrintDriverConfigInsert(PrintDriverConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given, with one retry after the DAL reports up.
        /// </summary>
        public static void PrintDriverConfigUpdate(PrintDriverConfig PrintDriverConfig)
        {
            try
            {
                dal.PrintDriverConfigUpdate(PrintDriverConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.PrintDriverConfigUpdate(PrintDriverConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.PrintDriverConfigDelete.
        /// </summary>
        public static void PrintDriverConfigDelete()
        {
            try
            {
                dal.PrintDriverConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.PrintDriverConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Reads the SMTP settings and passes Password through Jumble, matching the Insert and
        /// Update below.
        /// </summary>
        public static SmtpClientConfig SmtpClientConfigGet()
        {
            SmtpClientConfig output = new SmtpClientConfig();
            try
            {
                output = dal.SmtpClientConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.SmtpClientConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }

            // Runs once, after the read. It is skipped for a null config, and any exception from
            // Jumble is swallowed.
            try
            {
                if (output != null)
                    output.Password = output.Password.Jumble();
            }
            catch { }
            return output;
        }

        /// <summary>
        /// Jumbles Password on the passed object before storing; the insert runs even if that step
        /// throws.
        /// </summary>
        public static void SmtpClientConfigInsert(SmtpClientConfig smtpClientConfig)
        {
            try
            {
                smtpClientConfig.Password = smtpClientConfig.Password.Jumble();
            }
            catch { }
            try
            {
                dal.SmtpClientConfigInsert(smtpClientConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.SmtpClientConfigInsert(smtpClientConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Same Jumble step as the insert, applied once before the update and its retry.
        /// </summary>
        public static void SmtpClientConfigUpdate(SmtpClientConfig smtpClientConfig)
        {
            try
            {
                smtpClientConfig.Password = smtpClientConfig.Password.Jumble();
            }
            catch { }
            try
            {
                dal.SmtpClientConfigUpdate(smtpClientConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.SmtpClientConfigUpdate(smtpClientConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.SmtpClientConfigDelete.
        /// </summary>
        public static void SmtpClientConfigDelete()
        {
            try
            {
                dal.SmtpClientConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.SmtpClientConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returned as read; no field passes through Jumble.
        /// </summary>
        public static InboundEmailMessageConfig InboundEmailMessageConfigGet()
        {
            InboundEmailMessageConfig output = new InboundEmailMessageConfig();
            try
            {
                output = dal.InboundEmailMessageConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundEmailMessageConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public static void InboundEmailMessageConfigInsert(InboundEmailMessageConfig inboundEmailMessageConfig)
        {
            try
            {
                dal.InboundEmailMessageConfigInsert(inboundEmailMessageConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundEmailMessageConfigInsert(inboundEmailMessageConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given, with the usual wait and single retry.
        /// </summary>
        public static void InboundEmailMessageConfigUpdate(InboundEmailMessageConfig inboundEmailMessageConfig)
        {
            try
            {
                dal.InboundEmailMessageConfigUpdate(inboundEmailMessageConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundEmailMessageConfigUpdate(inboundEmailMessageConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.InboundEmailMessageConfigDelete.
        /// </summary>
        public static void InboundEmailMessageConfigDelete()
        {
            try
            {
                dal.InboundEmailMessageConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundEmailMessageConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returned as read; no field passes through Jumble.
        /// </summary>
        public static AllowedSenderSyncModuleConfig AllowedSenderSyncModuleConfigGet()
        {
            AllowedSenderSyncModuleConfig output = new AllowedSenderSyncModuleConfig();
            try
            {
                output = dal.AllowedSenderSyncModuleConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.AllowedSenderSyncModuleConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public static void AllowedSenderSyncModuleConfigInsert(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
        {
            try
            {
                dal.AllowedSenderSyncModuleConfigInsert(allowedSenderSyncModuleConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.AllowedSenderSyncModuleConfigInsert(allowedSenderSyncModuleConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given.
        /// </summary>
        public static void AllowedSenderSyncModuleConfigUpdate(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
        {
            try
            {
                dal.AllowedSenderSyncModuleConfigUpdate(allowedSenderSyncModuleConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.AllowedSenderSyncModuleConfigUpdate(allowedSenderSyncModuleConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.AllowedSenderSyncModuleConfigDelete.
        /// </summary>
        public static void AllowedSenderSyncModuleConfigDelete()
        {
            try
            {
                dal.AllowedSenderSyncModuleConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.AllowedSenderSyncModuleConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returned as read; the new UserSyncModuleConfig starting value is always replaced or
        /// abandoned.
        /// </summary>
        public static UserSyncModuleConfig UserSyncModuleConfigGet()
        {
            UserSyncModuleConfig output = new UserSyncModuleConfig();
            try
            {
                output = dal.UserSyncModuleConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.UserSyncModuleConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public static void UserSyncModuleConfigInsert(UserSyncModuleConfig userSyncModuleConfig)
        {
            try
            {
                dal.UserSyncModuleConfigInsert(userSyncModuleConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.UserSyncModuleConfigInsert(userSyncModuleConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given, with one retry after the DAL reports up.
        /// </summary>
        public static void UserSyncModuleConfigUpdate(UserSyncModuleConfig userSyncModuleConfig)
        {
            try
            {
                dal.UserSyncModuleConfigUpdate(userSyncModuleConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.UserSyncModuleConfigUpdate(userSyncModuleConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.UserSyncModuleConfigDelete.
        /// </summary>
        public static void UserSyncModuleConfigDelete()
        {
            try
            {
                dal.UserSyncModuleConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.UserSyncModuleConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returned as read from the DAL.
        /// </summary>
        public static DomainConfig DomainConfigGet()
        {
            DomainConfig output = new DomainConfig();
            try
            {
                output = dal.DomainConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.DomainConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public static void DomainConfigInsert(DomainConfig domainConfig)
        {
            try
            {
                dal.DomainConfigInsert(domainConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DomainConfigInsert(domainConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given.
        /// </summary>
        public static void DomainConfigUpdate(DomainConfig domainConfig)
        {
            try
            {
                dal.DomainConfigUpdate(domainConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DomainConfigUpdate(domainConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.DomainConfigDelete.
        /// </summary>
        public static void DomainConfigDelete()
        {
            try
            {
                dal.DomainConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.DomainConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Reads the inbound config and passes WfApiPassword through Jumble, the counterpart of
        /// InboundConfigInsert and InboundConfigUpdate.
        /// </summary>
        public static InboundConfig InboundConfigGet()
        {
            InboundConfig output = null;
            try
            {
                output = dal.InboundConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.InboundConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }

            // Applied once, after the read. A null config skips it, and any exception from Jumble
            // is swallowed, leaving the field as read.
            try
            {
                if (output != null)
                    output.WfApiPassword = output.WfApiPassword.Jumble();
            }
            catch { }
            return output;
        }

        /// <summary>
        /// Jumbles WfApiPassword on the passed object before storing; the insert runs even if that
        /// step throws.
        /// </summary>
        public static void InboundConfigInsert(InboundConfig inboundConfig)
        {
            try
            {
                inboundConfig.WfApiPassword = inboundConfig.WfApiPassword.Jumble();
            }
            catch { }
            try
            {
                dal.InboundConfigInsert(inboundConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundConfigInsert(inboundConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Same Jumble step as the insert, applied once and outside the retry.
        /// </summary>
        public static void InboundConfigUpdate(InboundConfig inboundConfig)
        {
            try
            {
                inboundConfig.WfApiPassword = inboundConfig.WfApiPassword.Jumble();
            }
            catch { }
            try
            {
                dal.InboundConfigUpdate(inboundConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundConfigUpdate(inboundConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.InboundConfigDelete.
        /// </summary>
        public static void InboundConfigDelete()
        {
            try
            {
                dal.InboundConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.InboundConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returned as read; unlike InboundConfigGet, no field passes through Jumble.
        /// </summary>
        public static OutboundConfig OutboundConfigGet()
        {
            OutboundConfig output = null;
            try
            {
                output = dal.OutboundConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.OutboundConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public static void OutboundConfigInsert(OutboundConfig outboundConfig)
        {
            try
            {
                dal.OutboundConfigInsert(outboundConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundConfigInsert(outboundConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Updated as given.
        /// </summary>
        public static void OutboundConfigUpdate(OutboundConfig outboundConfig)
        {
            try
            {
                dal.OutboundConfigUpdate(outboundConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundConfigUpdate(outboundConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.OutboundConfigDelete.
        /// </summary>
        public static void OutboundConfigDelete()
        {
            try
            {
                dal.OutboundConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.OutboundConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Read by InitArchiver to choose and connect the archive DAL; also usable on its own.
        /// </summary>
        public static ArchiverConfig ArchiverConfigGet()
        {
            ArchiverConfig output = new ArchiverConfig();
            try
            {
                output = dal.ArchiverConfigGet();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ArchiverConfigGet();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Stored through the main DAL; archiverDal is rebuilt only when InitArchiver runs again.
        /// </summary>
        public static void ArchiverConfigInsert(ArchiverConfig archiverConfig)
        {
            try
            {
                dal.ArchiverConfigInsert(archiverConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ArchiverConfigInsert(archiverConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// A changed connection string or DAL type takes effect for archiving only after
        /// InitArchiver runs again.
        /// </summary>
        public static void ArchiverConfigUpdate(ArchiverConfig archiverConfig)
        {
            try
            {
                dal.ArchiverConfigUpdate(archiverConfig);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ArchiverConfigUpdate(archiverConfig);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Takes no id; deletes through dal.ArchiverConfigDelete. A later InitArchiver would then
        /// read whatever the DAL returns for a missing config.
        /// </summary>
        public static void ArchiverConfigDelete()
        {
            try
            {
                dal.ArchiverConfigDelete();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ArchiverConfigDelete();
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Hands the whole list to the DAL in one call; if the retry runs, the full list is sent
        /// again.
        /// </summary>
        public static void ContactCacheUpdate(List<SELVILOR.SDK.Models.Contact> contacts)
        {
            try
            {
                dal.ContactCacheUpdate(contacts);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ContactCacheUpdate(contacts);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returns one cached contact by id, which may be null.
        /// </summary>
        public static SELVILOR.SDK.Models.Contact ContactGetById(Guid id)
        {
            SELVILOR.SDK.Models.Contact output = null;
            try
            {
                output = dal.ContactGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ContactGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Forwards the visibility value and owner id unchanged.
        /// </summary>
        public static List<SELVILOR.SDK.Models.Contact> ContactGetByOwner(SELVILOR.SDK.Models.ContactVisibility contactVisibility, Guid ownerId)
        {
            List<SELVILOR.SDK.Models.Contact> output = new List<SELVILOR.SDK.Models.Contact>();
            try
            {
                output = dal.ContactGetByOwner(contactVisibility, ownerId);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ContactGetByOwner(contactVisibility, ownerId);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every cached contact.
        /// </summary>
        public static List<SELVILOR.SDK.Models.Contact> ContactGetAll()
        {
            List<SELVILOR.SDK.Models.Contact> output = new List<SELVILOR.SDK.Models.Contact>();
            try
            {
                output = dal.ContactGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ContactGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Hands the whole product list to the DAL in one call, sent again in full on retry.
        /// </summary>
        public static void ProductCacheUpdate(List<SELVILOR.SDK.Models.Product> products)
        {
            try
            {
                dal.ProductCacheUpdate(products);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.ProductCacheUpdate(products);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// comparisonOperator defaults to "=" and is passed to the DAL as a plain string along with
        /// the field and value.
        /// </summary>
        public static List<SELVILOR.SDK.Models.Product> ProductGetByFilter(WfProductConfigMapField field, string value, string comparisonOperator = "=")
        {
            List<SELVILOR.SDK.Models.Product> output = new List<SELVILOR.SDK.Models.Product>();
            try
            {
                output = dal.ProductGetByFilter(field, value, comparisonOperator);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProductGetByFilter(field, value, comparisonOperator);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every cached product.
        /// </summary>
        public static List<SELVILOR.SDK.Models.Product> ProductGetAll()
        {
            List<SELVILOR.SDK.Models.Product> output = new List<SELVILOR.SDK.Models.Product>();
            try
            {
                output = dal.ProductGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProductGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns one cached login by id, which may be null.
        /// </summary>
        public static SELVILOR.SDK.Models.LoginInfo LoginInfoGetById(Guid id)
        {
            SELVILOR.SDK.Models.LoginInfo output = null;
            try
            {
                output = dal.LoginInfoGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LoginInfoGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Looks up by adSyncKey, forwarded as is.
        /// </summary>
        public static SELVILOR.SDK.Models.LoginInfo LoginInfoGetByAdSyncKey(string adSyncKey)
        {
            SELVILOR.SDK.Models.LoginInfo output = null;
            try
            {
                output = dal.LoginInfoGetByAdSyncKey(adSyncKey);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LoginInfoGetByAdSyncKey(adSyncKey);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Hands the whole login list to the DAL in one call, sent again in full on retry.
        /// </summary>
        public static void LoginInfoCacheUpdate(List<SELVILOR.SDK.Models.LoginInfo> loginInfos)
        {
            try
            {
                dal.LoginInfoCacheUpdate(loginInfos);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.LoginInfoCacheUpdate(loginInfos);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Forwards the mapped field and value unchanged.
        /// </summary>
        public static List<SELVILOR.SDK.Models.LoginInfo> LoginInfoGetByFilter(WfLoginConfigMapField field, string value)
        {
            List<SELVILOR.SDK.Models.LoginInfo> output = new List<SELVILOR.SDK.Models.LoginInfo>();
            try
            {
                output = dal.LoginInfoGetByFilter(field, value);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LoginInfoGetByFilter(field, value);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns every cached login.
        /// </summary>
        public static List<SELVILOR.SDK.Models.LoginInfo> LoginInfoGetAll()
        {
            List<SELVILOR.SDK.Models.LoginInfo> output = new List<SELVILOR.SDK.Models.LoginInfo>();
            try
            {
                output = dal.LoginInfoGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.LoginInfoGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// The new FaxCoverPage is only a starting value; the DAL's result, null included, is
        /// returned.
        /// </summary>
        public static SELVILOR.SDK.Models.FaxCoverPage FaxCoverPageGetById(Guid id)
        {
            SELVILOR.SDK.Models.FaxCoverPage output = new SELVILOR.SDK.Models.FaxCoverPage();
            try
            {
                output = dal.FaxCoverPageGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxCoverPageGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Hands the whole cover page list to the DAL in one call, sent again in full on retry.
        /// </summary>
        public static void FaxCoverPageCacheUpdate(List<SELVILOR.SDK.Models.FaxCoverPage> faxCoverPages)
        {
            try
            {
                dal.FaxCoverPageCacheUpdate(faxCoverPages);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    dal.FaxCoverPageCacheUpdate(faxCoverPages);
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Returns every cached cover page.
        /// </summary>
        public static List<SELVILOR.SDK.Models.FaxCoverPage> FaxCoverPageGetAll()
        {
            List<SELVILOR.SDK.Models.FaxCoverPage> output = new List<SELVILOR.SDK.Models.FaxCoverPage>();
            try
            {
                output = dal.FaxCoverPageGetAll();
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxCoverPageGetAll();
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns one cached product by id; the new Product starting value is always replaced or
        /// abandoned.
        /// </summary>
        public static SELVILOR.SDK.Models.Product ProductGetById(Guid id)
        {
            SELVILOR.SDK.Models.Product output = new SELVILOR.SDK.Models.Product();
            try
            {
                output = dal.ProductGetById(id);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.ProductGetById(id);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Uses its own nodeName parameter, which hides the static field, so the caller picks the
        /// node. Returns the DAL's string-to-int dictionary for groupbyColumnName.
        /// </summary>
        public static Dictionary<string, int> FaxInfoOutbound_Count(string nodeName, string groupbyColumnName)
        {
            Dictionary<string, int> output = new Dictionary<string, int>();
            try
            {
                output = dal.FaxInfoOutbound_Count(nodeName, groupbyColumnName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutbound_Count(nodeName, groupbyColumnName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inbound counterpart of FaxInfoOutbound_Count; it also takes the node name from the
        /// caller rather than from Init.
        /// </summary>
        public static Dictionary<string, int> FaxInfoInbound_Count(string nodeName, string groupbyColumnName)
        {
            Dictionary<string, int> output = new Dictionary<string, int>();
            try
            {
                output = dal.FaxInfoInbound_Count(nodeName, groupbyColumnName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInbound_Count(nodeName, groupbyColumnName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// columnName and the not flag are forwarded unchanged, with the caller's node name in
        /// place of the stored one.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnIsNull(string nodeName, string columnName, bool not)
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutbound_List_ByColumnIsNull(nodeName, columnName, not);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutbound_List_ByColumnIsNull(nodeName, columnName, not);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inbound counterpart of the method above, with the same caller-supplied node name, column
        /// and flag.
        /// </summary>
        public static List<FaxInfoInbound> FaxInfoInbound_List_ByColumnIsNull(string nodeName, string columnName, bool not)
        {
            List<FaxInfoInbound> output = new List<FaxInfoInbound>();
            try
            {
                output = dal.FaxInfoInbound_List_ByColumnIsNull(nodeName, columnName, not);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInbound_List_ByColumnIsNull(nodeName, columnName, not);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Forwards column name, column value and the not flag unchanged, with the caller's node
        /// name.
        /// </summary>
        public static List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not)
        {
            List<FaxInfoOutbound> output = new List<FaxInfoOutbound>();
            try
            {
                output = dal.FaxInfoOutbound_List_ByColumnValue(nodeName, columnName, columnValue, not);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoOutbound_List_ByColumnValue(nodeName, columnName, columnValue, not);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Inbound counterpart of the method above; all four arguments go to the DAL as given.
        /// </summary>
        public static List<FaxInfoInbound> FaxInfoInbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not)
        {
            List<FaxInfoInbound> output = new List<FaxInfoInbound>();
            try
            {
                output = dal.FaxInfoInbound_List_ByColumnValue(nodeName, columnName, columnValue, not);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxInfoInbound_List_ByColumnValue(nodeName, columnName, columnValue, not);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Claims with the node name the caller passes, not the stored one, and returns one inbound
        /// fax or null.
        /// </summary>
        public static FaxInfoInbound FaxConnect_FaxInfoInbound_ClaimFax(string nodeName)
        {
            FaxInfoInbound output = null;
            try
            {
                output = dal.FaxConnect_FaxInfoInbound_ClaimFax(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxConnect_FaxInfoInbound_ClaimFax(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Outbound counterpart: claims with the caller's node name and returns one fax or null.
        /// </summary>
        public static FaxInfoOutbound FaxConnect_FaxInfoOutbound_ClaimFax(string nodeName)
        {
            FaxInfoOutbound output = null;
            try
            {
                output = dal.FaxConnect_FaxInfoOutbound_ClaimFax(nodeName);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.FaxConnect_FaxInfoOutbound_ClaimFax(nodeName);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Date-range metric query; null is the starting value and may also be the DAL's result.
        /// </summary>
        public static List<Report.VolumeMetric> MetricGetFaxInfoInboundVolumeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.VolumeMetric> output = null;
            try
            {
                output = dal.MetricGetFaxInfoInboundVolumeByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetFaxInfoInboundVolumeByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Outbound counterpart of the inbound volume metric, forwarding the same two UTC bounds.
        /// </summary>
        public static List<Report.VolumeMetric> MetricGetFaxInfoOutboundVolumeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.VolumeMetric> output = null;
            try
            {
                output = dal.MetricGetFaxInfoOutboundVolumeByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetFaxInfoOutboundVolumeByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Forwards the date range unchanged and returns the DAL's volume list.
        /// </summary>
        public static List<Report.VolumeMetric> MetricGetDropFileInfoVolumeByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.VolumeMetric> output = null;
            try
            {
                output = dal.MetricGetDropFileInfoVolumeByTypeByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetDropFileInfoVolumeByTypeByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns TxStatusMetric rows for the range; both bounds are passed unchecked.
        /// </summary>
        public static List<Report.TxStatusMetric> MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.TxStatusMetric> output = null;
            try
            {
                output = dal.MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns ProcessMetric rows for the range, with the usual wait and single retry.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Same shape as the submit status metric, for a different DAL query.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Forwards the date range unchanged; a second failure after the wait propagates.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns ProcessMetric rows for inbound faxes over the range.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Same pattern as the download status metric, for a different DAL query.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Returns ProcessMetric rows for the range; null is both the starting value and a possible
        /// result.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetActionStatusByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetActionStatusByTypeByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetActionStatusByTypeByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }

        /// <summary>
        /// Forwards the date range unchanged; with the other metric getters it shares the wait and
        /// single retry.
        /// </summary>
        public static List<Report.ProcessMetric> MetricGetDropFileInfoByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.ProcessMetric> output = null;
            try
            {
                output = dal.MetricGetDropFileInfoByTypeByDateRange(startUtc, endUtc);
            }
            catch
            {
                WaitIfDalDown();
                try
                {
                    System.Threading.Thread.Sleep(10000);
                    output = dal.MetricGetDropFileInfoByTypeByDateRange(startUtc, endUtc);
                }
                catch (Exception ex) { throw ex; }
            }
            return output;
        }
    }
}
