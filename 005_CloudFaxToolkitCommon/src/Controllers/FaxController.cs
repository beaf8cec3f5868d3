/*
 * Runs the fax service's background work as endless polling loops, each on its own thread, that
 * move fax records between the local database (through DalController) and the WF fax API. Init
 * loads configuration and credentials into static fields and refuses to start when an enabled
 * module lacks its configuration. It then starts one thread per enabled task, and Stop aborts
 * them. Outbound rows pass from SendUnsentFaxes (submit and tag the API job) to
 * RetrieveOutboundFaxResults (wait for a final call result) to
 * DownloadUndownloadedOutboundFaxImages (fetch images that actions need). SyncOutboundFaxes and
 * RetrieveInboundFaxesFromAPI claim faxes found through the API and change their application state
 * so later polls skip them. Stages hand work to each other only through the status fields they
 * write to database rows, and the remaining methods fill merge fields and total fax counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime;
using System.Threading;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Models;
using SuperCommon;
using System.ComponentModel.Design.Serialization;
using SELVILOR.SDK.Models.Internal;
using static SELVILOR.SDK.Fax.FaxInterface;
using static SELVILOR.SDK.Mgt.SecurityInterface;
using Config = CloudFaxToolkit.Common.DAL.Config;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Holds all of its state in static fields that Init writes once; the worker loops only read
    /// that state afterwards, so no locking is used. Each public loop method runs forever and is
    /// meant to be the body of a dedicated thread, while the other public methods can be called
    /// directly for a single fax.
    /// </summary>
    public static class FaxController
    {
        /// <summary>
        /// Passed as the source name to every LogController call in this class, so all log lines
        /// from these loops can be grouped under one name.
        /// </summary>
        private static string controllerName = "FaxController";

        /// <summary>
        /// Loaded by Init and read by the inbound loops without null checks; Init throws when
        /// inbound is enabled but this is null, so the inbound threads never start with it missing.
        /// </summary>
        private static InboundConfig inboundConfig;
        /// <summary>
        /// Read by the outbound image download loop for its temp folder and retry threshold; Init
        /// guarantees it is non-null whenever the result-retrieval threads are started.
        /// </summary>
        private static OutboundConfig outboundConfig;
        /// <summary>
        /// Supplies the separate credentials, start date and print/notification flags used only by
        /// SyncOutboundFaxes; Init throws if sync is enabled without it.
        /// </summary>
        private static OutboundSyncConfig outboundSyncConfig;

        /// <summary>
        /// Only the send thread is always created; the other thread fields stay null when their
        /// module is disabled, which Stop has to tolerate.
        /// </summary>
        private static Thread faxSendThread = null;
        private static Thread faxRetrieveStatusThread = null;
        private static Thread faxInboundRetrieveThread = null;
        private static Thread faxInboundDownloadFilesThread = null;
        private static Thread syncOutboundFaxesThread = null;
        private static Thread faxInfoOutboundDownloadFilesThread = null;

        //these are the username and password that this service will use to communicate to all entities on all products,
        //baed off of user name and password for login stored in the config table.
        private static string wfUserId;
        /// <summary>
        /// These credentials are used by the send, result-retrieval and outbound image download
        /// paths; the inbound and sync loops use the credentials stored in their own config objects
        /// instead.
        /// </summary>
        private static string wfPassword;
        /// <summary>
        /// Identifies this program to the API when reading and setting fax application states.
        /// Every state query and state change in this class passes it, so a different value makes
        /// the loops see a different set of faxes.
        /// </summary>
        private static ApplicationName applicationName;


        #region FaxController Functioning and State
        /// <summary>
        /// called by the controller manager to initate threads.
        /// </summary>        
        public static void Init(ApplicationMode appMode = ApplicationMode.CFT)
        {
            //get settings
            inboundConfig = DalController.InboundConfigGet();
            // A null config here is allowed at this point; it only becomes fatal in the checks
            // below, and only when a module that needs it is enabled.
            outboundConfig = DalController.OutboundConfigGet();

            // The general config row supplies the module enable flags as well as the default
            // credentials and application name.
            Config config = DalController.ConfigGet();
            // Loaded even when sync is disabled; a null result only matters if
            // SyncOutboundFaxesEnabled is set.
            outboundSyncConfig = DalController.OutboundSyncConfigGet();
            wfUserId = config.WfApiUser;
            wfPassword = config.WfApiPassword;
            // Set from the general config first, then possibly replaced below, so the RfConnect
            // override wins whenever it applies.
            applicationName = config.ApplicationName;
            // In RfConnect mode the application name comes from the RfConnect config row when one
            // exists; if that row is missing, the name from the general config is kept rather than
            // failing.
            if (appMode == ApplicationMode.RfConnect)
            {
                RfConnectConfig rfConnectConfig = DalController.RfConnectConfigGet();
                if (rfConnectConfig != null)
                    applicationName = rfConnectConfig.ApplicationName;
            }

            // The configuration checks run before any thread is started, so a bad configuration
            // stops the service without leaving half the loops running. Each check logs first and
            // then throws, so the reason is recorded even if the caller does not log the
            // exception.
            if (config.InboundEnabled && inboundConfig == null)
            {
                string message = "Inbound Module is Enabled but no Inbound Config Exists - Exiting Service.";
                LogController.LogError(controllerName, message, LogSeverity.Error, LogVerbocity.Silent);
                throw new Exception(message);
            }

            // The sync loop reads outboundSyncConfig on its first pass, so starting it without
            // this check would fail inside the thread instead of at startup.
            if (config.SyncOutboundFaxesEnabled && outboundSyncConfig == null)
            {
                string message = "Outbound Sync Module is Enabled but no Outbound Sync Config Exists - Exiting Service.";
                LogController.LogError(controllerName, message, LogSeverity.Error, LogVerbocity.Silent);
                throw new Exception(message);
            }

            // Both result checking and sync need outbound settings, and the result-retrieval
            // switch also starts the outbound image download loop that reads outboundConfig.
            if ((config.SyncOutboundFaxesEnabled || config.CheckOutboundResultsEnabled) && outboundConfig == null)
            {
                string message = "Outbound Results or Sync is  Enabled but no Outbound Config Exists - Exiting Service.";
                LogController.LogError(controllerName, message, LogSeverity.Error, LogVerbocity.Silent);
                throw new Exception(message);
            }

            // Create outbound thread no matter what
            faxSendThread = new System.Threading.Thread(() => SendUnsentFaxes());
            // Threads created this way are foreground threads by default, so they keep the process
            // alive until Stop aborts them.
            faxSendThread.Start();

            // Result polling and outbound image download are started together because the download
            // loop only finds work after result polling has recorded a completion time and decided
            // whether images are needed.
            if (config.CheckOutboundResultsEnabled)
            {
                // Polls every three minutes for submitted faxes that still lack a final
                // transmission result.
                faxRetrieveStatusThread = new System.Threading.Thread(() => RetrieveOutboundFaxResults());
                faxRetrieveStatusThread.Start();

                // faxInfoOutboundDownloadFilesThread calls DownloadUndownloadedOutboundFaxImages
                faxInfoOutboundDownloadFilesThread = new System.Threading.Thread(() => DownloadUndownloadedOutboundFaxImages());
                // Polls every ten seconds; it reads outboundConfig, which the check above
                // guarantees is present.
                faxInfoOutboundDownloadFilesThread.Start();
            }

            // The inbound pair works as a pipeline: the retrieve thread claims faxes into the
            // database, and the download thread later fetches images for the rows whose images are
            // still undownloaded.
            if (config.InboundEnabled)
            {
                faxInboundRetrieveThread = new System.Threading.Thread(() => RetrieveInboundFaxesFromAPI());
                faxInboundRetrieveThread.Start();

                // Runs independently of the retrieve thread; it only sees rows the retrieve thread
                // has already written.
                faxInboundDownloadFilesThread = new System.Threading.Thread(() => DownloadUndownloadedFaxFiles());
                faxInboundDownloadFilesThread.Start();
                LogController.LogInfo(controllerName, "Inbound Sync Module Initiated.", LogSeverity.Info, LogVerbocity.Everything);
            }

            // The sync loop has its own credentials and sleeps sixty seconds between passes.
            if (config.SyncOutboundFaxesEnabled)
            {
                syncOutboundFaxesThread = new System.Threading.Thread(() => SyncOutboundFaxes());
                syncOutboundFaxesThread.Start();
                LogController.LogInfo(controllerName, "Outbound Sync Module Initiated.", LogSeverity.Info, LogVerbocity.Everything);
            }
        }

        /// <summary>
        /// Closes all the threads for the Service.
        /// </summary>
        public static void Stop()
        {
            // Each Abort sits in its own empty catch so that a null field (module never started)
            // or a failing abort does not prevent the remaining threads from being stopped.
            try
            {
                faxSendThread.Abort();
            }
            catch { }

            try
            {
                // Null when CheckOutboundResultsEnabled was off; the resulting exception is
                // swallowed by the catch.
                faxRetrieveStatusThread.Abort();
            }
            catch { }

            try
            {
                // Null when inbound was disabled at Init.
                faxInboundRetrieveThread.Abort();
            }
            catch { }

            try
            {
                // Null when inbound was disabled at Init.
                faxInboundDownloadFilesThread.Abort();
            }
            catch { }
            try
            {
                // Null when outbound sync was disabled at Init.
                syncOutboundFaxesThread.Abort();
            }
            catch { }
            try
            {
                // Started together with the result-retrieval thread, so it is null in the same
                // cases.
                faxInfoOutboundDownloadFilesThread.Abort();
            }
            catch { }
        }
        #endregion



        #region Fax Sending
        /// <summary>
        /// This function figures out how many faxes to send for the product, and how many are allowed based on the parameters.
        /// It Sends faxes if the product hasn't hit its limit of pending faxes awaiting transmission on the WF servers.
        /// </summary>
        public static void SendFax(FaxInfoOutbound faxInfo)
        {
            // The API call accepts a list of recipients, but each outbound record carries exactly
            // one terminating number, so the list always has one entry.
            List<string> recipients = new List<string>() { faxInfo.TermNumber };
            SELVILOR.SDK.Models.SendFaxExtraParams sendFaxExtraParams = GetExtraParams(faxInfo);
            // Null rather than an empty list when no custom field is filled, and passed to the API
            // as is.
            List<string> custKeysList = GetCustKeys(faxInfo);

            // The submit timestamp and result fields are reset before the call so values from an
            // earlier attempt cannot survive. WfApiFaxSendSubmitStatus is not touched here: only a
            // successful call sets it to Complete, and an API error or exception leaves it
            // unchanged and records the reason in the info string.
            faxInfo.WfApiFaxSendSubmitUtc = DateTime.UtcNow;
            faxInfo.WfApiFaxSendSubmitTimeMs = null;
            faxInfo.WfApiFaxSendSubmitInfoStr = null;

            // Elapsed time is measured with the local clock and stored in milliseconds only after
            // the call returns; when the call throws, WfApiFaxSendSubmitTimeMs stays null.
            DateTime start = DateTime.Now;
            double apiTimeMs = 0;
            try
            {
                ApiResult<string> result = FaxInterface.SendFax(wfUserId, wfPassword, faxInfo.WfProductId, recipients, faxInfo.AttachmentPaths, faxInfo.OrigCsid, faxInfo.OrigNumber, null, "Fine", faxInfo.JobName, faxInfo.Header, faxInfo.BillingCode,
                    faxInfo.FeedbackEmail, faxInfo.CallBackUrl, custKeysList, sendFaxExtraParams.ToDictionary());

                TimeSpan ts = DateTime.Now.Subtract(start);
                apiTimeMs = ts.TotalMilliseconds;
                // Convert.ToInt32 rounds the fractional milliseconds to the nearest integer, for
                // example 812.6 ms becomes 813.
                faxInfo.WfApiFaxSendSubmitTimeMs = Convert.ToInt32(apiTimeMs);

                if (result.Success)
                {
                    // The API returns the new job id as a string; Guid.Parse throws on anything
                    // that is not a GUID, which lands in the catch below with the status still not
                    // set to Complete even though the timing was recorded.
                    faxInfo.TxApiJobId = Guid.Parse(result.Result);
                    faxInfo.WfApiFaxSendSubmitStatus = ProcessStatus.Complete;
                    LogController.LogInfo(controllerName, $"SendFax API call was successful on faxInfoOutbound faxId {faxInfo.FaxId}, TxApiJobId {faxInfo.TxApiJobId}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                }
                else
                {
                    // On an API error the job id stays empty, and that makes SendUnsentFaxes skip
                    // the application-state call for this fax.
                    LogController.LogError(controllerName, $"SendFax returned API error {result.ErrorString} {result.InfoString} on faxInfoOutbound FaxId {faxInfo.FaxId}. API call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                    faxInfo.WfApiFaxSendSubmitInfoStr = "API error " + result.ErrorString + " " + result.InfoString;
                }
            }
            catch (Exception ex)
            {
                // The exception text is prefixed with "CFT exception" so it can be told apart from
                // errors reported by the API, which are prefixed "API error".
                LogController.LogError(controllerName, $"SendFax API call threw an exception on faxInfoOutbound FaxId {faxInfo.FaxId}. {ex.Message}.", LogSeverity.Error, LogVerbocity.Silent);
                faxInfo.WfApiFaxSendSubmitInfoStr = "CFT exception " + ex.Message;
            }
        }

        /// <summary>
        /// Resets a fax object so that the fax will be ready for a resend if the transmission was not succesful and has
        /// not yet resent the maximum number of attempts.
        /// </summary>
        public static bool ReSubmitFax(FaxInfoOutbound faxInfo)
        {
            // Clears every send, result, image and action field so the record again looks unsent
            // to the database queries that drive the loops. The method only mutates the object and
            // saves it; it does not contact the API.
            bool success = false;
            try
            {
                // The count goes up before the billing code below is built from it, so the first
                // resubmit shows as 1.
                faxInfo.ResubmitCount++;
                // The old job id must be added to the history before the next line clears it;
                // swapping the two lines would record Guid.Empty instead of the previous job.
                faxInfo.ApiIdHistory.Add(faxInfo.TxApiJobId);
                faxInfo.TxApiJobId = Guid.Empty;
                faxInfo.ImageDownloadStatus = ProcessStatus.Incomplete;
                faxInfo.ImageDownloadStatusInfoStr = null;
                faxInfo.ImageDownloadAveTimeMs = null;
                faxInfo.ImageDownloadUtc = null;
                faxInfo.ImagePdfPath = null;
                faxInfo.ImageTiffPath = null;
                faxInfo.WfApiFaxResultRetrieveInfoStr = null;
                faxInfo.WfApiFaxResultRetrieveStatus = ProcessStatus.Incomplete;
                faxInfo.WfApiFaxResultRetrieveTimeMs = null;
                faxInfo.WfApiFaxResultRetrieveUtc = null;
                faxInfo.WfApiFaxSendSubmitInfoStr = null;
                faxInfo.WfApiFaxSendSubmitStatus = ProcessStatus.Incomplete;
                faxInfo.WfApiFaxSendSubmitTimeMs = null;
                faxInfo.WfApiFaxSendSubmitUtc = null;
                faxInfo.TxCompletedUtc = null;
                faxInfo.TxTotalPages = null;
                faxInfo.TxSentUtc = null;
                faxInfo.ActionsCreatedInfoStr = null;
                faxInfo.ActionsCreatedUtc = null;
                faxInfo.ActionsCreatedStatus = ProcessStatus.Incomplete;
                // Unknown is used as the neutral result, matching what the merge-field lookups
                // turn into "Failure" and "Unknown".
                faxInfo.TxResultStatus = CallResult.Unknown;
                // Overwrites any billing code the fax had with a progress label; for example,
                // ResubmitCount going from 1 to 2 gives "Resubmit 2/5". The 5 appears only in this
                // text, and this method itself enforces no limit on resubmits.
                faxInfo.BillingCode = $"Resubmit {faxInfo.ResubmitCount}/5";
                // If the update throws, the in-memory object has already been reset but the method
                // returns false and the database row keeps its old values.
                DalController.FaxInfoOutboundUpdate(faxInfo);
                success = true;
                LogController.LogInfo(controllerName, $"Reset outbound fax FaxId {faxInfo.FaxId} to resubmit to API.", LogSeverity.Info, LogVerbocity.Everything);
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, $"Error resetting outbound fax FaxId {faxInfo.FaxId} to resubmit to API. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
            }
            // True only when the database update completed; the caller cannot tell which field or
            // step failed.
            return success;
        }

        /// <summary>
        /// Builds the extra send parameters (coversheet and impersonation settings) for a fax.
        /// </summary>
        public static SELVILOR.SDK.Models.SendFaxExtraParams GetExtraParams(FaxInfoOutbound faxInfo)
        {
            // Copies cover-page and impersonation settings from the record into the API's optional
            // parameter object, which SendFax then turns into a dictionary.
            SELVILOR.SDK.Models.SendFaxExtraParams sendFaxOptionalParams = new SELVILOR.SDK.Models.SendFaxExtraParams();

            // Each of the eight recipient and sender cover-page fields falls back to a single
            // space when the record's value is null or empty, so these fields are always set.
            // Message and subject further down are instead left unset when empty.
            if (!string.IsNullOrEmpty(faxInfo.CoversheetToPhone))
                sendFaxOptionalParams.CoverPageRecipientPhone = faxInfo.CoversheetToPhone;
            else
                sendFaxOptionalParams.CoverPageRecipientPhone = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetToFax))
                sendFaxOptionalParams.CoverPageRecipientFax = faxInfo.CoversheetToFax;
            else
                sendFaxOptionalParams.CoverPageRecipientFax = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetToCompany))
                sendFaxOptionalParams.CoverPageRecipientCompany = faxInfo.CoversheetToCompany;
            else
                sendFaxOptionalParams.CoverPageRecipientCompany = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetTo))
                sendFaxOptionalParams.CoverPageRecipientName = faxInfo.CoversheetTo;
            else
                sendFaxOptionalParams.CoverPageRecipientName = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetFromPhone))
                sendFaxOptionalParams.CoverPageSenderPhone = faxInfo.CoversheetFromPhone;
            else
                sendFaxOptionalParams.CoverPageSenderPhone = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetFromFax))
                sendFaxOptionalParams.CoverPageSenderFax = faxInfo.CoversheetFromFax;
            else
                sendFaxOptionalParams.CoverPageSenderFax = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetFromCompany))
                sendFaxOptionalParams.CoverPageSenderCompany = faxInfo.CoversheetFromCompany;
            else
                sendFaxOptionalParams.CoverPageSenderCompany = " ";

            if (!string.IsNullOrEmpty(faxInfo.CoversheetFrom))
                sendFaxOptionalParams.CoverPageSenderName = faxInfo.CoversheetFrom;
            else
                sendFaxOptionalParams.CoverPageSenderName = " ";

            // Always send the mergefirstfile value
            sendFaxOptionalParams.coverPageMergeFirstFile = faxInfo.CoversheetMergeFirstFile;
            // Like the merge flag, the use-default flag is copied without a check, so a false
            // value is sent explicitly rather than omitted.
            sendFaxOptionalParams.coverPageUseDefault = faxInfo.UseWFDefaultCoversheet;

            // Guid.Empty means no coversheet was chosen, in which case CoverPageId keeps its
            // default value.
            if (Guid.Empty != faxInfo.WfCoversheetId)
                sendFaxOptionalParams.CoverPageId = faxInfo.WfCoversheetId;

            // Impersonation is requested only when the record names a user; otherwise the fax is
            // sent as the service account whose credentials SendFax passes.
            if (Guid.Empty != faxInfo.WfUserId)
                sendFaxOptionalParams.ImpersonateLoginId = faxInfo.WfUserId;

            // Unlike the fields above, an empty message is not replaced by a space but left at the
            // parameter object's default.
            if (!string.IsNullOrEmpty(faxInfo.CoversheetMessage))
                sendFaxOptionalParams.CoverPageMessage = faxInfo.CoversheetMessage;

            if (!string.IsNullOrEmpty(faxInfo.CoversheetSubject))
                sendFaxOptionalParams.CoverPageSubject = faxInfo.CoversheetSubject;

            return sendFaxOptionalParams;
        }

        /// <summary>
        /// Collects the non-empty values of Custom1 through Custom10 in field order, skipping
        /// blanks so later values move forward. For example Custom1 = "A", Custom2 empty and
        /// Custom3 = "C" give ["A", "C"], so list position does not identify the source field.
        /// </summary>
        public static List<string> GetCustKeys(FaxInfoOutbound faxInfo)
        {
            List<string> custKeysList = new List<string>();
            if (!string.IsNullOrEmpty(faxInfo.Custom1))
                custKeysList.Add(faxInfo.Custom1);
            if (!string.IsNullOrEmpty(faxInfo.Custom2))
                custKeysList.Add(faxInfo.Custom2);
            if (!string.IsNullOrEmpty(faxInfo.Custom3))
                custKeysList.Add(faxInfo.Custom3);
            if (!string.IsNullOrEmpty(faxInfo.Custom4))
                custKeysList.Add(faxInfo.Custom4);
            if (!string.IsNullOrEmpty(faxInfo.Custom5))
                custKeysList.Add(faxInfo.Custom5);
            if (!string.IsNullOrEmpty(faxInfo.Custom6))
                custKeysList.Add(faxInfo.Custom6);
            if (!string.IsNullOrEmpty(faxInfo.Custom7))
                custKeysList.Add(faxInfo.Custom7);
            if (!string.IsNullOrEmpty(faxInfo.Custom8))
                custKeysList.Add(faxInfo.Custom8);
            if (!string.IsNullOrEmpty(faxInfo.Custom9))
                custKeysList.Add(faxInfo.Custom9);
            if (!string.IsNullOrEmpty(faxInfo.Custom10))
                custKeysList.Add(faxInfo.Custom10);

            // Returns null instead of an empty list when all ten fields are blank, and SendFax
            // passes that null straight to the API.
            if (custKeysList.Count == 0)
                custKeysList = null;
            return custKeysList;
        }

        /// <summary>
        /// This function gathers titles for outbound faxes that haven't been sent so far.  It then attemptes to send each as api fax transmissions, by first filling out the appropriate parameters.
        /// </summary>
        public static void SendUnsentFaxes()
        {
            // One pass every thirty seconds, forever; the thread is only ended from outside by
            // Stop.
            while (true)
            {
                // A fresh empty list is created each pass so that when the database read throws,
                // the foreach below simply does nothing and the loop sleeps and tries again.
                List<FaxInfoOutbound> unsentFaxList = new List<FaxInfoOutbound>();
                try
                {
                    // Get all unsent outbound faxes
                    unsentFaxList = DalController.FaxInfoOutboundGetUnsentFaxes();
                    if (unsentFaxList.Count > 0)
                        LogController.LogInfo(
                            controllerName,
                            $"Found {unsentFaxList.Count} unsent outbound faxes in database to submit to API.",
                            LogSeverity.Info,
                            LogVerbocity.Everything);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Attempt to retrieve list of unsent faxes from DAL threw an exception. " + ex.Message + ".", LogSeverity.Error, LogVerbocity.Silent);
                }

                // Each fax goes through three checks in order (parameters, attachment files, age)
                // and is only submitted when all pass; the first failing check decides the stored
                // error text.
                foreach (FaxInfoOutbound faxInfo in unsentFaxList)
                {
                    if (!IsValidOutboundFax(faxInfo))
                    {
                        faxInfo.WfApiFaxSendSubmitStatus = ProcessStatus.Error;
                        faxInfo.WfApiFaxSendSubmitInfoStr = "Aborting fax send - Invalid fax parameters.";
                    }
                    else if (!AttachmentFilesExist(faxInfo))
                    {
                        faxInfo.WfApiFaxSendSubmitStatus = ProcessStatus.Error;
                        faxInfo.WfApiFaxSendSubmitInfoStr = "Aborting fax send - Not all attachment files exist.";
                    }
                    else if (faxInfo.CreatedUtc.Value.AddDays(7) < DateTime.UtcNow)
                    {
                        faxInfo.WfApiFaxSendSubmitStatus = ProcessStatus.Error;
                        faxInfo.WfApiFaxSendSubmitInfoStr = "Aborting fax send - Fax has not been able to send for more than 7 days.";
                    }
                    else
                        SendFax(faxInfo);

                    // SendFax itself never sets Error, so this log line fires only for the three
                    // validation failures above; API errors and exceptions were already logged
                    // inside SendFax.
                    if (faxInfo.WfApiFaxSendSubmitStatus == ProcessStatus.Error)
                        LogController.LogError(controllerName, $"Error validating fax send parameters for outbound fax FaxId {faxInfo.FaxId}. {faxInfo.WfApiFaxSendSubmitInfoStr}", LogSeverity.Error, LogVerbocity.Silent);

                    // The first save stores the submit outcome, including the new job id, before
                    // the application-state call, so the job id is kept even if that call throws.
                    faxInfoOutboundDalUpdate(faxInfo);

                    // The sync-state fields are reset for every fax, and the timestamp is written
                    // even when no API call follows because the submit produced no job id.
                    faxInfo.WfApiSyncStateInfoStr = null;
                    faxInfo.WfApiSyncStateTimeMs = null;
                    faxInfo.WfApiSyncStateUtc = DateTime.UtcNow;

                    // Set the fax app state to "sync skip" so that the sync thread doesn't pull this back into the sync thread.  
                    // Doesn't matter if the fax submit failed.  If the api result is unsuccessful, the sync thread will not find the faxDesc anyway
                    if (faxInfo.TxApiJobId != Guid.Empty)
                    {
                        DateTime start = DateTime.Now;
                        double apiTimeMs = 0;
                        ApiResult<bool> result = null;
                        try
                        {
                            // Uses the service credentials rather than the sync credentials,
                            // because the fax was submitted with them.
                            result = FaxManagementInterface.SetFaxApplicationState(
                                wfUserId,
                                wfPassword,
                                faxInfo.TxApiJobId,
                                applicationName,
                                ApplicationState.CloudFaxToolkit_Sent_GotResult_SyncSkip);

                            TimeSpan ts = DateTime.Now.Subtract(start);
                            apiTimeMs = ts.TotalMilliseconds;
                            faxInfo.WfApiSyncStateTimeMs = Convert.ToInt32(apiTimeMs);

                            // The call counts as successful only when the API reports success and
                            // also returns true; either being false is logged as an error with the
                            // API's strings.
                            if (result.Success && result.Result)
                                LogController.LogInfo(
                                    controllerName,
                                    $"SetFaxApplicationState set state to skipped for TxApiJobId {faxInfo.TxApiJobId} so outbound sync will not find it. " +
                                    $"API call took {apiTimeMs} ms.",
                                    LogSeverity.Info,
                                    LogVerbocity.Everything);
                            else
                            {
                                LogController.LogError(
                                    controllerName,
                                    $"SetFaxApplicationState returned API error for oubound fax faxTxApiJobId {faxInfo.TxApiJobId}. {result.ErrorString} {result.InfoString} " +
                                    $"API call took {apiTimeMs} ms.",
                                    LogSeverity.Error,
                                    LogVerbocity.Silent);
                                faxInfo.WfApiSyncStateInfoStr = "API error " + result.ErrorString + " " + result.InfoString;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(
                                controllerName,
                                $"SetFaxApplicationState threw exception for oubound fax TxApiJobId {faxInfo.TxApiJobId}. {ex.Message}",
                                LogSeverity.Error,
                                LogVerbocity.Silent);

                            faxInfo.WfApiSyncStateInfoStr = "CFT exception " + ex.Message;
                        }

                    }
                    // The second save persists the sync-state fields; it goes through the wrapper
                    // so a database error is logged and the loop continues with the next fax.
                    faxInfoOutboundDalUpdate(faxInfo);
                }
                Thread.Sleep(30000);
            }
        }

        /// <summary>
        /// Checks every path without stopping at the first missing one; an empty list returns true,
        /// but IsValidOutboundFax rejects that case before this is called.
        /// </summary>
        private static bool AttachmentFilesExist(FaxInfoOutbound fax)
        {
            bool allExist = true;
            foreach (string filePath in fax.AttachmentPaths)
            {
                if (!File.Exists(filePath))
                    allExist = false;
            }
            return allExist;
        }

        /// <summary>
        /// Needs at least one attachment, a terminating number accepted by StringHelper's phone
        /// format check, and a non-empty product id; all three checks run and any failure makes the
        /// fax invalid.
        /// </summary>
        private static bool IsValidOutboundFax(FaxInfoOutbound fax)
        {
            bool isValid = true;
            if (fax.AttachmentPaths.Count == 0)
                isValid = false;

            if (!StringHelper.CheckIsPhoneNumberValidFormat(fax.TermNumber))
                isValid = false;

            if (fax.WfProductId == Guid.Empty)
                isValid = false;

            return isValid;
        }
        #endregion



        #region Checking for Fax Results
        /// <summary>
        /// Assigned to a thread started from FaxController.Init.
        /// This function goes through all outbound faxes that have been sent to the API, but yet haven't gravitated to their sent state at WF, and does a GetFaxDescriptions API call.
        /// The reason for this, is because, WF doesn't really know if the outbound faxes have sent successfully or not until this is done.
        /// </summary>
        public static void RetrieveOutboundFaxResults()
        {
            // Polls every three minutes; faxes whose result is still not final are simply picked
            // up again on the next pass.
            while (true)
            {
                List<FaxInfoOutbound> faxList = new List<FaxInfoOutbound>();
                try
                {
                    // On a database exception the list stays empty for this pass, so nothing is
                    // updated until the next try.
                    faxList = DalController.FaxInfoOutboundGetFaxesToRetrieveResult();
                    if (faxList.Count > 0)
                        LogController.LogInfo(
                            controllerName,
                            $"Found {faxList.Count} submitted outbound faxes to check for a transmission status update.",
                            LogSeverity.Info,
                            LogVerbocity.Everything);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Attempt to retrieve fax list for status retrieval from DAL threw an exception. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                }


                foreach (FaxInfoOutbound fax in faxList)
                {
                    // Uses the same seven-day cut-off from CreatedUtc as the send loop, but marks
                    // the result-retrieval status instead of the submit status.
                    if (fax.CreatedUtc.Value.AddDays(7) < DateTime.UtcNow)
                    {
                        fax.WfApiFaxResultRetrieveStatus = ProcessStatus.Error;
                        fax.WfApiFaxResultRetrieveInfoStr = "Aborting fax send - Fax has not been able to send for more than 7 days.";
                    }
                    else
                    {
                        RetrieveOutboundFaxResult(fax);
                    }
                    // Every fax is saved after each check, even when no final result was found, so
                    // the retrieve timestamp and time in milliseconds reflect the latest attempt.
                    faxInfoOutboundDalUpdate(fax);
                }
                Thread.Sleep(180000);
            }
        }

        /// <summary>
        /// Does a GetFaxDescriptions WF api call on a supplied fax, and stores the result in the fax objects properties including,
        /// final transmission result, fax length, number of pages, and orig/term csids.
        /// </summary>
        public static void RetrieveOutboundFaxResult(FaxInfoOutbound fax)
        {
            // Stays null if the API call throws; the early return below keeps the later code from
            // reading it.
            ApiResult<List<IFaxId>> faxGetResult = null;

            // Clearing the info string and time first means a failed attempt leaves no stale
            // values from an earlier one; the timestamp is always set.
            fax.WfApiFaxResultRetrieveUtc = DateTime.UtcNow;
            fax.WfApiFaxResultRetrieveInfoStr = null;
            fax.WfApiFaxResultRetrieveTimeMs = null;

            DateTime start = DateTime.Now;
            double apiTimeMs = 0;
            try
            {
                // Requests the description of exactly one job, identified by the id that SendFax
                // stored.
                faxGetResult = FaxInterface.GetFaxDescriptions(wfUserId, wfPassword, fax.WfProductId, new List<IFaxId>() { new SELVILOR.SDK.Models.FaxId(fax.TxApiJobId) });

                TimeSpan ts = DateTime.Now.Subtract(start);
                apiTimeMs = ts.TotalMilliseconds;
                fax.WfApiFaxResultRetrieveTimeMs = Convert.ToInt32(apiTimeMs);
            }
            catch (Exception ex)
            {
                LogController.LogError(
                    controllerName,
                    $"GetFaxDescriptions API call threw an exception for faxInfoOutbound FaxId {fax.FaxId}, with TxApiJobId {fax.TxApiJobId}. {ex.Message}",
                    LogSeverity.Error,
                    LogVerbocity.Silent);
                // Returns with only the timestamp updated and no info string, so the database row
                // does not show the exception text; only the log does.
                return;
            }


            try
            {
                if (faxGetResult.Success)
                {
                    try
                    {
                        // Takes the first returned entry and casts it to FaxDesc; an empty result
                        // list or a different entry type throws here and is recorded by the inner
                        // catch as a CFT exception.
                        FaxDesc faxDesc = (FaxDesc)faxGetResult.Result[0];
                        // Only Completed, Error and Failed count as final. Any other status leaves
                        // the record unchanged, so WfApiFaxResultRetrieveStatus stays as it was
                        // and the fax is checked again on a later pass.
                        if (faxDesc.FaxStatus.In(new FaxStatus[] { FaxStatus.Completed, FaxStatus.Error, FaxStatus.Failed }))
                        {
                            fax.TxTotalPages = faxDesc.PageCount;
                            // Call details are read from the first call-info entry only;
                            // additional entries, if any, are ignored.
                            fax.TermCsid = faxDesc.FaxCallInfoList[0].TermCSID;
                            fax.TxResultStatus = faxDesc.FaxCallInfoList[0].CallResult;
                            fax.TxCompletedUtc = faxDesc.FaxCallInfoList[0].CompletedUTC;
                            // The originating number and CSID reported by the API replace the
                            // values the fax was submitted with.
                            fax.OrigNumber = faxDesc.FaxCallInfoList[0].OrigNumber;
                            fax.OrigCsid = faxDesc.FaxCallInfoList[0].OrigCSID;
                            // Decided once, when the final result arrives, using the action
                            // configuration at that moment; later configuration changes do not
                            // revisit this flag.
                            fax.GetImages = OutboundFaxNeedsImageDownload(fax);
                            // Setting Complete last means that if any read above throws, the
                            // status stays unchanged and the fax is retried on the next pass.
                            fax.WfApiFaxResultRetrieveStatus = ProcessStatus.Complete;

                            LogController.LogInfo(
                                controllerName,
                                $"GetFaxDescriptions successfully retrieved final transmission result for faxInfoOutbound FaxId {fax.FaxId}, with TxApiJobId {fax.TxApiJobId}. " +
                                $"API call took {apiTimeMs} ms.",
                                LogSeverity.Info,
                                LogVerbocity.Everything);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogController.LogError(
                            controllerName,
                            $"Exception thrown while interpreting results of GetFaxDescriptions API call for faxInfoOutbound FaxId {fax.FaxId}, with WF API Job Id {fax.TxApiJobId}. {ex.Message}",
                            LogSeverity.Error,
                            LogVerbocity.Silent);
                        fax.WfApiFaxResultRetrieveInfoStr = "CFT exception " + ex.Message;
                    }
                }
                else
                {
                    LogController.LogError(
                                controllerName,
                                $"GetFaxDescriptions returned an API error for faxInfoOutbound FaxId {fax.FaxId} with TxApiJobId {fax.TxApiJobId}. {faxGetResult.ErrorString} {faxGetResult.InfoString}. API call took {apiTimeMs} ms.",
                                LogSeverity.Error,
                                LogVerbocity.Silent);
                    fax.WfApiFaxResultRetrieveInfoStr = "API error " + faxGetResult.ErrorString + " " + faxGetResult.InfoString;
                }

            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, $"Error retrieving outbound fax result for fax {fax.FaxId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                fax.WfApiFaxResultRetrieveInfoStr = "CFT exception " + ex.Message;
            }
        }

        /// <summary>
        /// Returns true when any enabled action that uses the fax image is configured, either for
        /// the fax's product (FaxLine source) or for the place the fax came from: the sync source
        /// for CloudSync faxes, otherwise the drop folder of the drop file named by SourceId.
        /// </summary>
        private static bool OutboundFaxNeedsImageDownload(FaxInfoOutbound fax)
        {
            bool NeedsImageDownload = false;

            try
            {
                // The product-level lookup runs for every fax, whatever its source.
                List<OutboundActionConfig> actionConfigList = DalController.OutboundActionConfigGetBySource(fax.WfProductId, OutboundActionSourceType.FaxLine);
                foreach (OutboundActionConfig actionConfig in actionConfigList)
                {
                    if (actionConfig.Enabled && actionConfig.UseFaxImage)
                        NeedsImageDownload = true;
                }

                if (fax.SourceType == FaxSourceType.CloudSync)
                {
                    // Sync actions are not tied to a product or folder, so they are looked up
                    // under Guid.Empty.
                    actionConfigList = DalController.OutboundActionConfigGetBySource(Guid.Empty, OutboundActionSourceType.Sync);
                }
                else
                {
                    // A missing drop file record yields an empty list, so only the product-level
                    // actions decide the result.
                    DropFileInfo dropFileInfo = DalController.DropFileInfoGetById(fax.SourceId);

                    if (dropFileInfo != null)
                    {
                        actionConfigList = DalController.OutboundActionConfigGetBySource(dropFileInfo.SourceFolderConfig.Id, OutboundActionSourceType.DropFolder);
                    }
                    else
                        actionConfigList = new List<OutboundActionConfig>();
                }

                foreach (OutboundActionConfig actionConfig in actionConfigList)
                {
                    if (actionConfig.Enabled && actionConfig.UseFaxImage)
                        NeedsImageDownload = true;
                }
            }
            catch (Exception ex)
            {
                LogController.LogError(
                    controllerName,
                    $"Error determining if outbound actions require a fax image download for FaxID {fax.FaxId}. {ex.Message}",
                    LogSeverity.Error,
                    LogVerbocity.Silent);
            }

            return NeedsImageDownload;
        }
        #endregion



        #region Outbound File Download

        /// <summary>
        /// This function is designed to run as a seperate thread. It will go through the FaxInfoOutbound table until it finds all of them that have undownloaded faxfiles.  Once it has found them it will download the files, and update the pdfpath, tiffpath, for the record.
        /// </summary>
        private static void DownloadUndownloadedOutboundFaxImages()
        {
            // Runs every ten seconds over outbound rows the database reports as still needing
            // image download.
            while (true)
            {
                List<FaxInfoOutbound> undownloadedFaxes = new List<FaxInfoOutbound>();
                try
                {
                    undownloadedFaxes = DalController.FaxInfoOutboundGetUndownloadedByNode();
                    if (undownloadedFaxes.Count > 0)
                        LogController.LogInfo(
                            controllerName,
                            $"{undownloadedFaxes.Count} outbound faxes found for file download.",
                            LogSeverity.Info,
                            LogVerbocity.Everything);
                }
                catch (Exception ex)
                {
                    LogController.LogError(
                        controllerName,
                        "Error retrieving undownloaded faxes from DAL. " + ex.Message,
                        LogSeverity.Error,
                        LogVerbocity.Silent);
                }

                foreach (FaxInfoOutbound fax in undownloadedFaxes)
                {
                    // Downloads are retried until RetrieveImageThresholdDays after TxCompletedUtc.
                    // For example, with a threshold of 3 and completion Monday 10:00 UTC, attempts
                    // continue until Thursday 10:00 UTC and the next pass after that marks the fax
                    // Error.
                    if (fax.TxCompletedUtc.Value.AddDays(outboundConfig.RetrieveImageThresholdDays) > DateTime.UtcNow)
                    {
                        try
                        {
                            DownloadOutboundFaxFiles(fax);
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, $"Error downloading outbound fax files for fax FaxID {fax.FaxId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                        }
                    }
                    else
                    {
                        // fax has started but has not completed after the retry threshold, abort

                        fax.ImageDownloadStatus = ProcessStatus.Error;
                        fax.ImageDownloadStatusInfoStr = string.Format("Error downloading - Image has not downloaded in more than {0} days", outboundConfig.RetrieveImageThresholdDays);

                        // Saved directly with DalController, so the Error status and message are
                        // persisted without going through DownloadOutboundFaxFiles.
                        DalController.FaxInfoOutboundUpdate(fax);
                    }

                }
                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// This function downloads the fax files for a given outbound fax, depending on if they are needed.  If the actions don't need the pdf and tiff files, they are not downloaded.
        /// </summary>
        private static void DownloadOutboundFaxFiles(FaxInfoOutbound fax)
        {
            // Decides which formats to fetch from the enabled, image-using actions of both the
            // product and the fax's source, collected the same way as in
            // OutboundFaxNeedsImageDownload but split by file type.
            List<OutboundActionConfig> actionConfigList = new List<OutboundActionConfig>();
            bool pdfNeeded = false;
            bool tiffNeeded = false;

            actionConfigList = DalController.OutboundActionConfigGetBySource(fax.WfProductId, OutboundActionSourceType.FaxLine);
            foreach (OutboundActionConfig actionConfig in actionConfigList)
            {
                if (actionConfig.Enabled && actionConfig.UseFaxImage && actionConfig.FaxImageFileType == FileType.TIFF)
                    tiffNeeded = true;
                if (actionConfig.Enabled && actionConfig.UseFaxImage && actionConfig.FaxImageFileType == FileType.PDF)
                    pdfNeeded = true;
            }

            // Sync faxes use the product-independent sync actions, keyed by Guid.Empty; other
            // faxes use the actions of their drop folder.
            if (fax.SourceType == FaxSourceType.CloudSync)
            {
                actionConfigList = DalController.OutboundActionConfigGetBySource(Guid.Empty, OutboundActionSourceType.Sync);
            }
            else
            {
                DropFileInfo dropFileInfo = DalController.DropFileInfoGetById(fax.SourceId);

                if (dropFileInfo != null)
                {
                    actionConfigList = DalController.OutboundActionConfigGetBySource(dropFileInfo.SourceFolderConfig.Id, OutboundActionSourceType.DropFolder);
                }
                else
                    actionConfigList = new List<OutboundActionConfig>();
            }

            foreach (OutboundActionConfig actionConfig in actionConfigList)
            {
                if (actionConfig.Enabled && actionConfig.UseFaxImage && actionConfig.FaxImageFileType == FileType.TIFF)
                    tiffNeeded = true;
                if (actionConfig.Enabled && actionConfig.UseFaxImage && actionConfig.FaxImageFileType == FileType.PDF)
                    pdfNeeded = true;
            }

            // Format choice: PDF only when an action asks for PDF; TIFF when an action asks for
            // TIFF or when no action asks for PDF. So PDF plus TIFF fetches both, PDF alone
            // fetches only PDF, and no request at all still fetches TIFF.
            if (pdfNeeded)
            {
                DateTime start = DateTime.Now;
                double apiTimeMs = 0;
                try
                {
                    // PdfFromRaw is the PDF format requested from the API; the single job id is
                    // the one SendFax stored.
                    ApiResult<List<IFaxId>> faxDocResult = FaxInterface.GetFaxDocuments(wfUserId, wfPassword, fax.WfProductId, new List<IFaxId> { new SELVILOR.SDK.Models.FaxId(fax.TxApiJobId) }, FileFormat.PdfFromRaw);

                    TimeSpan ts = DateTime.Now.Subtract(start);
                    apiTimeMs = ts.TotalMilliseconds;

                    if (faxDocResult.Success)
                    {
                        LogController.LogInfo(controllerName, $"GetFaxDocuments successfully retrieved PDF fax documents for outbound fax FaxID {fax.FaxId}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                        // Takes the first FaxDesc in the result, its first file list and, below,
                        // that list's first file; anything beyond those is not saved.
                        SELVILOR.SDK.Models.FaxFileInfo fileInfo = faxDocResult.Result.OfType<FaxDesc>().First().FaxFileList[0];
                        // Files land in OutboundTempFolder\<yyyyMMdd>\<HH>\<new guid>.pdf using
                        // local time; the date and the hour are read in two separate DateTime.Now
                        // calls, and the random file name keeps concurrent downloads from
                        // overwriting each other.
                        string path = outboundConfig.OutboundTempFolder.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" + Guid.NewGuid().ToString() + ".pdf";
                        try
                        {
                            // The dated hourly folder is created on demand, since a new one is
                            // needed at least every hour.
                            if (!Directory.Exists(new FileInfo(path).Directory.FullName))
                                Directory.CreateDirectory(new FileInfo(path).Directory.FullName);
                            
                            // FileMode.Create replaces a file of the same name if one exists; the
                            // using block closes the stream even when the write throws.
                            using (FileStream File = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                File.Write(fileInfo.FaxFiles[0].FileContents, 0, fileInfo.FaxFiles[0].FileContents.Length);
                                // The path and Complete status are set only after the write
                                // returns, so a failed write leaves both untouched and the fax is
                                // tried again on a later pass.
                                fax.ImagePdfPath = path;
                                fax.ImageDownloadStatus = ProcessStatus.Complete;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, string.Format("Error writing outbound temp file {0} for fax FaxId {1}. {2}", path, fax.FaxId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetFaxDocuments returned an API error on fax FaxId {fax.FaxId} ApiJobId {fax.TxApiJobId}. {faxDocResult.ErrorString} {faxDocResult.InfoString} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, $"GetFaxDocuments API call threw error on fax faxID {fax.FaxId}. {ex.Message} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
            }

            // The TIFF branch runs independently of the PDF branch, so a PDF failure does not stop
            // a TIFF download.
            if (tiffNeeded || !pdfNeeded)
            {
                DateTime start = DateTime.Now;
                double apiTimeMs = 0;

                try
                {
                    ApiResult<List<IFaxId>> faxDocResult = FaxInterface.GetFaxDocuments(wfUserId, wfPassword, fax.WfProductId, new List<IFaxId> { new SELVILOR.SDK.Models.FaxId(fax.TxApiJobId) }, FileFormat.Tiff);

                    TimeSpan ts = DateTime.Now.Subtract(start);
                    apiTimeMs = ts.TotalMilliseconds;

                    if (faxDocResult.Success)
                    {
                        LogController.LogInfo(controllerName, $"GetFaxDocuments successfully retrieved TIFF fax documents for outbound fax FaxID {fax.FaxId}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                        SELVILOR.SDK.Models.FaxFileInfo fileInfo = faxDocResult.Result.OfType<FaxDesc>().First().FaxFileList[0];
                        string path = outboundConfig.OutboundTempFolder.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" + Guid.NewGuid().ToString() + ".tiff";
                        try
                        {
                            if (!Directory.Exists(new FileInfo(path).Directory.FullName))
                                Directory.CreateDirectory(new FileInfo(path).Directory.FullName);

                            using (FileStream File = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                // A TIFF success sets the status to Complete even if the PDF
                                // download above failed, so one successful format is enough to end
                                // the download retries.
                                File.Write(fileInfo.FaxFiles[0].FileContents, 0, fileInfo.FaxFiles[0].FileContents.Length);
                                fax.ImageTiffPath = path;
                                fax.ImageDownloadStatus = ProcessStatus.Complete;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, string.Format("Error writing outbound temp file {0} for fax FaxId {1}. {2}", path, fax.FaxId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetFaxDocuments returned an API error on fax FaxId {fax.FaxId} ApiJobId {fax.TxApiJobId}. {faxDocResult.ErrorString} {faxDocResult.InfoString} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, $"GetFaxDocuments API call threw error on fax FaxId {fax.FaxId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                }
            }


            // The record is always saved, even when both downloads failed, so any path or status
            // set above is kept; a database error is only logged.
            try
            {
                DalController.FaxInfoOutboundUpdate(fax);
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, $"Error updating download status in DAL for fax FaxID {fax.FaxId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
            }
        }

        #endregion



        #region SyncOutboundFaxes
        /// <summary>
        /// Finds outbound faxes that the API holds in the Complete_Sent_GotResult state for this
        /// application, creates local records for them, and changes their state so the same query
        /// no longer returns them. It runs every sixty seconds with the sync config's own
        /// credentials.
        /// </summary>
        public static void SyncOutboundFaxes()
        {
            while (true)
            {
                try
                {
                    // Stays null when the API call throws; reading Success on it below then
                    // throws, the outer catch logs that, and the loop sleeps and tries again.
                    ApiResult<List<ProductItem>> productGetResult = null;
                    DateTime start = DateTime.Now;
                    double apiTimeMs = 0;

                    try
                    {
                        // Searches from the configured SyncStartDateUtc up to the current time, so
                        // faxes sent before that date are never synced.
                        productGetResult = FaxManagementInterface.GetProductsByStatus(outboundSyncConfig.WfUser, outboundSyncConfig.WfPassword, applicationName, ApplicationState.Complete_Sent_GotResult, Direction.Outbound, outboundSyncConfig.SyncStartDateUtc, DateTime.UtcNow, false, false);

                        TimeSpan ts = DateTime.Now.Subtract(start);
                        apiTimeMs = ts.TotalMilliseconds;
                    }
                    catch (Exception ex)
                    {
                        LogController.LogError(controllerName, "GetProductsByStatus API call threw exception. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                    }

                    if (productGetResult.Success)
                    {
                        if (productGetResult.Result.Count > 0)
                            LogController.LogInfo(controllerName, $"GetProductsByStatus API call found {productGetResult.Result.Count} products with faxes for outbound syncing. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                        foreach (ProductItem product in productGetResult.Result)
                        {
                            ApiResult<List<FaxDesc>> faxDescListResult = null;
                            try
                            {
                                start = DateTime.Now;
                                // Queried per product with the same state and date range as the
                                // product query, so only faxes still in Complete_Sent_GotResult
                                // come back.
                                faxDescListResult = FaxManagementInterface.GetFaxesByStatus(outboundSyncConfig.WfUser, outboundSyncConfig.WfPassword, product.Id, applicationName, ApplicationState.Complete_Sent_GotResult, Direction.Outbound, outboundSyncConfig.SyncStartDateUtc, DateTime.UtcNow, 100, false, false);

                                TimeSpan ts = DateTime.Now.Subtract(start);
                                apiTimeMs = ts.TotalMilliseconds;

                                if (faxDescListResult.Success)
                                {
                                    if (faxDescListResult.Result.Count > 0)
                                        LogController.LogInfo(controllerName, $"GetFaxesByStatus found {faxDescListResult.Result.Count} faxes for outbound syncing for product {product.Id.ToString()}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                                    foreach (FaxDesc faxDesc in faxDescListResult.Result)
                                    {

                                        try
                                        {
                                            // Only faxes with a final status are synced; others
                                            // stay in the API's result state and are found again
                                            // on a later pass.
                                            if (faxDesc.FaxStatus.In(new FaxStatus[] { FaxStatus.Completed, FaxStatus.Error, FaxStatus.Failed }))
                                            {
                                                // Builds a local record as if the fax had been
                                                // submitted and checked by this service, with both
                                                // submit and result statuses set to Complete, so
                                                // only image download and actions remain for it.
                                                FaxInfoOutbound newFax = new FaxInfoOutbound();

                                                newFax.WfApiFaxResultRetrieveUtc = DateTime.UtcNow;
                                                // Reuses the duration of the GetFaxesByStatus call
                                                // for every fax in that response, because no per-fax
                                                // result call is made.
                                                newFax.WfApiFaxResultRetrieveTimeMs = Convert.ToInt32(ts.TotalMilliseconds);

                                                // The local FaxId is new on every pass, while
                                                // TxApiJobId ties the record to the API's fax.
                                                newFax.FaxId = Guid.NewGuid();
                                                newFax.TxApiJobId = faxDesc.Id;
                                                newFax.TxTotalPages = faxDesc.PageCount;
                                                newFax.TermCsid = faxDesc.FaxCallInfoList[0].TermCSID;
                                                newFax.TxResultStatus = faxDesc.FaxCallInfoList[0].CallResult;
                                                newFax.TxCompletedUtc = faxDesc.FaxCallInfoList[0].CompletedUTC;
                                                newFax.TermNumber = faxDesc.FaxCallInfoList[0].TermNumber;
                                                newFax.OrigCsid = faxDesc.FaxCallInfoList[0].OrigCSID;
                                                newFax.OrigNumber = faxDesc.FaxCallInfoList[0].OrigNumber;
                                                newFax.WfProductId = product.Id;
                                                // The API's login id for the fax is stored as the
                                                // record's user.
                                                newFax.WfUserId = faxDesc.LoginId;
                                                newFax.WfApiFaxSendSubmitStatus = ProcessStatus.Complete;
                                                newFax.WfApiFaxResultRetrieveStatus = ProcessStatus.Complete;
                                                // The print and notification flags come from the
                                                // sync config, with their statuses set to Incomplete
                                                // so later stages handle them.
                                                newFax.PrintResult = outboundSyncConfig.PrintResult;
                                                newFax.PrintResultStatus = ProcessStatus.Incomplete;
                                                newFax.CreateNotificationFile = outboundSyncConfig.CreateNotificationFile;
                                                newFax.NotificationFileStatus = ProcessStatus.Incomplete;
                                                newFax.SourceType = FaxSourceType.CloudSync;
                                                newFax.CreatedUtc = DateTime.UtcNow;
                                                newFax.GetImages = OutboundFaxNeedsImageDownload(newFax);

                                                // The claim's result is only used for logging; a
                                                // zero return is not treated as an error, and the
                                                // existence check below decides whether the state is
                                                // changed.
                                                if (DalController.FaxInfoOutboundClaim(newFax) > 0)
                                                    LogController.LogInfo(controllerName, "Successfully outbound synced fax " + newFax.TxApiJobId.ToString() + ".", LogSeverity.Info, LogVerbocity.Everything);

                                                try
                                                {
                                                    // The state is changed only when a local row with
                                                    // this API id exists, whether written by this claim
                                                    // or by an earlier one. Moving the fax out of
                                                    // Complete_Sent_GotResult keeps the next
                                                    // GetFaxesByStatus call from returning it; if no row
                                                    // exists, the fax is offered again next pass.
                                                    if (DalController.FaxInfoOutboundGetByApiId(faxDesc.Id).Count > 0)
                                                    {
                                                        ApiResult<bool> setFaxAppStateResult = null;
                                                        start = DateTime.Now;

                                                        newFax.WfApiSyncStateInfoStr = null;
                                                        newFax.WfApiSyncStateUtc = DateTime.UtcNow;
                                                        newFax.WfApiSyncStateTimeMs = null;
                                                        // Uses the sync credentials and sets the
                                                        // Claimed_Synced state, which differs from the
                                                        // SyncSkip state SendUnsentFaxes sets for faxes this
                                                        // service submitted itself.
                                                        setFaxAppStateResult = FaxManagementInterface.SetFaxApplicationState(outboundSyncConfig.WfUser, outboundSyncConfig.WfPassword, faxDesc.Id, applicationName, ApplicationState.CloudFaxToolkit_Sent_GotResult_Claimed_Synced);

                                                        ts = DateTime.Now.Subtract(start);
                                                        apiTimeMs = ts.TotalMilliseconds;
                                                        newFax.WfApiSyncStateTimeMs = Convert.ToInt32(apiTimeMs);

                                                        // Success needs both the API success flag and a true
                                                        // result, as in the send loop.
                                                        if (setFaxAppStateResult.Success && setFaxAppStateResult.Result)
                                                            LogController.LogInfo(controllerName, $"SetFaxApplicationState set state to synced for outbound synced fax {newFax.FaxId.ToString()}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                                                        else
                                                        {
                                                            LogController.LogError(controllerName, $"SetFaxApplicationState returned an API error while setting state for outbound synced fax {newFax.FaxId.ToString()}. {setFaxAppStateResult.ErrorString} {setFaxAppStateResult.InfoString} API call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                                                            newFax.WfApiSyncStateInfoStr = "API error " + setFaxAppStateResult.ErrorString + " " + setFaxAppStateResult.InfoString + ".";
                                                        }

                                                        // Saves the sync-state fields through the wrapper so
                                                        // a database error does not end this product's loop.
                                                        faxInfoOutboundDalUpdate(newFax);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogController.LogError(controllerName, $"Error setting sync state for fax desc Id {faxDesc.Id}.  {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                                                    newFax.WfApiSyncStateInfoStr = "CFT exception " + ex.Message;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception while reading the description,
                                            // including a missing call-info entry, skips only this
                                            // fax; the remaining faxes of the product are still
                                            // processed.
                                            LogController.LogError(controllerName, $"Error creating FaxInfoOutbound object for fax desc Id {faxDesc.Id}.  {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                                        }
                                    }
                                }
                                else
                                    LogController.LogError(controllerName, $"GetFaxesByStatus returned an API error while retrieving outbound faxes to be synced for product {product.Id}. {faxDescListResult.ErrorString} {faxDescListResult.InfoString} API call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                            }
                            catch (Exception ex)
                            {
                                LogController.LogError(controllerName, "GetFaxesByStatus API call threw error:  " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                            }
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetProductsByStatus returned an API error while retrieving products with outbound faxes to be synced. {productGetResult.ErrorString} {productGetResult.InfoString} API call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Outbound fax sync threw error:  " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                }
                // Sleeps even after an error, so a persistent API failure produces one error log
                // per minute.
                Thread.Sleep(60000);
            }
        }
        #endregion

        #region Retreiving Inbound Faxes
        /// <summary>
        /// This function runs as a thread, and continuously retrieves inbound faxes from the API, and then updates the DAL table
        /// to have a corresponding row for it.
        /// </summary>
        public static void RetrieveInboundFaxesFromAPI()
        {
            // Claims inbound faxes that the API holds in Complete_Received_GotResult for this
            // application, received after the configured DownloadAfterUtc, and marks them synced;
            // it runs every sixty seconds with the inbound config's credentials.
            while (true)
            {
                ApiResult<List<ProductItem>> productGetResult = null;
                DateTime start = DateTime.Now;
                double apiTimeMs = 0;

                try
                {
                    try
                    {
                        // The end date is null, so every fax from DownloadAfterUtc onward is
                        // included.
                        productGetResult = FaxManagementInterface.GetProductsByStatus(inboundConfig.WfApiUser, inboundConfig.WfApiPassword, applicationName, ApplicationState.Complete_Received_GotResult, Direction.Inbound, inboundConfig.DownloadAfterUtc, null, true, false);

                        TimeSpan ts = DateTime.Now.Subtract(start);
                        apiTimeMs = ts.TotalMilliseconds;
                    }
                    catch (Exception ex)
                    {
                        LogController.LogError(controllerName, "GetProductsByStatus API call threw error. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                    }
                    // If the call above threw, productGetResult is null and reading Success throws
                    // into the outer catch, which logs it before the loop sleeps.
                    if (productGetResult.Success)
                    {
                        if (productGetResult.Result.Count > 0)
                        {
                            LogController.LogInfo(controllerName, $"GetProductsByStatus found {productGetResult.Result.Count} products with inbound faxes. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                            foreach (ProductItem product in productGetResult.Result)
                            {
                                try
                                {
                                    start = DateTime.Now;
                                    // The date range and state match the product query, so only
                                    // faxes not yet moved out of Complete_Received_GotResult are
                                    // returned.
                                    ApiResult<List<FaxDesc>> faxDescListResult = FaxManagementInterface.GetFaxesByStatus(inboundConfig.WfApiUser, inboundConfig.WfApiPassword, product.Id, applicationName, ApplicationState.Complete_Received_GotResult, Direction.Inbound, inboundConfig.DownloadAfterUtc, null, 1000, true, false);
                                    apiTimeMs = DateTime.Now.Subtract(start).TotalMilliseconds;
                                    if (faxDescListResult.Success)
                                    {
                                        if (faxDescListResult.Result.Count > 0)
                                        {
                                            LogController.LogInfo(controllerName, $"GetFaxesByStatus found {faxDescListResult.Result.Count} inbound faxes to retrieve for product {product.Id.ToString()}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                                            foreach (FaxDesc faxDesc in faxDescListResult.Result)
                                            {
                                                // The record starts with image download and action
                                                // creation Incomplete, so
                                                // DownloadUndownloadedFaxFiles and later stages pick
                                                // it up.
                                                FaxInfoInbound inboundFaxInfo = new FaxInfoInbound();

                                                // The API id doubles as the inbound record's key,
                                                // which the existence check below uses.
                                                inboundFaxInfo.WfApiId = faxDesc.Id;
                                                inboundFaxInfo.WfProductId = product.Id;
                                                // Call details come from the first call-info entry
                                                // only.
                                                inboundFaxInfo.OrigCsid = faxDesc.FaxCallInfoList[0].OrigCSID;
                                                inboundFaxInfo.OrigNumber = faxDesc.FaxCallInfoList[0].OrigNumber;
                                                inboundFaxInfo.TxReceivedUtc = faxDesc.FaxCallInfoList[0].CompletedUTC;
                                                inboundFaxInfo.TxResultStatus = faxDesc.FaxCallInfoList[0].CallResult;
                                                inboundFaxInfo.ImageDownloadStatus = ProcessStatus.Incomplete;
                                                inboundFaxInfo.ActionsCreatedStatus = ProcessStatus.Incomplete;
                                                inboundFaxInfo.TxTotalPages = faxDesc.PageCount;
                                                inboundFaxInfo.TermNumber = faxDesc.FaxCallInfoList[0].TermNumber;
                                                // Records when this node claimed the fax.
                                                inboundFaxInfo.NodeClaimUtc = DateTime.UtcNow;

                                                int insertSucceeded = 0;
                                                try
                                                {
                                                    // A claim exception is logged only as a warning and
                                                    // treated like a claim that inserted nothing;
                                                    // processing continues with the existence check.
                                                    insertSucceeded = DalController.FaxInfoInboundClaim(inboundFaxInfo);
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogController.LogWarning(controllerName, string.Format("Claim for Inbound Fax {0} threw error {1}.", inboundFaxInfo.WfApiId, ex.Message), LogSeverity.Warning, LogVerbocity.Quiet);
                                                }

                                                if (insertSucceeded > 0)
                                                {
                                                    LogController.LogInfo(controllerName, string.Format("Claimed inbound fax {0}.", inboundFaxInfo.WfApiId), LogSeverity.Info, LogVerbocity.Everything);
                                                }

                                                try
                                                {
                                                    // The state is changed only when a local row for
                                                    // this API id exists, so a fax whose claim failed
                                                    // stays in the queried state and is retried on the
                                                    // next pass.
                                                    if (DalController.FaxInfoInboundGetById(inboundFaxInfo.WfApiId) != null)
                                                    {
                                                        try
                                                        {
                                                            start = DateTime.Now;
                                                            // Moves the fax to
                                                            // Received_GotResult_Claimed_Synced, which is
                                                            // outside the state the queries above ask for, so
                                                            // later passes no longer return it.
                                                            ApiResult<bool> setFaxStateResult = FaxManagementInterface.SetFaxApplicationState(inboundConfig.WfApiUser, inboundConfig.WfApiPassword, faxDesc.Id, applicationName, ApplicationState.CloudFaxToolkit_Received_GotResult_Claimed_Synced);

                                                            apiTimeMs = DateTime.Now.Subtract(start).TotalMilliseconds;

                                                            if (setFaxStateResult.Success && setFaxStateResult.Result)
                                                                LogController.LogInfo(controllerName, $"SetFaxApplicationState successfully set Inbound Fax {inboundFaxInfo.WfApiId} state to synced. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                                                            else
                                                                LogController.LogError(controllerName, $"SetFaxApplicationState API call unsuccessful for Inbound Fax {inboundFaxInfo.WfApiId}. {setFaxStateResult.ErrorString} {setFaxStateResult.InfoString} API call took {apiTimeMs} ms", LogSeverity.Error, LogVerbocity.Silent);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            LogController.LogError(controllerName, $"SetFaxApplicationState API call threw error for Inbound Fax {inboundFaxInfo.WfApiId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogController.LogError(controllerName, $"Error retrieving {inboundFaxInfo.WfApiId} from FaxInfoInbound DAL. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                                                }
                                            }
                                        }
                                    }
                                    else
                                        LogController.LogError(controllerName, $"GetFaxesByStatus API call unsuccessful for Product {product.Id}. {faxDescListResult.ErrorString} {faxDescListResult.InfoString} API call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                                }
                                catch (Exception ex)
                                {
                                    LogController.LogError(controllerName, $"GetFaxesByStatus API call threw error for Product {product.Id}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                                }
                            }
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetProductsByStatus API call was unsuccessful. {productGetResult.ErrorString} {productGetResult.InfoString} API call took {apiTimeMs} ms", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error retrieving inbound fax list from API. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                }
                // Sleeps even after an error, giving one attempt per minute.
                Thread.Sleep(60000);
            }
        }

        #endregion

        #region Downloading Inbound Fax Files

        /// <summary>
        /// This function is designed to run as a seperate thread.  Every 10 seconds it goes through the FaxInfoInbound entity table,
        /// to get a list of faxes that have not downloaded the actual fax image, and then uses the FaxInterface dll to 
        /// download the files to their appropriate paths(if they need to be downloaded).
        /// </summary>
        public static void DownloadUndownloadedFaxFiles()
        {
            // Runs every ten seconds over inbound rows the database reports as still needing image
            // download.
            while (true)
            {
                List<FaxInfoInbound> undownloadedFaxes = new List<FaxInfoInbound>();
                try
                {
                    undownloadedFaxes = DalController.FaxInfoInboundGetUndownloadedByNode();
                    if (undownloadedFaxes.Count > 0)
                        LogController.LogInfo(controllerName, $"{undownloadedFaxes.Count} inbound faxes found for file download.", LogSeverity.Info, LogVerbocity.Everything);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error retrieving undownloaded faxes from DAL. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
                }

                foreach (FaxInfoInbound fax in undownloadedFaxes)
                {
                    // Downloads are retried until RetrieveImageThresholdDays after TxReceivedUtc;
                    // for example, with a threshold of 2 and a fax received Tuesday 08:00 UTC,
                    // attempts stop after Thursday 08:00 UTC and the record is marked Error.
                    if (fax.TxReceivedUtc.Value.AddDays(inboundConfig.RetrieveImageThresholdDays) > DateTime.UtcNow)
                        DownloadInboundFaxFiles(fax);
                    else
                    {
                        // Download has not completed within the retry threshold, abort

                        fax.ImageDownloadStatus = ProcessStatus.Error;
                        fax.ImageDownloadInfoStr = $"Error downloading - Image has not downloaded in more than {inboundConfig.RetrieveImageThresholdDays} days";

                        // The Error status is saved at once so the fax leaves the undownloaded
                        // set, assuming the database query excludes Error rows.
                        DalController.FaxInfoInboundUpdate(fax);
                    }
                }
                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Used to download the files to the appropriate paths, given a fax.
        /// </summary>
        public static void DownloadInboundFaxFiles(FaxInfoInbound faxInfo)
        {
            // The formats to fetch come from the enabled inbound actions configured for the fax's
            // terminating number.
            List<InboundActionConfig> actionConfigList = new List<InboundActionConfig>();
            bool pdfNeeded = false;
            bool tiffNeeded = false;
            bool tiffG4Needed = false;
            try
            {
                // Disabled actions are filtered out here; if the lookup throws, the list stays
                // empty and the rules below fall back to a plain TIFF download.
                actionConfigList = DalController.InboundActionConfigGetByTermFaxNumber(faxInfo.TermNumber).Where(i => i.Enabled).ToList();
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, "Error retrieving action configuration from DAL for number " + faxInfo.TermNumber + ". " + ex.Message, LogSeverity.Error, LogVerbocity.Silent);
            }
            foreach (InboundActionConfig actionConfig in actionConfigList)
            {
                // One action can set only one flag, but several actions together can set any
                // combination of the three.
                if (actionConfig.ActionFileType == FileType.PDF)
                    pdfNeeded = true;
                if (actionConfig.ActionFileType == FileType.TIFF)
                    tiffNeeded = true;
                if (actionConfig.ActionFileType == FileType.TIFFG4)
                    tiffG4Needed = true;
            }
            // Format choice: PDF when any action wants PDF; then TIFFG4 when any action wants it,
            // otherwise plain TIFF when an action wants TIFF or none wants PDF. So TIFFG4 replaces
            // plain TIFF, and with no matching actions a plain TIFF is still fetched.
            if (pdfNeeded)
            {
                DateTime start = DateTime.Now;
                double apiTimeMs = 0;
                try
                {
                    ApiResult<List<IFaxId>> faxDocResult = FaxInterface.GetFaxDocuments(inboundConfig.WfApiUser, inboundConfig.WfApiPassword, faxInfo.WfProductId, new List<IFaxId> { new SELVILOR.SDK.Models.FaxId(faxInfo.WfApiId) }, FileFormat.PdfFromRaw);

                    TimeSpan ts = DateTime.Now.Subtract(start);
                    apiTimeMs = ts.TotalMilliseconds;

                    if (faxDocResult.Success)
                    {
                        LogController.LogInfo(controllerName, $"GetFaxDocuments successfully retrieved PDF fax documents for inbound fax WfApiId {faxInfo.WfApiId}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                        SELVILOR.SDK.Models.FaxFileInfo fileInfo = faxDocResult.Result.OfType<FaxDesc>().First().FaxFileList[0];
                        // Files land in InboundTemp\<yyyyMMdd>\<HH>\<new guid>.pdf using local
                        // time, with the hourly folder created on demand below.
                        string path = inboundConfig.InboundTemp.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" + Guid.NewGuid().ToString() + ".pdf";
                        try
                        {
                            if (!Directory.Exists(new FileInfo(path).Directory.FullName))
                                Directory.CreateDirectory(new FileInfo(path).Directory.FullName);

                            using (FileStream File = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                File.Write(fileInfo.FaxFiles[0].FileContents, 0, fileInfo.FaxFiles[0].FileContents.Length);
                                // The path and Complete status are set only after a successful
                                // write; otherwise the record is left as it was for a later retry.
                                faxInfo.ImagePathPdf = path;
                                faxInfo.ImageDownloadStatus = ProcessStatus.Complete;    
                            }
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, string.Format("Error writing inbound temp file {0} for fax {1}. {2}", path, faxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetFaxDocuments returned an API error on fax {faxInfo.WfApiId}. {faxDocResult.ErrorString} {faxDocResult.InfoString} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, $"GetFaxDocuments API call threw error on fax {faxInfo.WfApiId}. {ex.Message} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
            }
            // TIFFG4 and plain TIFF are exclusive: when both are requested only TIFFG4 is fetched,
            // and either way the file path goes into ImagePathTiff.
            if (tiffG4Needed)
            {
                DateTime start = DateTime.Now;
                double apiTimeMs = 0;
                try
                {
                    ApiResult<List<IFaxId>> faxDocResult = FaxInterface.GetFaxDocuments(inboundConfig.WfApiUser, inboundConfig.WfApiPassword, faxInfo.WfProductId, new List<IFaxId> { new SELVILOR.SDK.Models.FaxId(faxInfo.WfApiId) }, FileFormat.TiffG4);

                    TimeSpan ts = DateTime.Now.Subtract(start);
                    apiTimeMs = ts.TotalMilliseconds;

                    if (faxDocResult.Success)
                    {
                        LogController.LogInfo(controllerName, $"GetFaxDocuments successfully retrieved TIFFG4 fax documents for inbound fax WfApiId {faxInfo.WfApiId}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                        SELVILOR.SDK.Models.FaxFileInfo fileInfo = faxDocResult.Result.OfType<FaxDesc>().First().FaxFileList[0];
                        // TIFFG4 files use the same .tiff extension as plain TIFF files.
                        string path = inboundConfig.InboundTemp.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" + Guid.NewGuid().ToString() + ".tiff";
                        try
                        {
                            if (!Directory.Exists(new FileInfo(path).Directory.FullName))
                                Directory.CreateDirectory(new FileInfo(path).Directory.FullName);

                            using (FileStream File = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                File.Write(fileInfo.FaxFiles[0].FileContents, 0, fileInfo.FaxFiles[0].FileContents.Length);
                                // A TIFFG4 success marks the download Complete even if the PDF
                                // download failed.
                                faxInfo.ImagePathTiff = path;
                                faxInfo.ImageDownloadStatus = ProcessStatus.Complete;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, string.Format("Error writing inbound temp file {0} for fax {1}. {2}", path, faxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetFaxDocuments returned an API error on fax {faxInfo.WfApiId}. {faxDocResult.ErrorString} {faxDocResult.InfoString} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, $"GetFaxDocuments API call threw error on fax {faxInfo.WfApiId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                }
            }
            else if (tiffNeeded || !(pdfNeeded))
            {
                DateTime start = DateTime.Now;
                double apiTimeMs = 0;
                try
                {
                    ApiResult<List<IFaxId>> faxDocResult = FaxInterface.GetFaxDocuments(inboundConfig.WfApiUser, inboundConfig.WfApiPassword, faxInfo.WfProductId, new List<IFaxId> { new SELVILOR.SDK.Models.FaxId(faxInfo.WfApiId) }, FileFormat.Tiff);

                    TimeSpan ts = DateTime.Now.Subtract(start);
                    apiTimeMs = ts.TotalMilliseconds;

                    if (faxDocResult.Success)
                    {
                        LogController.LogInfo(controllerName, $"GetFaxDocuments successfully retrieved TIFF fax documents for inbound fax WfApiId {faxInfo.WfApiId}. API call took {apiTimeMs} ms.", LogSeverity.Info, LogVerbocity.Everything);
                        SELVILOR.SDK.Models.FaxFileInfo fileInfo = faxDocResult.Result.OfType<FaxDesc>().First().FaxFileList[0];
                        string path = inboundConfig.InboundTemp.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" + Guid.NewGuid().ToString() + ".tiff";
                        try
                        {
                            if (!Directory.Exists(new FileInfo(path).Directory.FullName))
                                Directory.CreateDirectory(new FileInfo(path).Directory.FullName);

                            using (FileStream File = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                File.Write(fileInfo.FaxFiles[0].FileContents, 0, fileInfo.FaxFiles[0].FileContents.Length);
                                faxInfo.ImagePathTiff = path;
                                faxInfo.ImageDownloadStatus = ProcessStatus.Complete;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, string.Format("Error writing inbound temp file {0} for fax {1}. {2}", path, faxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
                        }
                    }
                    else
                        LogController.LogError(controllerName, $"GetFaxDocuments returned an API error on fax {faxInfo.WfApiId}. {faxDocResult.ErrorString} {faxDocResult.InfoString} Api call took {apiTimeMs} ms.", LogSeverity.Error, LogVerbocity.Silent);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, $"GetFaxDocuments API call threw error on fax {faxInfo.WfApiId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
                }
            }          

            // The record is always saved so that paths and status from any successful download are
            // kept; a database error is only logged.
            try
            {
                DalController.FaxInfoInboundUpdate(faxInfo);
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, $"Error updating download status in DAL for fax {faxInfo.WfApiId}. {ex.Message}", LogSeverity.Error, LogVerbocity.Silent);
            }


        }

        #endregion

        #region Action Support Functions

        /// <summary>
        /// Replaces merge fields in a string with the corresponding outbound fax transmssion variables given a faxinfo.
        /// </summary>
        public static string ReplaceMergeFieldsOutbound(string contents, FaxInfoOutbound faxInfo)
        {
            // Null or empty input returns an empty string, never null.
            if (string.IsNullOrEmpty(contents))
                return "";

            string outputLine = contents;
            try
            {
                // Each name found between braces is looked up and every occurrence is replaced.
                // For example "Fax to {TermNumber}: {TxStatus}" with a successful fax to 555
                // becomes "Fax to 555: Success"; unknown names are replaced by an empty string.
                List<string> fieldsFound = FileParserHelper.GetMergeFields(contents, "{", "}");
                foreach (string fieldName in fieldsFound)
                {
                    outputLine = outputLine.Replace("{" + fieldName + "}", FaxTxPropertyLookupOutbound(fieldName, faxInfo));
                }
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, string.Format("Error replacing merge fields for outbound fax {0}. {1}.", faxInfo.FaxId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
            }
            return outputLine;
        }

        /// <summary>
        /// Replaces merge fields in a string for an inbound fax.
        /// </summary>
        public static string ReplaceMergeFieldsInbound(string contents, FaxInfoInbound faxInfo)
        {
            // Null or empty input returns an empty string.
            if (string.IsNullOrEmpty(contents))
                return "";

            string outputLine = contents;
            try
            {
                // Works like the outbound version but resolves names through the inbound lookup,
                // which knows FaxId and the received-time fields instead of the completed-time and
                // MFP fields.
                List<string> fieldsFound = FileParserHelper.GetMergeFields(contents, "{", "}");
                foreach (string fieldName in fieldsFound)
                {
                    outputLine = outputLine.Replace("{" + fieldName + "}", FaxTxPropertyLookupInbound(fieldName, faxInfo));
                }
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, string.Format("Error replacing merge fields for inbound fax {0}. {1}.", faxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent);
            }
            return outputLine;
        }

        /// <summary>
        /// Translates a merge field name to an outbound fax transmission variable.
        /// </summary>
        public static string FaxTxPropertyLookupOutbound(string propertyName, FaxInfoOutbound faxInfo)
        {
            // The switch is case-sensitive and unknown names fall through to the empty string.
            string output = "";
            switch (propertyName)
            {
                case "TxStatus":
                    // Only Success reports "Success"; every other result, including Unknown and
                    // Sending, reports "Failure".
                    if (faxInfo.TxResultStatus == CallResult.Success)
                        output = "Success";
                    else
                        output = "Failure";
                    break;
                case "TxFailureReason":
                    // Success yields an empty reason, and a result not listed here leaves the
                    // empty default.
                    switch (faxInfo.TxResultStatus)
                    {
                        case CallResult.BadNumber:
                            output = "Bad number";
                            break;
                        case CallResult.Busy:
                            output = "Busy";
                            break;
                        case CallResult.Cancelled:
                            output = "Cancelled";
                            break;
                        case CallResult.ConnectionIterrupt:
                            output = "Connection Interrupt";
                            break;
                        case CallResult.Failed:
                            output = "Failed";
                            break;
                        case CallResult.InvalidNumber:
                            output = "Invalid Number";
                            break;
                        case CallResult.NoAnswer:
                            output = "No Answer";
                            break;
                        case CallResult.NoFaxDevice:
                            output = "No Fax Device";
                            break;
                        case CallResult.Removed:
                            output = "Removed";
                            break;
                        case CallResult.Sending:
                            output = "Sending";
                            break;
                        case CallResult.Success:
                            output = "";
                            break;
                        case CallResult.Unknown:
                            output = "Unknown";
                            break;
                    }
                    break;
                case "TxCompletedUtc":
                    // A null completion time gives an empty string; otherwise the text follows the
                    // current culture's date format.
                    output = faxInfo.TxCompletedUtc.ToString();
                    break;
                case "TxCompletedServerTime":
                    // Adds the server's current UTC offset rounded to whole hours; Convert.ToInt32
                    // rounds halves to even, so an offset of +5.5 hours adds 6. The offset is read
                    // now, not at the time the fax completed.
                    int hours =
                           Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);
                    // Round-trips the value through culture-formatted text; a null completion time
                    // gives an empty string, DateTime.Parse then throws, and the caller's catch
                    // stops further replacements.
                    DateTime date = DateTime.Parse(faxInfo.TxCompletedUtc.ToString());
                    date = date.AddHours(hours);
                    // Twelve-hour clock with AM/PM, for example 03/07/2021 02:05:09 PM style
                    // output.
                    output = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    break;
                case "OrigNumber":
                    output = faxInfo.OrigNumber;
                    break;
                case "TermNumber":
                    output = faxInfo.TermNumber;
                    break;
                case "OrigCSID":
                    output = faxInfo.OrigCsid;
                    break;
                case "TermCSID":
                    output = faxInfo.TermCsid;
                    break;
                case "TxTotalPages":
                    // A null page count gives an empty string.
                    output = faxInfo.TxTotalPages.ToString();
                    break;
                case "Custom1":
                    output = faxInfo.Custom1;
                    break;
                case "Custom2":
                    output = faxInfo.Custom2;
                    break;
                case "Custom3":
                    output = faxInfo.Custom3;
                    break;
                case "Custom4":
                    output = faxInfo.Custom4;
                    break;
                case "Custom5":
                    output = faxInfo.Custom5;
                    break;
                case "Custom6":
                    output = faxInfo.Custom6;
                    break;
                case "Custom7":
                    output = faxInfo.Custom7;
                    break;
                case "Custom8":
                    output = faxInfo.Custom8;
                    break;
                case "Custom9":
                    output = faxInfo.Custom9;
                    break;
                case "Custom10":
                    output = faxInfo.Custom10;
                    break;
                case "MfpIp":
                    output = faxInfo.MfpIp;
                    break;
                case "MfpName":
                    output = faxInfo.MfpName;
                    break;
            }
            // Null values read from string properties are turned into an empty string so the
            // caller's Replace never receives null.
            if (output == null)
                output = "";
            return output;
        }

        /// <summary>
        /// Translates a merge field name to an inbound fax transmission variable.
        /// </summary>
        public static string FaxTxPropertyLookupInbound(string propertyName, FaxInfoInbound faxInfo)
        {
            // Unknown names and names that only the outbound lookup knows, such as MfpIp, return
            // an empty string here.
            string output = "";
            switch (propertyName)
            {
                case "TxStatus":
                    // Any result other than Success, including Unknown, gives "Failure".
                    if (faxInfo.TxResultStatus == CallResult.Success)
                        output = "Success";
                    else
                        output = "Failure";
                    break;
                case "TxFailureReason":
                    switch (faxInfo.TxResultStatus)
                    {
                        case CallResult.BadNumber:
                            output = "Bad number";
                            break;
                        case CallResult.Busy:
                            output = "Busy";
                            break;
                        case CallResult.Cancelled:
                            output = "Cancelled";
                            break;
                        case CallResult.ConnectionIterrupt:
                            output = "Connection Interrupt";
                            break;
                        case CallResult.Failed:
                            output = "Failed";
                            break;
                        case CallResult.InvalidNumber:
                            output = "Invalid Number";
                            break;
                        case CallResult.NoAnswer:
                            output = "No Answer";
                            break;
                        case CallResult.NoFaxDevice:
                            output = "No Fax Device";
                            break;
                        case CallResult.Removed:
                            output = "Removed";
                            break;
                        case CallResult.Sending:
                            output = "Sending";
                            break;
                        case CallResult.Success:
                            output = "";
                            break;
                        case CallResult.Unknown:
                            output = "Unknown";
                            break;
                    }
                    break;
                case "TxReceivedUtc":
                    output = faxInfo.TxReceivedUtc.ToString();
                    break;
                case "TxReceivedServerTime":
                    // Same conversion as the outbound completed-time field: the current offset
                    // rounded to whole hours is added to the received UTC time.
                    int hours =
                    Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);
                    // A null received time makes DateTime.Parse throw, which
                    // ReplaceMergeFieldsInbound catches.
                    DateTime date = DateTime.Parse(faxInfo.TxReceivedUtc.ToString());
                    date = date.AddHours(hours);
                    output = date.ToString("MM/dd/yyyy hh:mm:ss tt");
                    break;
                case "OrigNumber":
                    output = faxInfo.OrigNumber;
                    break;
                case "TermNumber":
                    output = faxInfo.TermNumber;
                    break;
                case "TermCSID":
                    output = faxInfo.TermCsid;
                    break;
                case "OrigCSID":
                    output = faxInfo.OrigCsid;
                    break;
                case "TxTotalPages":
                    output = faxInfo.TxTotalPages.ToString();
                    break;
                case "Custom1":
                    output = faxInfo.Custom1;
                    break;
                case "Custom2":
                    output = faxInfo.Custom2;
                    break;
                case "Custom3":
                    output = faxInfo.Custom3;
                    break;
                case "Custom4":
                    output = faxInfo.Custom4;
                    break;
                case "Custom5":
                    output = faxInfo.Custom5;
                    break;
                case "Custom6":
                    output = faxInfo.Custom6;
                    break;
                case "Custom7":
                    output = faxInfo.Custom7;
                    break;
                case "Custom8":
                    output = faxInfo.Custom8;
                    break;
                case "Custom9":
                    output = faxInfo.Custom9;
                    break;
                case "Custom10":
                    output = faxInfo.Custom10;
                    break;
                case "FaxId":
                    // Returns the API id, since inbound records have no separate local fax id.
                    output = faxInfo.WfApiId.ToString();
                    break;

            }
            // Null string properties become an empty string.
            if (output == null)
                output = "";
            return output;
        }
        #endregion


        #region API Count Functions
        /// <summary>
        /// Returns the number of faxes in the given application state, or -1 when the login or any
        /// count call fails. With a product id it counts that product only; without one, an
        /// account-level login is counted in one call across the account, and any other login is
        /// counted per product in its ACL.
        /// </summary>
        public static int GetFaxStateCount(
            string username,
            string password,
            Direction direction,
            ApplicationName appName,
            ApplicationState applicationState,
            DateTime? startDateutc = null,
            Guid? productId = null,
            bool onlyCountFaxesWithAvailableFaxFile = true)
        {
            List<Guid> productIds = new List<Guid>();

            if (productId.HasValue)
            {
                productIds.Add(productId.Value);
            }
            else
            {
                // The login info is needed only to decide between the account-wide count and the
                // per-product count.
                ApiResult<LoginInfo> loginResult = SecurityInterface.GetLoginInfo(username, password);
                if (!loginResult.Success)
                {
                    LogController.LogError(
                        controllerName,
                        "Error getting fax state count from api: Failed to get user permissions: " + loginResult.ErrorString + ", " + loginResult.InfoString,
                        LogSeverity.Error,
                        LogVerbocity.Silent);
                    return -1;
                }

                // An Account ACL entry for the login's own primary account marks an account-level
                // login, which can be counted with a single call without a product id.
                if (loginResult.Result.AclList.Exists(i => i.ACLType.In(new ACLType[] { ACLType.Account }) && loginResult.Result.PrimaryAccountId == i.EntityId))
                {
                    // we have a root org login
                    int count = GetFaxStateCount_ByAccount(
                        username,
                        password,
                        direction,
                        appName,
                        applicationState,
                        startDateutc,
                        onlyCountFaxesWithAvailableFaxFile);
                    return count;
                }

                // Duplicate product entries in the ACL are removed so no product is counted twice;
                // a login with no product entries leaves the list empty and the total 0.
                IEnumerable<Guid> ProductIdListInAcl =
                    loginResult.Result.AclList.Where(i => i.ACLType.In(new ACLType[] { ACLType.Product })).Select(i => i.EntityId).Distinct();
                productIds.AddRange(ProductIdListInAcl);

                
            }

            int total = GetFaxStateCount_ByProducts(
                username,
                password,
                direction,
                appName,
                applicationState,
                startDateutc,
                onlyCountFaxesWithAvailableFaxFile,
                productIds.ToArray());

            return total;
            
        }

        



        /// <summary>
        /// Adds up one API count per product id; an unsuccessful result is turned into an exception
        /// so that both failure kinds are logged the same way and set the total to -1.
        /// </summary>
        private static int GetFaxStateCount_ByProducts(
            string username,
            string password,
            Direction direction,
            ApplicationName appName,
            ApplicationState applicationState,
            DateTime? startDateutc = null,
            bool onlyCountFaxesWithAvailableFaxFile = true,
            params Guid[] productIds)
        {
            // The ids are copied into a list and taken from the front one at a time.
            List<Guid> productIdsToProcess = new List<Guid>(productIds);
            int total = 0;

            while (productIdsToProcess.Count > 0)
            {
                try
                {
                    Guid productId = productIdsToProcess[0];
                    // The id is removed before the API call, so a failing product is not retried
                    // and the loop always ends after one call per id.
                    productIdsToProcess.RemoveAt(0);

                    // API call
                    ApiResult<int> apiResult =
                           FaxManagementInterface.GetFaxStateCount(
                                username,
                                password,
                                appName,
                                applicationState,
                                direction,
                                productId,
                                startDateutc,
                                null,
                                onlyCountFaxesWithAvailableFaxFile,
                                false);

                    if (!apiResult.Success)
                    {
                        throw new Exception("Error getting fax state: " + apiResult.ErrorString + ".  " + apiResult.InfoString);
                    }

                    // Counts from successful calls are added to the running total.
                    total = total + apiResult.Result;
                }
                catch (Exception ex)
                {
                    LogController.LogError(
                        controllerName,
                        "Error getting fax state count from api: " + ex.Message,
                        LogSeverity.Error,
                        LogVerbocity.Silent);
                    total = -1;
                }

            }

            return total;
        }

        /// <summary>
        /// Makes a single count call with a null product id, covering the whole account of the
        /// login; -1 means the call failed or returned an error.
        /// </summary>
        private static int GetFaxStateCount_ByAccount(
            string username,
            string password,
            Direction direction,
            ApplicationName appName,
            ApplicationState applicationState,
            DateTime? startDateutc = null,
            bool onlyCountFaxesWithAvailableFaxFile = true)
        {
            int total = 0;
            try
            {
                // API call
                ApiResult<int> apiResult =
                       FaxManagementInterface.GetFaxStateCount(
                            username,
                            password,
                            appName,
                            applicationState,
                            direction,
                            null,
                            startDateutc,
                            null,
                            onlyCountFaxesWithAvailableFaxFile,
                            false);

                if (!apiResult.Success)
                {
                    throw new Exception("Error getting fax state: " + apiResult.ErrorString + ".  " + apiResult.InfoString);
                }

                // Only one call is made, so the total is simply that call's result.
                total = total + apiResult.Result;

            }
            catch (Exception ex)
            {
                LogController.LogError(
                    controllerName,
                    "Error getting fax state count from api: " + ex.Message,
                    LogSeverity.Error,
                    LogVerbocity.Silent);
                total = -1;
            }

            return total;
        }

        #endregion

        #region DalHelpers
        /// <summary>
        /// Wraps the database update so a failure is logged and reported as false instead of ending
        /// the calling loop; the log line contains only the fax id, not the exception text.
        /// </summary>
        private static bool faxInfoOutboundDalUpdate(FaxInfoOutbound faxInfoOutbound)
        {
            bool success = false;
            try
            {
                DalController.FaxInfoOutboundUpdate(faxInfoOutbound);
                success = true;

            }
            catch
            {
                LogController.LogError(controllerName, "Error updating DAL FaxInfoOutbound for fax " + faxInfoOutbound.FaxId.ToString() + ".", LogSeverity.Error, LogVerbocity.Silent);
            }
            return success;
        }
        #endregion
    }
}
