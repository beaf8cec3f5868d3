/*
 * Runs two background polling loops that move inbound faxes from receipt to delivery. The creation
 * loop reads faxes whose actions are not yet created, looks up enabled action configurations for
 * each fax's terminating number and inserts one action per configuration, or copies the fax into
 * an unrouted folder when none exist. The processing loop reads incomplete actions, routes each to
 * saving, emailing or printing, and writes the outcome back through the DAL. Init must run first,
 * since it sets the unrouted folder the creation loop relies on and starts the threads that Stop
 * later aborts.
 */
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SELVILOR.SDK.Common;
using Config = CloudFaxToolkit.Common.DAL.Config;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class InboundActionController
    {
        private static string controllerName = "InboundActionController";
        /// <summary>
        /// Root of the fallback folder used when a fax has no action; set by Init and combined with
        /// the fax's terminating number.
        /// </summary>
        private static string inboundUnroutedDir;
        /// <summary>
        /// Thread handles are kept only so Stop can abort them; they stay null when Init does not
        /// start the loops.
        /// </summary>
        private static Thread inboundActionsCreationThread = null;
        private static Thread inboundActionsProcessThread = null;

        /// <summary>
        /// Starts both loops only when inbound processing is enabled; otherwise it returns without
        /// touching any field.
        /// </summary>
        public static void Init(ApplicationMode appMode = ApplicationMode.CFT)
        {
            InboundConfig inboundConfig = DalController.InboundConfigGet();
            Config config = DalController.ConfigGet();

            if (config.InboundEnabled)
            {
                // Missing inbound configuration is logged and rethrown, so startup fails instead
                // of running loops without an unrouted folder.
                if (inboundConfig == null || config == null)
                {
                    Exception ex = new Exception("Error loading Inbound Action Controller. Set the Inbound configuration");
                    LogController.LogError(controllerName, ex.Message ?? "", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    throw ex;
                }

                // In RfConnect mode a configuration with CreateActions false ends Init before
                // either thread starts, so neither creation nor processing runs; a missing
                // RfConnect configuration lets startup continue.
                if (appMode == ApplicationMode.RfConnect)
                {
                    RfConnectConfig rfConnectConfig = DalController.RfConnectConfigGet();
                    if (rfConnectConfig != null)
                    {
                        if (rfConnectConfig.CreateActions == false)
                            return;
                    }
                }



                inboundUnroutedDir = (inboundConfig).InboundUnroutedFullPath;

                // The processing loop is started before the creation loop; each runs forever on
                // its own thread.
                inboundActionsProcessThread = new Thread(() => ProcessInboundActions());
                inboundActionsProcessThread.Start();
                inboundActionsCreationThread = new Thread(() => CreateInboundActions());
                inboundActionsCreationThread.Start();
                LogController.LogInfo(controllerName, "Inbound action controller initialized.");
            }
        }

        /// <summary>
        /// Each abort has its own empty catch, so a null handle or a failure on the first thread
        /// does not keep the second from being aborted.
        /// </summary>
        public static void Stop()
        {
            try
            {
                inboundActionsProcessThread.Abort();
            }
            catch
            {

            }
            try
            {
                inboundActionsCreationThread.Abort();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Polls every ten seconds. A failed fetch is logged and leaves the list empty, so that
        /// round does nothing and the loop keeps going.
        /// </summary>
        public static void CreateInboundActions()
        {
            while (true)
            {
                List<FaxInfoInbound> incompleteActions = new List<FaxInfoInbound>();
                try
                {
                    incompleteActions = DalController.FaxInfoInboundGetUncreatedActionsByNode();
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error retrieving inbound faxes that need actions created from DAL. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);

                }
                foreach (FaxInfoInbound incompleteAction in incompleteActions)
                {
                    //determine if there is an action configuration for this term number
                    List<InboundActionConfig> configs = new List<InboundActionConfig>();
                    try
                    {
                        // Only enabled configurations for the fax's terminating number are passed
                        // on; if this lookup throws, the fax is skipped for this round and its
                        // status is not updated.
                        configs = DalController.InboundActionConfigGetByTermFaxNumber(incompleteAction.TermNumber).Where(i => i.Enabled == true).ToList();
                    }
                    catch (Exception ex)
                    {
                        LogController.LogError(controllerName, string.Format("Error retrieving action configuration from from DAL for inbound fax {0}. {1}", incompleteAction.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        continue;
                    }
                    CreateInboundActionsForFax(configs, incompleteAction);
                }
                Thread.Sleep(10000);
            }

        }

        /// <summary>
        /// Decides the fax's ActionsCreatedStatus and always attempts one DAL update of the fax at
        /// the end, whether actions were inserted, the fallback ran or errors occurred.
        /// </summary>
        public static void CreateInboundActionsForFax(List<InboundActionConfig> configs, FaxInfoInbound faxInfo)
        {
            bool hasActions = false;

            if (configs.Count > 0)
            {
                foreach (InboundActionConfig config in configs)
                {
                    // Repeats the enabled check so callers passing an unfiltered list still skip
                    // disabled entries.
                    if (!config.Enabled)
                        continue;

                    InboundAction action = new InboundAction();
                    action.ActionConfig = config;
                    action.FaxInfo = faxInfo;
                    // The new action takes the fax's node claim, stamped with the current UTC
                    // time.
                    action.NodeClaim = faxInfo.NodeClaim;
                    action.NodeClaimUtc = DateTime.UtcNow;

                    try
                    {
                        DalController.InboundActionInsert(action);
                        // Status follows the last insert attempted: with two configurations where
                        // the first insert fails and the second succeeds, the fax ends as Complete
                        // with hasActions true.
                        faxInfo.ActionsCreatedStatus = ProcessStatus.Complete;
                        hasActions = true;
                    }
                    catch (Exception ex)
                    {
                        faxInfo.ActionsCreatedStatus = ProcessStatus.Error;
                        LogController.LogError(
                            controllerName,
                            string.Format("Error inserting Action in DAL for inbound fax {0}. {1}",
                            faxInfo.WfApiId,
                            ex.Message),
                            LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    }
                }
            }

            // The fallback runs only when no insert succeeded and none failed, which covers an
            // empty configuration list; a failed insert leaves the fax in Error without copying
            // it.
            if (!hasActions && faxInfo.ActionsCreatedStatus != ProcessStatus.Error)
            {
                // This action exists only in memory and is saved directly by SaveFile; it is never
                // inserted into the DAL.
                InboundAction action = new InboundAction();
                action.ActionConfig = new InboundActionConfig();
                action.FaxInfo = faxInfo;
                action.ActionConfig.ActionFileType = FileType.TIFF;
                action.ActionConfig.ActionType = ActionProcessorType.FileRoute;
                // Example: unrouted folder D:\Unrouted and terminating number 200 give
                // D:\Unrouted\200, which SaveFile then expands and creates when missing.
                action.ActionConfig.ActionInfo = inboundUnroutedDir + "\\" + faxInfo.TermNumber;
                // The fax is marked Error even when the copy succeeds, recording that it was
                // unrouted rather than delivered by a configured action.
                faxInfo.ActionsCreatedStatus = ProcessStatus.Error;
                faxInfo.ImageDownloadInfoStr = "No action found, sent to unrouted folder.";
                try
                {
                    // A failed copy is only logged; the fax update below still runs.
                    SaveFile(action);
                }
                catch (Exception ex)
                {
                    faxInfo.ActionsCreatedStatus = ProcessStatus.Error;
                    LogController.LogError(
                        controllerName,
                        string.Format("Error saving file to default folder for inbound fax {0}. {1}",
                        faxInfo.WfApiId,
                        ex.Message),
                        LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }
            }
            try
            {
                DalController.FaxInfoInboundUpdate(faxInfo);
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName,
                    string.Format("Error updating action creation status for inbound fax {0}. {1}",
                    faxInfo.WfApiId,
                    ex.Message),
                    LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
        }

        /// <summary>
        /// Polls every ten seconds for incomplete actions and handles each in turn; every action
        /// that is handled gets a DAL update with its new Status and ProcessInfoStr.
        /// </summary>
        public static void ProcessInboundActions()
        {
            while (true)
            {

                List<InboundAction> incompleteActions = new List<InboundAction>();
                try
                {
                    incompleteActions = DalController.InboundActionGetIncomplete();
                    if (incompleteActions.Count > 0)
                        LogController.LogInfo(controllerName, string.Format("{0} actions found for processing.", incompleteActions.Count), LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Error retrieving inbound actions that need processed from DAL. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);

                }
                foreach (InboundAction incompleteAction in incompleteActions)
                {


                    // Actions whose configuration StartUtc is later than the fax's receipt time
                    // are marked Complete without running, so faxes received before a
                    // configuration's start date are not delivered by it.
                    if (incompleteAction.ActionConfig.StartUtc.HasValue && incompleteAction.ActionConfig.StartUtc.Value > incompleteAction.FaxInfo.TxReceivedUtc.Value)
                    {
                        incompleteAction.Status = ProcessStatus.Complete;
                        incompleteAction.ProcessInfoStr = "Skipped processing due to start date restriction.";
                        LogController.LogInfo(controllerName, string.Format("Inbound Fax {0} skipped action processing due to start date restriction.", incompleteAction.FaxInfo.WfApiId), LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                        InboundActionDALUpdate(incompleteAction);
                        continue;

                    }

                    LogController.LogInfo(controllerName, string.Format("Processing action for inbound fax {0}.", incompleteAction.FaxInfo.WfApiId), LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                    // Action types other than these three fall through with no status change and
                    // no DAL update.
                    switch (incompleteAction.ActionConfig.ActionType)
                    {
                        case ActionProcessorType.FileRoute:
                            try
                            {
                                // The inner catch turns a failure into Error status carrying the
                                // exception text, and the outer finally writes the action back
                                // whether the step succeeded or failed.
                                try
                                {
                                    LogController.LogInfo(controllerName, string.Format("Saving inbound fax {0} to {1}.", incompleteAction.FaxInfo.WfApiId, incompleteAction.ActionConfig.ActionInfo), LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                                    SaveFile(incompleteAction);
                                    // ProcessInfoStr is cleared on success so an earlier error
                                    // message does not linger on the action.
                                    incompleteAction.Status = ProcessStatus.Complete;
                                    incompleteAction.ProcessInfoStr = null;
                                }
                                catch (Exception ex)
                                {
                                    incompleteAction.Status = ProcessStatus.Error;
                                    incompleteAction.ProcessInfoStr = ex.Message;
                                    LogController.LogError(controllerName, string.Format("Error saving file to directory for inbound fax {0} . {1}", incompleteAction.FaxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                                }
                            }
                            finally
                            {
                                InboundActionDALUpdate(incompleteAction);
                            }
                            break;
                        case ActionProcessorType.Email:
                            try
                            {
                                try
                                {
                                    LogController.LogInfo(controllerName, string.Format("Emailing inbound fax {0} to {1}.", incompleteAction.FaxInfo.WfApiId, incompleteAction.ActionConfig.ActionInfo), LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                                    EmailFile(incompleteAction);
                                    incompleteAction.Status = ProcessStatus.Complete;
                                    incompleteAction.ProcessInfoStr = null;
                                }
                                catch (Exception ex)
                                {
                                    incompleteAction.Status = ProcessStatus.Error;
                                    incompleteAction.ProcessInfoStr = ex.Message;
                                    LogController.LogError(controllerName, string.Format("Error sending SMTP email for inbound fax {0} . {1}", incompleteAction.FaxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                                }
                            }
                            finally
                            {
                                InboundActionDALUpdate(incompleteAction);
                            }
                            break;
                        case ActionProcessorType.Print:
                            try
                            {
                                try
                                {

                                    LogController.LogInfo(controllerName, string.Format("Printing inbound fax {0} to {1}.", incompleteAction.FaxInfo.WfApiId, incompleteAction.ActionConfig.ActionInfo), LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                                    PrintFile(incompleteAction);
                                    incompleteAction.Status = ProcessStatus.Complete;
                                    incompleteAction.ProcessInfoStr = null;
                                }
                                catch (Exception ex)
                                {
                                    incompleteAction.Status = ProcessStatus.Error;
                                    incompleteAction.ProcessInfoStr = ex.Message;
                                    LogController.LogError(controllerName, string.Format("Error printing inbound fax {0} . {1}", incompleteAction.FaxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                                }
                            }
                            finally
                            {
                                InboundActionDALUpdate(incompleteAction);
                            }
                            break;
                    }
                }
                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Copies the fax image into the configured folder and, when configured, writes a metadata
        /// file beside it.
        /// </summary>
        public static void SaveFile(InboundAction action)
        {
            string fileNameWithPath = "";
            // TIFF and TIFFG4 both use the TIFF image path; every other file type uses the PDF
            // path.
            if (action.ActionConfig.ActionFileType == FileType.TIFF || action.ActionConfig.ActionFileType == FileType.TIFFG4)
                fileNameWithPath = action.FaxInfo.ImagePathTiff;
            else
                fileNameWithPath = action.FaxInfo.ImagePathPdf;

            // {date} is replaced with the local date in yyyy-MM-dd form before the remaining merge
            // fields are filled through the callback.
            string initialDestinationDir = action.ActionConfig.ActionInfo.Replace("{date}", DateTime.Now.ToString("yyyy-MM-dd"));
            string destinationDir = WindowsNameHelper.BuildSafeDirectoryPath(
                initialDestinationDir,
                (token) => FaxController.ReplaceMergeFieldsInbound(token, action.FaxInfo)
	);
            // The name is the merged CustomFileNameAppend, a space and the first eight characters
            // of the source name, trimmed. Example: append Acme and source ab12cd34ef.tif give
            // Acme ab12cd34, then Acme ab12cd34.tif; an empty append trims to ab12cd34. A source
            // name shorter than eight characters makes Substring throw.
            string rawFileName = (FaxController.ReplaceMergeFieldsInbound(action.ActionConfig.CustomFileNameAppend, action.FaxInfo) + " " + Path.GetFileNameWithoutExtension(fileNameWithPath).Substring(0, 8)).Trim();
            string safeFileName = WindowsNameHelper.SanitizeWindowsFileName(rawFileName, "file");
            string fileName =  safeFileName + Path.GetExtension(fileNameWithPath);
            string saveTo = destinationDir + "\\" + fileName;

            // Directory creation failures are logged with the path and rethrown so the caller
            // records the action as failed.
            if (!Directory.Exists(destinationDir))
            {
                try
                {
                    Directory.CreateDirectory(destinationDir);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, string.Format("Error creating directory {0} for inbound action on fax {1} . {2}", destinationDir, action.FaxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    throw;
                }
            }
            // File.Copy is called without overwrite, so an existing file of the same name makes
            // the copy throw.
            GenericActionController.SaveFile(fileNameWithPath, saveTo);


            // The metadata file needs both the flag and a non-empty template path.
            if (action.ActionConfig.CreateMetaDataFile && !string.IsNullOrEmpty(action.ActionConfig.MetaDataTemplatePath))
            {
                // Named after the saved fax plus " meta" with the template's extension: Acme
                // ab12cd34.tif with template.xml gives Acme ab12cd34 meta.xml.
                string rawMetaFileName = Path.GetFileNameWithoutExtension(saveTo) + " meta";
                string safeMetaFileName = WindowsNameHelper.SanitizeWindowsFileName(rawMetaFileName, "file");
                string metaFilePath = destinationDir + "\\" + safeMetaFileName + Path.GetExtension(action.ActionConfig.MetaDataTemplatePath);
                CreateMetaDataFile(action, metaFilePath, saveTo);
            }
        }

        /// <summary>
        /// Reads the whole template, fills it and writes it to destinationPath, replacing any
        /// existing file. Any failure is logged and rethrown so SaveFile's caller sees it.
        /// </summary>
        public static void CreateMetaDataFile(InboundAction action, string destinationPath, string faxFilePath)
        {
            string content = "";
            try
            {
                using (var reader = new System.IO.StreamReader(action.ActionConfig.MetaDataTemplatePath))
                {
                    content = reader.ReadToEnd();
                }

                // {AttachmentPath} is replaced before the general merge step and points at the
                // copied fax, not the source image.
                content = content.Replace("{AttachmentPath}", faxFilePath);
                content = FaxController.ReplaceMergeFieldsInbound(content, action.FaxInfo);

                using (var writer = new StreamWriter(destinationPath))
                {
                    writer.Write(content);
                }
            }
            catch (Exception e)
            {
                LogController.LogError(controllerName, string.Format("Error creating meta data file for inbound action on fax {0} . {1}", action.FaxInfo.WfApiId, e.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                throw;
            }
        }

        /// <summary>
        /// Always prints the TIFF image, treating ActionInfo as the printer name, with PrintImage
        /// defaults: all pages and no legal-size switch.
        /// </summary>
        public static void PrintFile(InboundAction action)
        {
            string fileNameWithPath = action.FaxInfo.ImagePathTiff;
            GenericActionController.PrintImage(fileNameWithPath, action.ActionConfig.ActionInfo);
        }

        public static void EmailFile(InboundAction action)
        {
            string fileNameWithPath = "";
            // Only TIFF selects the TIFF path here; TIFFG4 and every other type attach the PDF,
            // unlike SaveFile.
            if (action.ActionConfig.ActionFileType == FileType.TIFF)
                fileNameWithPath = action.FaxInfo.ImagePathTiff;
            else
                fileNameWithPath = action.FaxInfo.ImagePathPdf;
            // ActionInfo is the recipient address, and the fax supplies the merge fields for
            // subject and body.
            GenericActionController.SendEmail(fileNameWithPath, action.ActionConfig.ActionInfo, action.FaxInfo);

        }

        /// <summary>
        /// Failures are logged and swallowed so one bad update does not stop the processing loop.
        /// </summary>
        private static void InboundActionDALUpdate(InboundAction a)
        {
            try
            {
                DalController.InboundActionUpdate(a);
            }
            catch (Exception ex)
            {
                LogController.LogError(controllerName, string.Format("Error updating inboundaction in DAL for inbound fax {0} . {1}", a.FaxInfo.WfApiId, ex.Message), LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
        }
    }
}
