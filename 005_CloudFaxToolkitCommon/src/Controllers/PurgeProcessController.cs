/*
 * Keeps one scheduled FolderPurge process record for each folder with purging on, and runs those
 * records on a background thread. Init collects folders from the RfConnect attachment path, the
 * inbound and outbound temp folders and enabled drop folders. It then reconciles them with stored
 * processes by FullPath: matches get refreshed settings, new folders get a process due at once,
 * and processes for folders no longer listed are deleted. Every minute the thread claims a due
 * process, deletes old day/hour subfolders and root files, and reschedules the process. Folder
 * settings are stored as XML in Process.Arguments.
 */
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common.Controllers
{
    internal class PurgeProcessController
    {
        #region Declarations
        /// <summary>
        /// Started at the end of Init and aborted by Stop.
        /// </summary>
        static Thread purgeFolderCleanThread;
        #endregion
        #region Core Methods
        public static void Init(ApplicationMode appMode = ApplicationMode.CFT)
        {
            List<PurgedFolder> purgeFolders = new List<PurgedFolder>();
            CloudFaxToolkit.Common.DAL.Config config = DalController.ConfigGet();
            // The attachment folder is considered only in RfConnect mode; the default CFT mode
            // skips it.
            if (appMode == ApplicationMode.RfConnect)
            {
                CloudFaxToolkit.Common.DAL.RfConnectConfig rfConfig = DalController.RfConnectConfigGet();
                if (rfConfig != null)
                {
                    if (rfConfig.AttachmentPath != null)
                    {
                        if (rfConfig.AttachmentPath.PurgeActive) purgeFolders.Add(rfConfig.AttachmentPath);
                    }
                }
            }
            if (config.InboundEnabled)
            {
                InboundConfig inConfig = DalController.InboundConfigGet();
                if (inConfig != null)
                {
                    PurgedFolder f = inConfig.InboundTemp;
                    if (f.PurgeActive) purgeFolders.Add(f);
                }
            }
            OutboundConfig outConfig = DalController.OutboundConfigGet();
            if (outConfig != null && outConfig.OutboundTempFolder.PurgeActive && !string.IsNullOrEmpty(outConfig.OutboundTempFolder.FullPath))
            {
                purgeFolders.Add(outConfig.OutboundTempFolder);
            }
            List<DropFolderConfig> dropFolderConfigs = DalController.DropFolderConfigGetAll();
            foreach (DropFolderConfig c in dropFolderConfigs)
            {
                if (c.Enabled)
                {
                    if (c.SuccessPath.PurgeActive && !string.IsNullOrEmpty(c.SuccessPath.FullPath)) purgeFolders.Add(c.SuccessPath);
                    // A drop folder's DropPath is never purged for XeroxSmbProcessor configs,
                    // while its success, temp and failed paths still can be.
                    if (c.ProcessorType != ProcessorType.XeroxSmbProcessor && c.DropPath.PurgeActive && !string.IsNullOrEmpty(c.DropPath.FullPath)) purgeFolders.Add(c.DropPath);
                    if (c.TempPath.PurgeActive && !string.IsNullOrEmpty(c.TempPath.FullPath)) purgeFolders.Add(c.TempPath);
                    if (c.FailedPath.PurgeActive && !string.IsNullOrEmpty(c.FailedPath.FullPath)) purgeFolders.Add(c.FailedPath);
                }
            }

            //Update purge folder processes or add new ones
            List<DAL.Process> purgeFolderProcesses = DalController.ProcessGetByType(ProcessType.FolderPurge);
            // FullPath is the match key. If two stored processes share a path, both receive the
            // new settings.
            foreach (PurgedFolder purgeFolder in purgeFolders)
            {
                bool foundMatch = false;
                foreach (DAL.Process p in purgeFolderProcesses)
                {
                    PurgedFolder processPurgeFolder = GetPurgeFolderFromXmlString(p.Arguments);
                    if (purgeFolder.FullPath == processPurgeFolder.FullPath)
                    {
                        foundMatch = true;
                        p.Arguments = GetXmlStringFromPurgeFolder(purgeFolder);
                        DalController.ProcessUpdate(p);
                    }
                }
                if (!foundMatch)
                {
                    DAL.Process p = new DAL.Process();
                    p.Id = Guid.NewGuid();
                    p.Arguments = GetXmlStringFromPurgeFolder(purgeFolder);
                    p.ProcessType = ProcessType.FolderPurge;
                    // New processes repeat every 3600 seconds (hourly), start unclaimed and are
                    // due immediately.
                    p.IntervalSecs = 3600;
                    p.NextStartUtc = DateTime.UtcNow;
                    p.LastCompletedUtc = null;
                    p.NodeClaim = null;
                    p.Status = ProcessStatus.Incomplete;
                    p.StatusInfo = null;
                    DalController.ProcessInsert(p);
                }
            }

            //Delete unnecessary purge folder processes
            foreach (DAL.Process p in purgeFolderProcesses)
            {
                // A process whose FullPath is not in the current folder list is deleted, for
                // example after PurgeActive is switched off for that folder.
                bool foundMatch = false;
                PurgedFolder processPurgeFolder = GetPurgeFolderFromXmlString(p.Arguments);
                foreach (PurgedFolder purgeFolder in purgeFolders)
                {
                    if (purgeFolder.FullPath == processPurgeFolder.FullPath) foundMatch = true;
                }
                if (!foundMatch) DalController.ProcessDelete(p.Id);
            }
            //Spin up thread to run the purge processes one at a time with a 1 minute sleep in between
            purgeFolderCleanThread = new Thread(new ThreadStart(() => CleanPurgeFolders()));
            purgeFolderCleanThread.Start();
        }
        public static void Stop()
        {
            // If Init never ran, the thread is null; the exception from Abort is swallowed.
            try { purgeFolderCleanThread.Abort(); }
            catch { }
        }
        public static void CleanPurgeFolders()
        {
            while (true)
            {
                // Claims a due purge process for this node before reading it, then runs at most
                // one purge per minute. A database error is logged and the next poll tries again.
                try
                {
                    DalController.ProcessClaim(ProcessType.FolderPurge);
                    DAL.Process p = DalController.ProcessGetTopFolder(ProcessType.FolderPurge);
                    if (p != null) CleanPurgeFolder(p);
                }
                catch (Exception ex)
                {
                    LogController.LogError("PurgeProcessController", "An unexpected error occured polling the Folder Purge Process: " + ex.Message + ".");
                }
                // Sleeps 60000 ms, so each thread handles at most one purge per minute.
                System.Threading.Thread.Sleep(60000);
            }
        }
        /// <summary>
        /// Runs one purge for process p, then writes p back with its claim cleared and its next
        /// start moved out by IntervalSecs, whether the purge succeeded or failed.
        /// </summary>
        public static void CleanPurgeFolder(CloudFaxToolkit.Common.DAL.Process p)
        {
            try
            {
                PurgedFolder f = GetPurgeFolderFromXmlString(p.Arguments);
                // Anything older than now minus PurgeFileAgeSecs is removed; for example, 86400
                // puts the cutoff 24 hours back. Local time is used, as it is for LastWriteTime.
                DateTime dt = DateTime.Now.AddSeconds(-1 * f.PurgeFileAgeSecs);
                foreach (var dayFolder in Directory.GetDirectories(f.FullPath))
                {
                    foreach (var hourFolder in Directory.GetDirectories(dayFolder))
                    {
                        // Subfolders are expected as day/hour, as the jobs write them (yyyyMMdd\HH);
                        // "20230415" + "14" + "00" parses as 2023-04-15 14:00. Folders that do not
                        // parse are left alone.
                        string folderName = new DirectoryInfo(dayFolder).Name + new DirectoryInfo(hourFolder).Name +"00";
                        DateTime folderDate;
                        if (DateTime.TryParseExact(folderName, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out folderDate))
                        {
                            // Compare returns -1 only when the folder time is strictly earlier
                            // than the cutoff, so a folder exactly at the cutoff stays.
                            if (DateTime.Compare(folderDate, dt) == -1)
                            {
                                // Delete failures are ignored for each folder, so one locked
                                // folder does not stop the rest.
                                try { Directory.Delete(hourFolder, true); }
                                catch { }
                            }
                        }
                    }
                    // Empty day folders are removed only after their old hour folders have been
                    // deleted.
                    if (Directory.GetDirectories(dayFolder).Length == 0)
                    {
                        try { Directory.Delete(dayFolder); }
                        catch { }
                    }
                }
                // Loose files in the root are aged by last write time; files in subfolders other
                // than the day/hour ones are untouched.
                foreach (FileInfo file in new DirectoryInfo(f.FullPath).GetFiles())
                {
                    if (DateTime.Compare(file.LastWriteTime, dt) == -1)
                    {
                        try { File.Delete(file.FullName); } catch { }
                    }
                }
                // Reached only if listing the root and its subfolders did not throw; a failure
                // there, such as a missing root folder, records Error with the exception message.
                p.Status = ProcessStatus.Complete;
                p.StatusInfo = null;
            }
            catch (Exception ex) { p.Status = ProcessStatus.Error; p.StatusInfo = ex.Message; }
            p.NodeClaim = null;
            // With the default IntervalSecs of 3600, the next run is due one hour after this one
            // finished.
            p.NextStartUtc = DateTime.UtcNow.AddSeconds(p.IntervalSecs);
            p.LastCompletedUtc = DateTime.UtcNow;
            DalController.ProcessUpdate(p);
        }
        /// <summary>
        /// Turns the XML kept in Process.Arguments back into a PurgedFolder; malformed XML throws,
        /// which escapes Init or is caught by the caller's handler.
        /// </summary>
        public static PurgedFolder GetPurgeFolderFromXmlString(string xmlString)
        {
            PurgedFolder f = null;
            var serializer = new XmlSerializer(typeof(CloudFaxToolkit.Common.PurgedFolder));
            f = (PurgedFolder)serializer.Deserialize(new System.IO.StringReader(xmlString));
            return f;
        }
        /// <summary>
        /// Does the reverse of GetPurgeFolderFromXmlString and supplies the Arguments text when
        /// process records are inserted or refreshed.
        /// </summary>
        private static string GetXmlStringFromPurgeFolder(PurgedFolder purgedFolder)
        {
            string d = null;
            var stringwriter = new System.IO.StringWriter();
            var serializer = new XmlSerializer(typeof(CloudFaxToolkit.Common.PurgedFolder));
            serializer.Serialize(stringwriter, purgedFolder);
            d = stringwriter.ToString();
            return d;
        }

        #endregion
    }
}
