/*
 * Runs two background polling loops for outbound faxes: one turns faxes waiting for action
 * creation into OutboundAction records, and the other executes incomplete actions. The creation
 * loop finds enabled action configs for each fax, first by its fax line and then by its source
 * (sync, print driver client or drop folder). For each fax and config it inserts one action or
 * resets the existing one. The processing loop loads incomplete actions and runs them five at a
 * time on separate threads, and each run saves files, prints, or posts a status to an HTTP API
 * before the action is written back. Init starts both loops and Stop aborts them.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class OutboundActionController
    {
        #region Declarations
        /// <summary>
        /// Passed as the log source name on every log call in this class.
        /// </summary>
        static string controllerName = "OutboundActionController";
        /// <summary>
        /// Created and started by Init and aborted by Stop; both thread fields stay null until Init
        /// starts them.
        /// </summary>
        static Thread outboundActionsCreationThread = null;
        static Thread outboundActionsProcessThread = null;
        /// <summary>
        /// Replaced with a new list for every batch in ProcessOutboundActions, and only the
        /// processing thread uses it.
        /// </summary>
        static List<WaitHandle> actionWaitHandles = null;
        #endregion
        #region Core Methods

        public static void Init()
        {
            CloudFaxToolkit.Common.DAL.Config config = DalController.ConfigGet();

            // Neither loop starts unless outbound result checking or outbound sync is enabled; in
            // that case Init returns without threads, and the Abort calls in Stop fail on null
            // inside their catch blocks.
            if (config.CheckOutboundResultsEnabled || config.SyncOutboundFaxesEnabled)
            {
                // Action configs that exist without an outbound config are treated as fatal: the
                // error is logged and the exception leaves Init.
                if (DalController.OutboundConfigGet() == null && DalController.OutboundActionConfigGetAll().Count > 0)
                {
                    LogController.LogError(controllerName, "Outbound configuration does not exist but outbound actions have been configured. Use the GUI to set the outbound configuration. Terminating Service.", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    throw new System.Exception("Outbound configuration does not exist but outbound actions have been configured. Use the GUI to set the outbound configuration. Terminating Service");
                }
                // The processing thread starts before the creation thread, and both loop until
                // they are aborted.
                outboundActionsProcessThread = new Thread(new ThreadStart(() => ProcessOutboundActions()));
                outboundActionsProcessThread.Start();
                outboundActionsCreationThread = new Thread(new ThreadStart(() => CreateOutboundActions()));
                outboundActionsCreationThread.Start();
                LogController.LogInfo(controllerName, logText: "Outbound action controller initialized.", severity: LogSeverity.Info, verbocity: LogVerbocity.Everything, loggerType: LoggerType.Default);
            }
        }
        public static void Stop()
        {
            // Each Abort has its own try, so a failure on the first thread does not stop the
            // second from being aborted.
            try { outboundActionsProcessThread.Abort(); }
            catch {}
            try { outboundActionsCreationThread.Abort(); }
            catch{}

        }
        private static void CreateOutboundActions()
        {
            while (true)
            {
                // Starts empty, so a DAL failure below leaves Count at 0 and the loop just sleeps
                // and polls again.
                List<FaxInfoOutbound> faxes = new List<FaxInfoOutbound>();
                try { faxes = DalController.FaxInfoOutboundGetFaxesForActionCreation(); }
                catch (Exception ex) { LogController.LogError(controllerName, logText: "Attempt to retrieve outbound fax list for action creation from DAL threw an exception. " + ex.Message, severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default); }
                if (faxes.Count > 0)
                {
                    LogController.LogInfo(controllerName, logText: string.Format("Found {0} outbound faxes for action creation.",faxes.Count), severity: LogSeverity.Info, verbocity: LogVerbocity.Everything, loggerType: LoggerType.Default);
                    foreach (FaxInfoOutbound f in faxes)
                    {
                        // Clears earlier error text and stamps the attempt time before any lookup,
                        // so a fax that is retried does not keep an old message.
                        f.ActionsCreatedInfoStr = null;
                        f.ActionsCreatedUtc = DateTime.UtcNow;
                        try
                        {
                            // Fax-line actions are keyed by the fax's WfProductId; disabled
                            // configs are skipped here and in the source lookup below.
                            List<OutboundActionConfig> actionConfigs = DalController.OutboundActionConfigGetBySource(f.WfProductId, OutboundActionSourceType.FaxLine);
                            if (actionConfigs.Count > 0)
                            {
                                foreach (OutboundActionConfig c in actionConfigs)
                                {
                                    if (c.Enabled) CreateOutboundAction(f, c);
                                }
                            }
                            // Source configs are looked up in addition to the fax-line ones. Sync
                            // and print driver faxes each use one shared config list keyed by
                            // Guid.Empty, and every other source type is resolved as a drop-folder
                            // file through its DropFileInfo to the folder config id.
                            switch (f.SourceType)
                            {
                                case FaxSourceType.CloudSync:
                                    actionConfigs = DalController.OutboundActionConfigGetBySource(Guid.Empty, OutboundActionSourceType.Sync);
                                    break;
                                case FaxSourceType.EnterprisePrinterClient:
                                    actionConfigs = DalController.OutboundActionConfigGetBySource(Guid.Empty, OutboundActionSourceType.PrintDriverClient);
                                    break;
                                default:
                                    // If no DropFileInfo exists for SourceId, reading
                                    // SourceFolderConfig on the next line throws, and the catch
                                    // below marks the fax Error.
                                    DropFileInfo fileInfo = DalController.DropFileInfoGetById(f.SourceId);
                                    actionConfigs = DalController.OutboundActionConfigGetBySource(fileInfo.SourceFolderConfig.Id, OutboundActionSourceType.DropFolder);
                                    break;
                            }
                            if (actionConfigs.Count > 0)
                            {
                                foreach (OutboundActionConfig c in actionConfigs)
                                {
                                    if (c.Enabled) CreateOutboundAction(f, c);
                                }
                            }
                            // Complete is set only if every lookup and every CreateOutboundAction
                            // call succeeded; an exception part way through leaves any actions
                            // already created in place.
                            f.ActionsCreatedStatus = ProcessStatus.Complete;
                            LogController.LogInfo(controllerName, logText: string.Format("Outbound actions successfully created for FaxId {0}",f.FaxId), severity: LogSeverity.Info, verbocity: LogVerbocity.Everything, loggerType: LoggerType.Default);
                        }
                        catch (Exception e) {
                            f.ActionsCreatedStatus = ProcessStatus.Error;
                            f.ActionsCreatedInfoStr = "CFT exception " + e.Message;
                            LogController.LogInfo(controllerName, logText: string.Format("Outbound actions creation error for FaxId {0}: {1}", f.FaxId, e.Message), severity: LogSeverity.Info, verbocity: LogVerbocity.Everything, loggerType: LoggerType.Default);
                        };
                        // The fax is saved whether creation succeeded or failed, so its status,
                        // info text and timestamp persist; a save failure is only logged.
                        try { DalController.FaxInfoOutboundUpdate(f); }
                        catch (Exception ex) { LogController.LogError(controllerName, logText: string.Format("Error saving outbound fax status for FaxId {0}. {1}", f.FaxId, ex.Message), severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default); }
                    }
                }

                // Polls every 10 seconds, whether or not faxes were found.
                Thread.Sleep(10000);
            }
        }
        /// <summary>
        /// Keeps at most one action per fax and config. An existing record found by FaxId and
        /// config Id is reset to Incomplete with empty info, so the processing loop runs it again,
        /// and its NodeClaim is kept. A new record is claimed for the fax's CreationNode.
        /// </summary>
        private static void CreateOutboundAction (FaxInfoOutbound fax, OutboundActionConfig config)
        {
            OutboundAction action = DalController.OutboundActionGet(fax.FaxId, config.Id);
            if (action == null)
            {
                action = new OutboundAction();
                action.ActionConfig = config;
                action.FaxInfo = fax;
                action.NodeClaimUtc = DateTime.UtcNow;
                action.Status = ProcessStatus.Incomplete;
                action.NodeClaim = fax.CreationNode;
                DalController.OutboundActionInsert(action);
            }
            else{
                action.Status = ProcessStatus.Incomplete;
                action.ProcessInfoStr = "";
                action.NodeClaimUtc = DateTime.UtcNow;
                DalController.OutboundActionUpdate(action);
            }
        }
        private static void ProcessOutboundActions()
        {
            while (true)
            {
                List<OutboundAction> actions = new List<OutboundAction>();
                try { actions = DalController.OutboundActionGetIncomplete(); }
                catch (Exception ex) { LogController.LogError(controllerName, logText: "Error retrieving outbound actions that need processed from DAL. " + ex.Message, severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default); }
                if (actions.Count > 0)
                {
                    LogController.LogInfo(controllerName, logText: string.Format("{0} outbound actions found for processing.", actions.Count), severity: LogSeverity.Info, verbocity: LogVerbocity.Everything, loggerType: LoggerType.Default);
                    // Runs actions in batches of five threads and waits for a whole batch before
                    // it starts the next. For example, 12 actions run as 5, 5 and 2, and one slow
                    // action holds up the rest of its batch.
                    for (int i = 0; i < actions.Count; i += 5)
                    {
                        IEnumerable<OutboundAction> query = actions.Skip(i).Take(5);
                        actionWaitHandles = new List<WaitHandle>();
                        foreach (var action in query)
                        {
                            // A manual-reset handle that starts unsignalled; the worker sets it in
                            // its finally block.
                            EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.ManualReset);
                            Thread t = new Thread(new ThreadStart(() =>
                            {
                                // ProcessOutboundAction catches errors inside each action type;
                                // exceptions outside those (the final DAL update, for example)
                                // are logged here, and Set always runs so WaitAll returns.
                                try { ProcessOutboundAction(action); }
                                catch (Exception ex) { LogController.LogError(controllerName, logText: "Error processing outbound action. " + ex.Message, severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default); }
                                finally { handle.Set(); }
                            }));
                            actionWaitHandles.Add(handle);
                            t.Start();
                        }
                        // Blocks until every handle in the batch is set; a batch never has more
                        // than five handles.
                        WaitHandle.WaitAll(actionWaitHandles.ToArray());
                    }
                }

                // Sleeps 10 seconds between polls.
                Thread.Sleep(10000);
            }
        }
        /// <summary>
        /// Sets the action's Status and ProcessInfoStr according to its ActionType, then always
        /// writes the action back through the DAL, even when it was skipped or failed. Exceptions
        /// from each action type become Error status, but an exception from the final update
        /// propagates to the worker thread's catch.
        /// </summary>
        public static void ProcessOutboundAction (OutboundAction action)
        {
            // An action whose config StartUtc is later than the fax's TxCompletedUtc is completed
            // without running; the check applies only when both times are set.
            if (action.ActionConfig.StartUtc != null && action.FaxInfo.TxCompletedUtc != null && action.ActionConfig.StartUtc > action.FaxInfo.TxCompletedUtc)
            {
                action.Status = ProcessStatus.Complete;
                action.ProcessInfoStr = "Transmission time occurred before action start date - skipped.";
            }
            else
            {
                // An ActionType that is not listed here leaves Status and ProcessInfoStr as they
                // were loaded before the update.
                switch (action.ActionConfig.ActionType)
                {
                    case OutboundActionProcessorType.SaveToDisk:
                        try
                        {
                            SaveFile(action);
                            action.Status = ProcessStatus.Complete;
                        }
                        catch (Exception ex)
                        {
                            action.Status = ProcessStatus.Error;
                            LogController.LogError(controllerName, string.Format("Error saving file for outbound action with FaxId {0}. {1}", action.FaxInfo.FaxId, ex.Message), severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default);
                            action.ProcessInfoStr = "Error saving file. " + ex.Message;
                        }
                        break;

                    case OutboundActionProcessorType.Print:
                        try
                        {
                            PrintFile(action);
                            action.Status = ProcessStatus.Complete;
                        }
                        catch (Exception ex)
                        {
                            action.Status = ProcessStatus.Error;
                            LogController.LogError(controllerName, string.Format("Error printing file for outbound action with FaxId {0}. {1}", action.FaxInfo.FaxId, ex.Message), severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default);
                            action.ProcessInfoStr = "Error printing file. " + ex.Message;
                        }

                        break;
                    case OutboundActionProcessorType.EpicNotification:
                        try
                        {
                            // NotifyEpic sets Complete itself on success; on a failure that it
                            // retries automatically it returns without touching Status, so the
                            // action is saved with the status it was loaded with.
                            NotifyEpic(action);
                        }
                        catch (Exception ex)
                        {
                            action.Status = ProcessStatus.Error;
                            LogController.LogError(controllerName, string.Format("Error notifying Epic API for outbound action with FaxId {0}. {1}", action.FaxInfo.FaxId, ex.Message), severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default);
                            action.ProcessInfoStr = "Error notifying Epic API. " + ex.Message;
                        }
                        break;
                }
            }
            DalController.OutboundActionUpdate(action);
        }
        /// <summary>
        /// Reads an XML-serialized EpicNotificationConfig from ActionInfo and posts a JSON status
        /// for the print job to ApiUrl with Basic authentication. Timing and error text are
        /// recorded in ProcessInfoStr. Failures throw unless AutoRetry is set, and in that case
        /// Status is left unchanged.
        /// </summary>
        public static void NotifyEpic(OutboundAction action)
        {
            //Parse the Epic notification config
            var serializer = new XmlSerializer(typeof(EpicNotificationConfig));
            EpicNotificationConfig config = (EpicNotificationConfig)serializer.Deserialize(new System.IO.StringReader(action.ActionConfig.ActionInfo));

            //Prepare the request
            string text = config.UserName + ":" + config.Password.Jumble();
            // The Basic authentication value is Base64 of the ASCII bytes of "user:password", with
            // the password passed through Jumble first.
            string auth = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(text));
            WebRequest request = WebRequest.Create(config.ApiUrl);
            request.ContentType = "application/json";
            // The timeout is in milliseconds, so 600000 allows ten minutes for the request.
            request.Timeout = 600000;
            request.Method = "POST";
            request.Headers.Add("Authorization", "Basic " + auth);
            request.Headers.Add("EPIC-CLIENT-ID", config.ClientId);

            // The print job id is the part of Custom2 before its first hyphen, so "12345-7" gives
            // "12345". A Custom2 without a hyphen makes IndexOf return -1 and Substring throw, and
            // ProcessOutboundAction records that as Error.
            string printJobId = action.FaxInfo.Custom2.Substring(0, action.FaxInfo.Custom2.IndexOf("-"));
            string body = "";

            // On success the body reports Status 1 with empty messages; otherwise it reports
            // Status 19 with the TxResultStatus name as ErrorMessage.
            if (action.FaxInfo.TxResultStatus == CallResult.Success)
            {
                body = "{\"PrintJobID\":\"" + printJobId + "\",\"Status\":\"1\",\"ErrorMessage\":\"\",\"WarningMessage\":\"\"}";
            }
            else
            {
                body = "{\"PrintJobID\":\"" + printJobId + "\",\"Status\":\"19\",\"ErrorMessage\":\"" +
                                                              action.FaxInfo.TxResultStatus.ToString() + "\",\"WarningMessage\":\"\"}";
            }

            DateTime startTime = DateTime.Now;
            double totalMs = 0;
            string contents = "";

            HttpWebResponse response = null;
            try
            {
                // Disposing the writer closes the request stream, which must happen before
                // GetResponse sends the request.
                using (var streamWriter = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(body);
                }
                // GetResponse throws WebException for error HTTP status codes, so the lines that
                // follow run only after a success response.
                response = (HttpWebResponse)request.GetResponse();
                int status = (int)response.StatusCode;
                totalMs = DateTime.Now.Subtract(startTime).TotalMilliseconds;
                action.ProcessInfoStr = "API call took " + totalMs.ToString() + " ms. ";
            }
            catch (WebException e)
            {

                totalMs = DateTime.Now.Subtract(startTime).TotalMilliseconds;

                Exception innerEx = e.InnerException;
                try { response = (HttpWebResponse)e.Response; } catch { }
                // ProtocolError means the server replied with an error status; the reply body is
                // read so it can be logged and checked for the not-found text.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    int status = (int)response.StatusCode;
                    using (var streamReader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        contents = streamReader.ReadToEnd();
                    }

                    string str = string.Format("API call took {0} ms. PrintJobID: {1}. Status Code: {2}. Message: {3: e.Message}, Response: {4}.", totalMs.ToString(), printJobId, status, e.Message, contents);
                    try
                    {
                        request.Abort();
                        response.Close();
                    }
                    catch { }

                    action.ProcessInfoStr = str;

                    // Throws, which marks the action Error, when AutoRetry is off or the response
                    // says no print job was found; otherwise it returns and leaves Status as it
                    // was.
                    if (!config.AutoRetry || contents.Contains("No print job found"))
                    {
                        throw new Exception(str);
                    }
                    else
                    {
                        return;
                    }
                }
                //Else, not a protocol error
                else
                {
                    // Other WebException statuses, such as timeouts or connection failures, report
                    // the inner exception's message when there is one.
                    string str = string.Format("API call took {3} ms. Epic API Request Exception for request: [{0}]{1}. Message: {2}.", request.Method, config.ApiUrl, innerEx == null ? e.Message : innerEx.Message, totalMs.ToString());
                    action.ProcessInfoStr = str;
                    try
                    {
                        request.Abort();
                        response.Close();
                    }
                    catch { }

                    // Same rule as the protocol-error branch, but without the check for a missing
                    // print job.
                    if (!config.AutoRetry)
                        throw new Exception(str);
                    else
                        return;
                }
            }
            if (response == null)
            {
                string str = "API call took " + totalMs.ToString() + " ms. Epic API Request failed to receive response for request to " + config.ApiUrl;
                action.ProcessInfoStr = str;
                try
                {
                    request.Abort();
                }
                catch { }

                if (!config.AutoRetry)
                    throw new Exception(str);
            }
            else
            {
                // A response was received, so the connection is released and the action completes.
                try
                {
                    request.Abort();
                    response.Close();
                }
                catch { }
                action.Status = ProcessStatus.Complete;
            }
        }
        /// <summary>
        /// Writes the fax image, a result metadata file or both into a folder built from
        /// ActionInfo. Both files share one 8-character GUID fragment so they can be paired, and
        /// neither write happens if a file with that name already exists.
        /// </summary>
        public static void SaveFile(OutboundAction action)
        {
            string guid = Guid.NewGuid().ToString().Substring(0, 8);
            // {date} becomes today's local date as yyyy-MM-dd; then BuildSafeDirectoryPath
            // replaces merge fields in each path token and makes the path valid.
            string destinationPath = action.ActionConfig.ActionInfo.Replace("{date}", DateTime.Now.ToString("yyyy-MM-dd"));
            destinationPath = WindowsNameHelper.BuildSafeDirectoryPath(destinationPath, token => FaxController.ReplaceMergeFieldsOutbound(token, action.FaxInfo));
            if (!System.IO.Directory.Exists(destinationPath))
            {
                // A failure to create the directory is only logged, and the file writes below then
                // target the missing folder.
                try { System.IO.Directory.CreateDirectory(destinationPath); }
                catch (Exception ex) { LogController.LogError(controllerName, logText: string.Format("Error creating destination directory {0} for outbound action on FaxID {1}. {2}", destinationPath, action.FaxInfo.FaxId, ex.Message), severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default); }
            }
            string attachmentFilePath = string.Empty;
            if (action.ActionConfig.UseFaxImage)
            {

                string sourceFilePath = "";
                // TIFF selects ImageTiffPath; any other FaxImageFileType uses the PDF path.
                if (action.ActionConfig.FaxImageFileType == FileType.TIFF)
                    sourceFilePath = action.FaxInfo.ImageTiffPath;
                else
                    sourceFilePath = action.FaxInfo.ImagePdfPath;
                string fileName = (FaxController.ReplaceMergeFieldsOutbound(action.ActionConfig.FaxImageFileName, action.FaxInfo) + " ").Trim();

                // The GUID goes before or after the merged name, separated by a space. For
                // example, the name "Invoice" and the GUID "1a2b3c4d" give "1a2b3c4d Invoice" or
                // "Invoice 1a2b3c4d", and an empty name leaves only the GUID after Trim.
                if (action.ActionConfig.FaxImageFileNameFormat == FileNameFormat.PrependGuid)
                    fileName = (guid + " " + fileName).Trim();
                else
                    fileName = (fileName + " " + guid).Trim();
                fileName = WindowsNameHelper.SanitizeWindowsFileName(fileName, "file");
                // The saved copy keeps the source file's extension, such as .pdf.
                attachmentFilePath = destinationPath + "\\" + fileName + System.IO.Path.GetExtension(sourceFilePath);
                if (!System.IO.File.Exists(attachmentFilePath))
                    GenericActionController.SaveFile(sourceFilePath, attachmentFilePath);
            }
            if (action.ActionConfig.UseResultMetaData)
            {
                string fileName = (FaxController.ReplaceMergeFieldsOutbound(action.ActionConfig.ResultMetaDataFileName, action.FaxInfo) + " ").Trim();

                if (action.ActionConfig.ResultMetaDataFileNameFormat == FileNameFormat.PrependGuid)
                    fileName = (guid + " " + fileName).Trim();
                else
                    fileName = (fileName + " " + guid).Trim();
                fileName = WindowsNameHelper.SanitizeWindowsFileName(fileName, "file");
                // ResultMetaDataFileExt is appended after a dot, for example "xml" gives ".xml".
                string metaDataFilePath = destinationPath + "\\" + fileName + "." + action.ActionConfig.ResultMetaDataFileExt;
                if (!System.IO.File.Exists(metaDataFilePath))
                    CreateMetaDataFile(action, destinationPath: metaDataFilePath, faxFilePath: attachmentFilePath);

            }
        }
        /// <summary>
        /// Picks the success or failure template by TxResultStatus and replaces {AttachmentPath}
        /// before the general merge fields, then writes the result to destinationPath. Any error,
        /// such as a missing template, is logged and not rethrown, so SaveFile still counts as
        /// successful.
        /// </summary>
        public static void CreateMetaDataFile (OutboundAction action, string destinationPath, string faxFilePath)
        {
            string content = "";
            string templatePath = "";
            if (action.FaxInfo.TxResultStatus == CallResult.Success)
                templatePath = action.ActionConfig.ResultMetaDataSuccessTemplate;
            else
                templatePath = action.ActionConfig.ResultMetaDataFailureTemplate;
            try {
                
                using (System.IO.StreamReader file = new System.IO.StreamReader(templatePath))
                {
                    content = file.ReadToEnd();
                }
                content = content.Replace("{AttachmentPath}", faxFilePath);
                content = FaxController.ReplaceMergeFieldsOutbound(content, action.FaxInfo);
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(destinationPath))
                {
                    file.Write(content);
                }
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, logText: string.Format("Error creating meta data file for outbound action on FaxID {0} . {1}", action.FaxInfo.FaxId, ex.Message), severity: LogSeverity.Error, verbocity: LogVerbocity.Silent, loggerType: LoggerType.Default);
            }
        }
        /// <summary>
        /// Prints the merged metadata template, the fax image or both to one printer, then records
        /// the printer in ProcessInfoStr. Any exception reaches ProcessOutboundAction, which marks
        /// the action Error.
        /// </summary>
        public static void PrintFile(OutboundAction action)
        {
            string printer = "";
            // The fax's own MfpName is used only when PrintToSourceMfp is set and the name is not
            // empty; otherwise ActionInfo holds the printer name.
            if (!string.IsNullOrEmpty(action.FaxInfo.MfpName) && action.ActionConfig.PrintToSourceMfp)
                printer = action.FaxInfo.MfpName;
            else
                printer = action.ActionConfig.ActionInfo;

            if (action.ActionConfig.UseResultMetaData)
            {
                string content = "";
                string templatePath = "";
                if (action.FaxInfo.TxResultStatus == CallResult.Success)
                    templatePath = action.ActionConfig.ResultMetaDataSuccessTemplate;
                else
                    templatePath = action.ActionConfig.ResultMetaDataFailureTemplate;
                // The template is read outside the try below, so a missing template raises its own
                // IO exception rather than a Local Printer Error.
                using (System.IO.StreamReader file = new System.IO.StreamReader(templatePath))
                {
                    content = file.ReadToEnd();
                }
                content = FaxController.ReplaceMergeFieldsOutbound(content, action.FaxInfo);
                try { GenericActionController.PrintString(content, printer); }
                catch (Exception ex) { throw new Exception("Local Printer Error: " + ex.Message); }
            }

            if (action.ActionConfig.UseFaxImage) {
                try {
                    // Always sends the TIFF image, whatever FaxImageFileType is set;
                    // PrintPartialImage and PartialPrintPageCount are passed on for partial
                    // printing.
                    GenericActionController.PrintImage(action.FaxInfo.ImageTiffPath, printer, false, action.ActionConfig.PrintPartialImage, action.ActionConfig.PartialPrintPageCount);
                }
                catch (Exception ex) { throw new Exception("Local Printer Error: " + ex.Message); }
            }
            // Reached only if every print call that ran succeeded.
            action.ProcessInfoStr = "Print job successful to " + printer;
        }
        #endregion
    }
}
