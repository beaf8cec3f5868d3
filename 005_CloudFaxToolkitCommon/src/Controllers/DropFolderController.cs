/*
 * Runs per-drop-folder background workers that pick up incoming fax job files, claim each one in
 * the data layer so that only one node takes it, move it into a dated temp folder and then parse
 * it into outbound fax records. Init starts threads for each enabled DropFolderConfig: Xerox SMB
 * folders go through a folder-lease thread and a folder-claim thread, other types through one
 * file-claim thread, and every enabled config also gets a parse thread. Claim threads write
 * DropFileInfo records with status Incomplete. The parse thread reads them back by config Id,
 * picks a parser by ProcessorType, moves the job folder to the success path and inserts each
 * parsed FaxInfoOutbound; on failure it moves the folder under the failed path and marks the
 * record Error. The static thread lists are the only shared state and exist so Stop can abort the
 * workers, and the file moves retry on a 5-second cycle until they take effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Common;
using System.Threading;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class DropFolderController
    {
        /// <summary>
        /// Source name passed to every LogController call in this class, so log entries from these
        /// workers carry the same controller label.
        /// </summary>
        private static string controllerName = "DropFolderController";

        /// <summary>
        /// Threads running ClaimDropFiles for non-Xerox configs; this list and the three below are
        /// filled by Init and read only by Stop.
        /// </summary>
        private static List<Thread> dropFolderThreads = new List<Thread>();

        /// <summary>
        /// Threads running ClaimFolderLeases, one for each enabled Xerox SMB config.
        /// </summary>
        private static List<Thread> leaseClaimThreads = new List<Thread>();

        /// <summary>
        /// Threads running ClaimXeroxSmbFiles, started alongside the lease thread for the same
        /// Xerox SMB config.
        /// </summary>
        private static List<Thread> smbClaimThreads = new List<Thread>();

        /// <summary>
        /// One parse thread for each enabled config, whatever its processor type.
        /// </summary>
        private static List<Thread> parseThreads = new List<Thread>();

        /// <summary>
        /// Reads every drop folder config from the DAL once and starts workers only for the enabled
        /// ones, so a config's Enabled flag takes effect only when Init runs. Each lambda captures
        /// dfc from the foreach, and because C# gives each iteration its own loop variable, every
        /// thread works on its own config.
        /// </summary>
        public static void Init()
        {
            foreach (DropFolderConfig dfc in DalController.DropFolderConfigGetAll())
            {
                if (dfc.Enabled)
                {
                    // Xerox SMB configs work in two stages: subfolders of the drop path are leased
                    // first, and then files are claimed only from folders this node holds a lease
                    // on.
                    if (dfc.ProcessorType == ProcessorType.XeroxSmbProcessor)
                    {
                        // Add a thread to detect new folders and claim them
                        Thread leaseClaimThread = new Thread(() => ClaimFolderLeases(dfc));
                        leaseClaimThreads.Add(leaseClaimThread);
                        leaseClaimThread.Start();
                        // Add a thread to chew through the claimed folders and take ownership of the files inside
                        Thread smbClaimThread = new Thread(() => ClaimXeroxSmbFiles(dfc));
                        smbClaimThreads.Add(smbClaimThread);
                        smbClaimThread.Start();
                    }
                    else
                    {
                        // All other processor types claim individual files straight from the drop
                        // path.
                        Thread dropFolderThread = new Thread(() => ClaimDropFiles(dfc));
                        dropFolderThreads.Add(dropFolderThread);
                        dropFolderThread.Start();
                    }

                    // Started in both branches; the parse thread only sees records that the claim
                    // threads have written for this config's Id.
                    Thread parseThread = new Thread(() => ParseFiles(dfc));
                    parseThreads.Add(parseThread);
                    parseThread.Start();
                }
            }
        }
        
        /// <summary>
        /// Aborts the workers in four groups: drop-file, parse, lease and SMB threads. An exception
        /// from Abort is swallowed so that one thread cannot stop the rest from being signalled.
        /// </summary>
        public static void Stop()
        {
            foreach (Thread dropFolderThread in dropFolderThreads)
            {
                try
                {
                    dropFolderThread.Abort();
                }
                catch
                {
                }
            }
            foreach (Thread parseThread in parseThreads)
            {
                try
                {
                    parseThread.Abort();
                }
                catch
                {
                }
            }
            foreach (Thread leaseClaimThread in leaseClaimThreads)
            {
                try
                {
                    leaseClaimThread.Abort();
                }
                catch
                {
                }
            }
            foreach (Thread smbClaimThread in smbClaimThreads)
            {
                try
                {
                    smbClaimThread.Abort();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Endless loop for one Xerox SMB config. Each pass fetches the Folder leases this node
        /// holds, tries to claim every subfolder of each leased folder that still exists, and then
        /// sleeps one second. A DAL failure leaves the lease list empty, so that pass only sleeps.
        /// </summary>
        public static void ClaimXeroxSmbFiles(DropFolderConfig dfc)
        {
            while (true)
            {
                List<Lease> leasesToClaimSmbFrom = new List<Lease>();
                try
                {
                    // Only leases of type Folder recorded under this node's name are worked here.
                    leasesToClaimSmbFrom = DalController.LeaseGetByNode(AppConfig.NodeName).Where(i => i.Type == Lease.LeaseType.Folder).ToList();
                }
                catch (Exception eDal)
                {
                    LogController.LogError(controllerName, "Error retrieving leases from DAL. " + eDal.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }

                foreach (Lease lease in leasesToClaimSmbFrom)
                {
                    List<string> xstDirs = new List<string>();
                    // A leased folder that no longer exists is skipped without logging, and its
                    // lease is not touched.
                    if (!System.IO.Directory.Exists(lease.LeaseInfo)) continue;
                    try
                    {
                        // Only subdirectories are considered; files lying directly in the leased
                        // folder are not handled by this loop.
                        xstDirs = System.IO.Directory.GetDirectories(lease.LeaseInfo).ToList();
                        foreach (string dir in xstDirs)
                        {
                            try
                            {
                                Guid dirGuid;
                                // A subfolder is worked only while the lease has more than 10
                                // seconds left, so no claim starts against a lease that is about
                                // to expire. It must also either already have a GUID name, which
                                // ClaimXeroxSmbFile gives it on an earlier pass, or have no
                                // directory at the path formed by replacing ".XSM" with ".LCK" in
                                // its path.
                                if (lease.ExpireUtc > DateTime.UtcNow.AddSeconds(10) && (Guid.TryParse(Path.GetFileName(dir), out dirGuid) || !Directory.Exists(dir.Replace(".XSM", ".LCK"))))
                                    ClaimXeroxSmbFile(dir, dfc);
                            }
                            catch (Exception eClaimDir)
                            {
                                // A failure on one subfolder is logged and the loop goes on to the
                                // next, so one bad folder does not hold up the rest of the lease.
                                LogController.LogError(controllerName, "Error claiming SMB XST file for dir " + dir + ". " + eClaimDir.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            }
                        }
                    }
                    catch (Exception eDir)
                    {
                        LogController.LogError(controllerName, "Error getting subfolders for SMB directory " + lease.LeaseInfo + ". " + eDir.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        continue;
                    }
                    
                }
                // One-second pause after each full pass over all leases.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Claims one Xerox SMB job folder. It renames the folder to a GUID, finds the first .XST
        /// file inside, records a claim for that file and moves the whole folder to
        /// TempPath\yyyyMMdd\HH\&lt;guid&gt;. The GUID name gives the temp folder a unique name and
        /// also lets ClaimXeroxSmbFiles keep offering the folder on later passes.
        /// </summary>
        public static void ClaimXeroxSmbFile(string smbFolderPath, DropFolderConfig dfc)
        {
            DirectoryInfo claimDirInfo = new DirectoryInfo(smbFolderPath);

            // The folder can disappear between the directory listing and this call; that is logged
            // and the call ends.
            if (!claimDirInfo.Exists)
            {
                LogController.LogError(controllerName, "Error retrieving SMB folder " + smbFolderPath + " - no directory found.", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                return;
            }

            // Rename the directory to a unique GUID name unless it already has one
            Guid isGuid;
            // A folder that already has a GUID name is reused as it is, so a rename done on an
            // earlier pass is not repeated.
            if (!Guid.TryParse(claimDirInfo.Name, out isGuid))
            {
                // The new name sits beside the original in the same parent folder, so the renamed
                // folder stays inside the leased folder.
                string newDir = String.Format(@"{0}\{1}", claimDirInfo.Parent.FullName, Guid.NewGuid());

                // rename folder first
                try
                {
                    // moveDirectory moves the files and then deletes the old directory, retrying
                    // every 5 seconds. Its returned path is not used here; the GUID path is taken
                    // as the new location.
                    moveDirectory(claimDirInfo.FullName, newDir);
                    claimDirInfo = new DirectoryInfo(newDir);
                }
                catch (Exception eMove)
                {
                    LogController.LogError(controllerName, "Error moving SMB claim folder " + smbFolderPath + " to temp directory. " + eMove.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    return;
                }

            }

            // Check if it has any files in it
            FileInfo xstFile = null;
            try
            {
                // Only the first .XST match becomes the claim record; any other files in the
                // folder travel with it when the folder is moved.
                xstFile = claimDirInfo.EnumerateFiles("*.XST").FirstOrDefault();
            }
            catch (Exception eFile)
            {
                LogController.LogError(controllerName, "Error retrieving files from SMB claim folder " + smbFolderPath + ". " + eFile.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                return;
            }

            // With no .XST file yet, the renamed folder is left where it is, and its GUID name
            // lets a later one-second pass try it again.
            if (xstFile == null)
                return;

            LogController.LogInfo(controllerName, "Found file " + xstFile.FullName + " for claim attempt.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

            // The record keeps both the original path and the current path; CurrentFullPath is
            // rewritten once the folder has been moved.
            DropFileInfo dropFileClaiming = new DropFileInfo();
            dropFileClaiming.Id = Guid.NewGuid();
            dropFileClaiming.CurrentFullPath = xstFile.FullName;
            dropFileClaiming.DropDirectoryPath = dfc.DropPath.FullPath;
            dropFileClaiming.NodeClaimedUtc = DateTime.UtcNow;
            dropFileClaiming.OriginalFullPath = xstFile.FullName;
            dropFileClaiming.ParseFileType = dfc.ProcessorType;
            dropFileClaiming.ParseInfoStr = "";
            dropFileClaiming.ParseProcessStatus = ProcessStatus.Incomplete;
            dropFileClaiming.SourceFolderConfig = dfc;
            
            // Built from local time, so a claim at 14:37 goes under TempPath\<yyyyMMdd>\14\<guid
            // folder name>, and the .XST file keeps its own name inside that folder.
            string newPath = dfc.TempPath.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" + claimDirInfo.Name;
            string newXstPath = newPath + "\\" + xstFile.Name;

            int claimResult = 0;
            try
            {
                // A result of 1 means this node won the claim. An exception is logged and the
                // folder is left in place for a later pass.
                claimResult = DalController.DropFileInfoClaim(dropFileClaiming);
            }
            catch (Exception eClaim)
            {
                LogController.LogError(controllerName, "Error writing File Claim for " + xstFile.FullName + " to DAL. " + eClaim.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                return;
            }

            // If claimed successfully
            if (claimResult == 1)
            {
                // After a won claim the folder is moved. A failed move marks the record Error with
                // the exception text, but the record is still written, so the DAL holds the
                // failure.
                LogController.LogInfo(controllerName, "Successfully claimed " + xstFile.FullName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                // Move the folder
                try
                {
                    moveDirectory(claimDirInfo.FullName, newPath);
                    dropFileClaiming.CurrentFullPath = newXstPath;
                }
                catch (Exception eMove)
                {
                    dropFileClaiming.ParseProcessStatus = ProcessStatus.Error;
                    dropFileClaiming.ParseInfoStr = eMove.Message;
                    LogController.LogError(controllerName, "Could not move " + xstFile.FullName + " to temp directory. " + eMove.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }

                dropFileDalUpdate(dropFileClaiming);
                // Short pause after each successful claim before the caller goes on to the next
                // subfolder.
                Thread.Sleep(100);
            }
            else
            {  // If the file is already claimed by someone else then just move it temp
                // This branch moves the folder into temp and writes the record using the same
                // paths as a won claim; only the success log and the pause are left out.
                try
                {
                    moveDirectory(claimDirInfo.FullName, newPath);
                    dropFileClaiming.CurrentFullPath = newXstPath;
                }
                catch (Exception eMove)
                {
                    dropFileClaiming.ParseProcessStatus = ProcessStatus.Error;
                    dropFileClaiming.ParseInfoStr = eMove.Message;
                    LogController.LogError(controllerName, "Could not move " + xstFile.FullName + " to temp directory. " + eMove.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }

                dropFileDalUpdate(dropFileClaiming);
            }
        }

        /// <summary>
        /// Calls ClaimDropFile back to back with no delay of its own. Pacing comes from the waits
        /// inside ClaimDropFile: the file-system health wait, the back-off after a listing error
        /// and ClaimSleepMSecs after a won claim.
        /// </summary>
        public static void ClaimDropFiles(DropFolderConfig folderConfig)
        {
            while (true)
            {
                // Eat its own tail here to pickup anything it has missed.
                ClaimDropFile(folderConfig);
            }
        }

        /// <summary>
        /// Every 10 seconds, lists the subfolders of the drop path and asks the DAL for a lease on
        /// each one. A listing failure leaves the list empty, so that pass claims nothing.
        /// </summary>
        public static void ClaimFolderLeases(DropFolderConfig folderConfig)
        {
            while (true)
            {
                List<string> claimFolders = new List<string>();
                try
                {
                    claimFolders = Directory.GetDirectories(folderConfig.DropPath.FullPath).ToList();
                }
                catch (Exception e)
                {
                    LogController.LogError(controllerName, "Error claiming folder lease for " + folderConfig.DropPath.FullPath + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }
                foreach (string dir in claimFolders)
                {
                    // Every subfolder is offered on every pass, including ones that already hold a
                    // lease; whether a lease is granted is decided by DalController.LeaseClaim,
                    // and its result is not checked here.
                    ClaimFolderLease(dir);
                }
                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Builds a Folder lease for path that starts now, expires in 10 minutes and is tagged with
        /// this node's name; ClaimXeroxSmbFiles later finds it by node name and type. Any DAL error
        /// is logged and swallowed, so the caller moves on to the next folder.
        /// </summary>
        public static void ClaimFolderLease(string path)
        {
            try
            {
                Lease l = new Lease();
                l.LeaseInfo = path;
                l.Id = Guid.NewGuid();
                l.Type = Lease.LeaseType.Folder;
                l.StartUtc = DateTime.UtcNow;
                // Ten-minute window. ClaimXeroxSmbFiles stops starting claims once fewer than 10
                // seconds of it remain, and ClaimFolderLeases offers the folder again every 10
                // seconds.
                l.ExpireUtc = l.StartUtc.Value.AddMinutes(10);
                l.NodeClaim = AppConfig.NodeName;
                DalController.LeaseClaim(l);
            }
            catch (Exception e)
            {
                LogController.LogError(controllerName, "Error claiming folder lease for " + path + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
        }

        public static void ClaimDropFile(DropFolderConfig folderConfig)
        {
            FileInfo file = null;
            
            // Wait here if File System is down.
            HealthCheckController.WaitIfFileSystemDown();

            // Grab the first file in the directory that matches the pattern in dropfolderconfig
            try
            {
                // EnumerateFiles yields results lazily, so FirstOrDefault stops at the first match
                // without listing the whole folder; which file comes first depends on the file
                // system's enumeration order.
                file = new DirectoryInfo(folderConfig.DropPath.FullPath).EnumerateFiles(folderConfig.FilePattern).FirstOrDefault();
            }
            catch (Exception eDir)
            {
                LogController.LogError(controllerName, "Error retrieving drop files from " + folderConfig.DropPath.FullPath + ". " + eDir.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                Thread.Sleep(10000);   // Think this needs to be longer than the WaitIfFileSystemDown tick time of 5000
                return;
            }

            try
            {
                if (file != null)
                {
                    LogController.LogInfo(controllerName, "Found file " + file.FullName + " for claim attempt.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                    // A new Id is generated on every attempt, and the temp subfolder below is
                    // named after it, so each claimed file gets a folder of its own.
                    DropFileInfo dropFileClaiming = new DropFileInfo();
                    dropFileClaiming.Id = Guid.NewGuid();
                    dropFileClaiming.CurrentFullPath = file.FullName;
                    dropFileClaiming.DropDirectoryPath = folderConfig.DropPath.FullPath;
                    dropFileClaiming.NodeClaimedUtc = DateTime.UtcNow;
                    dropFileClaiming.OriginalFullPath = file.FullName;
                    dropFileClaiming.ParseFileType = folderConfig.ProcessorType;
                    dropFileClaiming.ParseInfoStr = "";
                    dropFileClaiming.ParseProcessStatus = ProcessStatus.Incomplete;
                    dropFileClaiming.SourceFolderConfig = folderConfig;

                    // With local time 09:15 and claim Id g, a file a.fcl ends up at
                    // TempPath\<yyyyMMdd>\09\g\a.fcl, since "HH" is zero-padded 24-hour time.
                    string newPath = folderConfig.TempPath.FullPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + DateTime.Now.ToString("HH") + "\\" 
                        + dropFileClaiming.Id
                         + "\\" + file.Name;

                    int claimResult = 0;
                    try
                    {
                        // The same claim call the Xerox path uses: a return of 1 is treated as a
                        // win and any other value as a loss.
                        claimResult = DalController.DropFileInfoClaim(dropFileClaiming);
                    }
                    catch (Exception eClaim)
                    {
                        // The message leaves out the exception text. The file stays in the drop
                        // folder and is offered again on the next call.
                        LogController.LogError(controllerName, "Error writing File Claim for " + file.FullName + " to DAL", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        return;
                    }

                    // If claimed successfully
                    if (claimResult == 1)
                    {
                        LogController.LogInfo(controllerName, "Successfully claimed " + file.FullName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                        // SPECIFIC CODE TO PREVENT FILES BEING COPIED WHILST MODIFIED
                        // for IPP PRINTER PROCESSOR
                        // CFT PRINTER PROCESSOR (IF THIS IS THE ECF-API DRIVER)

                        if (folderConfig.ProcessorType == ProcessorType.CftIppPrinterProcessor || 
                            folderConfig.ProcessorType == ProcessorType.CftPrinterProcessor) 
                            Thread.Sleep(2000);

                        // Move to path
                        try
                        {
                            // moveFileToDirectory takes a full destination file path and returns
                            // where the file actually is. That return value becomes
                            // CurrentFullPath, even when it is the source path because the move
                            // hit an internal error.
                            dropFileClaiming.CurrentFullPath = moveFileToDirectory(file, newPath);
                        }
                        catch (Exception eMove)
                        {
                            dropFileClaiming.ParseProcessStatus = ProcessStatus.Error;
                            dropFileClaiming.ParseInfoStr = eMove.Message;
                            LogController.LogError(controllerName, "Could not move " + file.FullName + " to temp directory. " + eMove.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        }

                        dropFileDalUpdate(dropFileClaiming);
                        // Per-config pause after a won claim, and the only delay in this method
                        // between successful claims.
                        Thread.Sleep(folderConfig.ClaimSleepMSecs);
                    }
                    else
                    {
                        // Check first if the file was claimed by this node previously but hasn't been finished e.g. a service restart
                        DropFileInfo incompleteClaim = DalController.DropFileInfoGetIncompleteByOrigFileName(file.FullName);
                        // The node check stops this node from taking over another node's
                        // unfinished claim. A null result means no Incomplete record exists, and
                        // the file is left in the drop folder.
                        if (incompleteClaim != null && AppConfig.NodeName == incompleteClaim.NodeClaim)
                        {
                            try
                            {
                                // The file moves into the folder named after the newly generated
                                // claim Id, not the Id of the record being recovered, and it is
                                // that older record that gets updated.
                                incompleteClaim.CurrentFullPath = moveFileToDirectory(file, newPath);
                            }
                            catch (Exception eMove)
                            {
                                incompleteClaim.ParseProcessStatus = ProcessStatus.Error;
                                incompleteClaim.ParseInfoStr = eMove.Message;
                                LogController.LogError(controllerName, "Could not move " + file.FullName + " to temp directory. " + eMove.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            }

                            dropFileDalUpdate(incompleteClaim);
                        }
                    }
                }
            }
            catch(Exception e) 
            { 
                // Catches anything else in the claim path so the ClaimDropFiles loop keeps
                // running; the stack trace is logged together with the message.
                LogController.LogError(controllerName, "Unexpected error claiming file " + file.FullName + ". "+e.Message+" "+e.StackTrace, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default); 
            }
        }

        /// <summary>
        /// Endless parse loop for one config: it fetches the records for this config Id from the
        /// DAL, parses them one at a time on this thread and then waits 100 ms. A DAL failure backs
        /// off for 60 seconds and leaves the list empty for that pass.
        /// </summary>
        public static void ParseFiles(DropFolderConfig dfc)
        {
            while (true)
            {
                List<DropFileInfo> filesToParse = new List<DropFileInfo>();
                try
                {
                    filesToParse = DalController.DropFileInfoGetFilesToParseBySource(dfc.Id);
                    if(filesToParse.Count > 0)
                        LogController.LogInfo(controllerName, $"Found {filesToParse.Count.ToString()} file(s) to parse for drop folder {dfc.Description} Id {dfc.Id}.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                }
                catch(Exception dalEx)
                {
                    LogController.LogError(controllerName, "Cannot retrieve files to parse from DAL. " + dalEx.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    Thread.Sleep(60000);
                }
                foreach (DropFileInfo fileToParse in filesToParse)
                {
                    parseFile(fileToParse);
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Parses one claimed file. For ExecuteFileProcessor it only launches an external program
        /// on the file. Every other type picks a parser, moves attachments next to the control
        /// file, moves the whole job folder from temp to the success path, inserts one outbound fax
        /// record per parsed result and marks the file Complete. Each failure goes through
        /// processParseError, which marks the record Error and moves the folder to the failed path.
        /// </summary>
        private static void parseFile(DropFileInfo fileToParse)
        {
            string currentFileName = "";
            string currentFileDirPath = "";
            string parsedDirPath = "";

            DropFolderConfig dfc = fileToParse.SourceFolderConfig;

            // With no config there is no failed path, so processParseError only records the error
            // and logs a warning instead of moving the file.
            if (dfc == null)
            {
                string errorMessage = "No drop folder config found for " + currentFileName + ".";
                processParseError(dfc, fileToParse, errorMessage);
                return;
            }

            IFileParseController fpc = null;

            try
            {
                try
                {
                    // A path that FileInfo rejects, such as a null, empty or malformed one, lands
                    // in the catch below and fails the file.
                    currentFileName = new FileInfo(fileToParse.CurrentFullPath).Name;
                    currentFileDirPath = new FileInfo(fileToParse.CurrentFullPath).DirectoryName;

                    if (!string.IsNullOrEmpty(dfc.SuccessPath.FullPath))
                    {
                        // Both folders come from swapping the config roots. With TempPath T and
                        // SuccessPath S, a file at T\d\h\id\a.ctl gives currentFileDirPath
                        // T\d\h\id and parsedDirPath S\d\h\id. A record already pointing into S
                        // gives the same pair, because the first Replace maps it back to T.
                        currentFileDirPath = currentFileDirPath.Replace(dfc.SuccessPath.FullPath, dfc.TempPath.FullPath);
                        parsedDirPath = currentFileDirPath.Replace(dfc.TempPath.FullPath, dfc.SuccessPath.FullPath);
                    }
                }
                catch
                {
                    // The raw path is used as the name so the error message still identifies the
                    // file.
                    currentFileName = fileToParse.CurrentFullPath;
                    fileToParse.ParseProcessStatus = ProcessStatus.Error;
                    string errorMessage = "Cannot derive a filename from " + fileToParse.CurrentFullPath + ".";
                    processParseError(dfc, fileToParse, errorMessage);
                    return;
                }

                // A missing file is accepted if a file of the same name already sits in the
                // success folder, and parsing continues from that copy; otherwise the file is
                // failed.
                if (!File.Exists(fileToParse.CurrentFullPath))
                {
                    if (File.Exists(parsedDirPath + "\\" + currentFileName))
                    {
                        // This file is already parsed for some reason, but the non-parsed file record was not removed.
                        fileToParse.CurrentFullPath = parsedDirPath + "\\" + currentFileName;
                    }
                    else
                    {
                        string errorMessage = ("File " + currentFileName + " does not exist.");
                        processParseError(dfc, fileToParse, errorMessage);
                        return;
                    }
                }

                // The execute type never runs a parser and never moves the file; only its DAL
                // record is updated.
                if (fileToParse.ParseFileType == ProcessorType.ExecuteFileProcessor)
                {
                    // ExecuteString takes "{filePath}" as the placeholder for the current file.
                    // Commas split it into the program and one argument string, and only the first
                    // two parts are used. For example, "cmd.exe,/c post.bat {filePath}" runs
                    // cmd.exe with "/c post.bat "<path>"", the path quoted in the argument string.
                    string[] paramList = dfc.ExecuteString.Split(',');
                    // Only the first element gets a bare substitution. Later elements first
                    // collapse an already quoted "{filePath}" to the bare token, so the path is
                    // quoted exactly once whether the config wrote the token with quotes or
                    // without.
                    for (int p = 0; p < paramList.Length; p++)
                        paramList[p] = p == 0 ? paramList[p].Replace("{filePath}", fileToParse.CurrentFullPath)
                            : paramList[p].Replace("\"{filePath}\"", "{filePath}").Replace("{filePath}", "\"" + fileToParse.CurrentFullPath + "\"");
                    try
                    {
                        // Process.Start returns once the program has been launched, so Complete
                        // here means the program was started, not that it finished or succeeded.
                        if (paramList.Length == 1)
                            System.Diagnostics.Process.Start(paramList[0]);
                        else
                            System.Diagnostics.Process.Start(paramList[0], paramList[1]);

                        fileToParse.ParseProcessStatus = ProcessStatus.Complete;
                        LogController.LogInfo(controllerName, "Post processing script ran against " + currentFileName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                    }
                    catch (Exception eSourceExecute)
                    {
                        fileToParse.ParseProcessStatus = ProcessStatus.Error;
                        fileToParse.ParseInfoStr = eSourceExecute.Message;
                        LogController.LogError(controllerName, "Post processing script failed to run against " + currentFileName + "." + eSourceExecute.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    }
                    dropFileDalUpdate(fileToParse);
                }
                else
                {

                    // Determine the file parse controller based on the source config's processor type
                    switch (fileToParse.ParseFileType)
                    {
                        // Each processor type maps to one IFileParseController implementation. Any
                        // type without a case here fails the file through the default branch.
                        case ProcessorType.FclFileProcessor:
                            fpc = new FclFileParser();
                            break;
                        case ProcessorType.CtlFileProcessor:
                            fpc = new CtlFileParser();
                            break;
                        case ProcessorType.DotFaxFileProcessor:
                            fpc = new DotFaxFileParser();
                            break;
                        case ProcessorType.EmailFileProcessor:
                            fpc = new EmailFileParser();
                            break;
                        case ProcessorType.SimpleFileProcessor:
                            fpc = new SimpleFileParser();
                            break;
                        case ProcessorType.XeroxSmbProcessor:
                            fpc = new XeroxSmbParser();
                            break;
                        case ProcessorType.FmiFileProcessor:
                            fpc = new FmiFileParser();
                            break;
                        case ProcessorType.CftPrinterProcessor:
                            fpc = new CftPrinterProcessor();
                            break;
                        case ProcessorType.CftIppPrinterProcessor:
                            fpc = new CftIppPrinterProcessor();
                            break;
                        case ProcessorType.CopiaProtonetProcessor:
                            fpc = new CopiaProtonetFileParser();
                            break;
                        case ProcessorType.CsvFileProcessor:
                            fpc = new CsvFileParser();
                            break;
                        default:
                            string errorMessage = "Drop folder config ProcessorType parser implementation not coded.";
                            processParseError(dfc, fileToParse, errorMessage);
                            return;
                    }

                    List<FaxInfoOutbound> parsedFaxInfos = new List<FaxInfoOutbound>();
                    // An exception from ParseFile reaches the outer catch and fails the file;
                    // nothing has been moved or inserted by then.
                    LogController.LogInfo(controllerName, "Started parsing file " + currentFileName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                    // Grab all the parsed fax info objects from this parse

                    parsedFaxInfos = fpc.ParseFile(fileToParse);
                    foreach (FaxInfoOutbound faxInfoParsed in parsedFaxInfos)
                    {
                        // Attachment paths are rewritten in place by index, which is why this loop
                        // uses an index.
                        for (int i = 0; i < faxInfoParsed.AttachmentPaths.Count; i++)
                        {
                            FileInfo attachmentFileInfo = new FileInfo(faxInfoParsed.AttachmentPaths[i]);
                            // Look for and move any attachments to the same directory as the parsed control file if it isn't already there
                            // Need to check and not worry if we're already in latest folder or if file has already been moved during a previous attempt
                            try
                            {
                                // An attachment is moved into the temp job folder unless a file of
                                // that name already exists in the success folder or the attachment
                                // is the control file itself. Once it is in currentFileDirPath,
                                // the folder move further down carries it to parsedDirPath along
                                // with everything else.
                                if (!System.IO.File.Exists(parsedDirPath + "\\" + attachmentFileInfo.Name) && attachmentFileInfo.FullName != fileToParse.CurrentFullPath)
                                    moveFileToDirectory(attachmentFileInfo, currentFileDirPath + "\\" + attachmentFileInfo.Name);
                            }
                            catch(Exception mvEx1)
                            {
                                // Lets wait a bit and have another crack cuz it might just have been a Xerox server having a stroke with file system access.
                                try
                                {
                                    // One retry after 10 seconds, this time without the existence
                                    // checks.
                                    System.Threading.Thread.Sleep(10000);
                                    moveFileToDirectory(attachmentFileInfo, currentFileDirPath + "\\" + attachmentFileInfo.Name);
                                }
                                catch (Exception mvEx2)
                                {
                                    // A second failure marks the whole file Error, but the loop
                                    // carries on through the remaining attachments and paths; the
                                    // error is acted on after the loop.
                                    fileToParse.ParseProcessStatus = ProcessStatus.Error;
                                    fileToParse.ParseInfoStr = "ID " + fileToParse.Id.ToString() + ": Cannot move attachment " + currentFileDirPath + "\\" + attachmentFileInfo.Name + ". " + mvEx2.Message;
                                }
                            }
                            // Reset attachment path to new directory
                            faxInfoParsed.AttachmentPaths[i] = parsedDirPath + "\\" + attachmentFileInfo.Name;
                        }
                    }
                    // Any attachment failure stops the parse here, before the job folder is moved
                    // and before any outbound fax is inserted.
                    if (fileToParse.ParseProcessStatus == ProcessStatus.Error)
                    {
                        processParseError(dfc, fileToParse, fileToParse.ParseInfoStr);
                        return;
                    }

                    // If all is good, update the fileToParse's path to the Successful parsedDir and its ProcessStatus
                    try
                    {
                        // The whole temp job folder, with the control file and attachments, moves
                        // to parsedDirPath, and the record is saved with its new path before its
                        // status becomes Complete. If a later insert fails, processParseError
                        // moves the same folder on from the success path to the failed path.
                        fileToParse.CurrentFullPath = moveDirectory(new FileInfo(fileToParse.CurrentFullPath).Directory.FullName, parsedDirPath) + "\\" + currentFileName;
                        dropFileDalUpdate(fileToParse);
                    }
                    catch(Exception eMoveDir)
                    {
                        processParseError(dfc, fileToParse, eMoveDir.Message);
                        return;
                    }
                    LogController.LogInfo(controllerName, "Successfully completed parsing file " + currentFileName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                    // Insert each parsed FaxInfo as an outbound DAL record
                    foreach (FaxInfoOutbound parsedFax in parsedFaxInfos)
                    {
                        try
                        {
                            // Inserts stop at the first failure, so faxes already inserted from
                            // this file stay in the DAL while the file itself is marked Error.
                            DalController.FaxInfoOutboundInsert(parsedFax);
                            LogController.LogInfo(controllerName, "Created FaxInfoOutbound with ID " + parsedFax.FaxId.ToString() + " from " + currentFileName + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                        }
                        catch (Exception dalExIns)
                        {
                            string errorMessage = "Cannot insert a FaxInfoOutbound object created from " + currentFileName + ". " + dalExIns.Message;
                            processParseError(dfc, fileToParse, errorMessage);
                            return;
                        }
                    }

                    // Complete is written only after every parsed fax has been inserted.
                    fileToParse.ParseProcessStatus = ProcessStatus.Complete;
                    dropFileDalUpdate(fileToParse);
                }

            }
            catch (Exception eUnk)
            {
                // Any other exception ends here, including one thrown by a parser, and fails the
                // file.
                string errorMessage = "Unexpected error found parsing file " + currentFileName + ". " + eUnk.Message;
                processParseError(dfc, fileToParse, errorMessage);
            }
        }

        /// <summary>
        /// Marks the record Error with the given text, logs it and moves the file's whole folder to
        /// FailedPath\yyyyMMdd\HH\&lt;record Id&gt;. The record is written back whatever happens to
        /// the move, so the Error status is stored either way.
        /// </summary>
        private static void processParseError(DropFolderConfig dfc, DropFileInfo dropFileInfo, string errorInfoStr)
        {
            dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
            dropFileInfo.ParseInfoStr = errorInfoStr;
            try
            {
                LogController.LogError(controllerName, "Parse error with file " + dropFileInfo.CurrentFullPath + ". " + dropFileInfo.ParseInfoStr + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);

                // Taken before the move so the file name survives when CurrentFullPath is rebuilt
                // below.
                FileInfo fileInfo = new FileInfo(dropFileInfo.CurrentFullPath);

                if (dfc != null)
                {
                    // The folder is named after the DropFileInfo Id, so different records that
                    // fail in the same hour get separate folders.
                    string destinationPath = String.Format(@"{0}\{1}\{2}\{3}", dfc.FailedPath.FullPath, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH"), dropFileInfo.Id);

                    try
                    {
                        dropFileInfo.CurrentFullPath = moveDirectory(new FileInfo(dropFileInfo.CurrentFullPath).Directory.FullName, destinationPath) + "\\" + fileInfo.Name;
                    }
                    catch(Exception moveEx)
                    {
                        LogController.LogError(controllerName, moveEx.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    }
                }
                else
                {
                    LogController.LogWarning(controllerName, "Cannot move " + dropFileInfo.CurrentFullPath + " to failed path because no drop folder configuration found.", LogSeverity.Warning, LogVerbocity.Quiet, LoggerType.Default);
                }
            }
            catch (Exception eParseErr)
            {
                // This avoids error being logged for a file being in more than one place i.e. somewhere it shouldn't be.
                // Probably can't move it anywhere and its just being reparsed over and over again.
                LogController.LogError(controllerName, eParseErr.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
            // Runs whether the move and the logging succeeded or failed, so the Error status
            // always reaches dropFileDalUpdate.
            dropFileDalUpdate(dropFileInfo);
        }

        /// <summary>
        /// Moves one file to the full file path destinationFilePath, creating the target folder if
        /// needed, and returns the path where the file ends up. It loops until the source is gone
        /// and the destination exists, waiting 5 seconds between tries; when the destination
        /// already exists, the source is deleted instead of moved. Any exception that escapes the
        /// loop is logged, and the source path is returned.
        /// </summary>
        public static string moveFileToDirectory(FileInfo sourceFileInfo, string destinationFilePath)
        {
            string currentFilePath = sourceFileInfo.FullName;
            string originalFolderPath = new FileInfo(destinationFilePath).Directory.FullName;
            // Moving a file onto itself returns at once, which also covers ConvertRawAttachments
            // when the path has no ".raw" to replace.
            if (currentFilePath == new FileInfo(destinationFilePath).FullName)
                return currentFilePath;

            // Neither file present means there is nothing to move; this is the only case that
            // throws to the caller.
            if (!File.Exists(currentFilePath) && !File.Exists(destinationFilePath))
            {
                Exception eMvFile = new Exception("Cannot move " + currentFilePath + " as it does not exist.");
                throw eMvFile;
            }
            // Source gone and destination present is treated as a move that has already happened,
            // and the destination path is returned.
            if (!File.Exists(currentFilePath) && File.Exists(destinationFilePath))
            {
                LogController.LogInfo(controllerName, "File already moved to " + destinationFilePath + " - move aborted.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                return destinationFilePath;
            }

            try
            {
                // The loop exits only when the source is absent and the destination present. The
                // parent folder is recreated on each round if it is missing, retrying every 5
                // seconds with no limit.
                while (File.Exists(currentFilePath) || !File.Exists(destinationFilePath))
                {
                    while (!Directory.Exists(originalFolderPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(originalFolderPath);
                        }
                        catch (Exception e)
                        {
                            LogController.LogError(controllerName, "Directory " + originalFolderPath + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        }
                        if (!Directory.Exists(originalFolderPath))
                        {
                            System.Threading.Thread.Sleep(5000);
                        }
                    }
                    // If the destination already exists, the source copy is deleted rather than
                    // overwriting it, so the file already at the destination is the one kept.
                    if (!File.Exists(destinationFilePath))
                    {
                        try
                        {
                            File.Move(currentFilePath, destinationFilePath);
                        }
                        catch (Exception e)
                        {
                            LogController.LogError(controllerName, "File " + currentFilePath + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        }
                    }
                    else
                    {
                        try
                        {
                            File.Delete(sourceFileInfo.FullName);
                        }
                        catch (Exception e)
                        {
                            LogController.LogError(controllerName, "File " + currentFilePath + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        }
                    }
                    // Sleeps only when another round is needed, so a move that works the first
                    // time returns without delay.
                    if (File.Exists(currentFilePath) || !File.Exists(destinationFilePath))
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                LogController.LogInfo(controllerName, "Successfully moved " + sourceFileInfo.FullName + " to " + destinationFilePath + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                currentFilePath = destinationFilePath;

            }
            catch (Exception eMove)
            {
                LogController.LogError(controllerName, "Error moving " + sourceFileInfo.FullName + " to " + destinationFilePath + ". " + eMove.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
            return currentFilePath;
        }

        /// <summary>
        /// Moves every file directly inside sourceDirPath into destinationDirPath, creating the
        /// destination if needed, and then deletes the source directory; subdirectories are not
        /// moved. Returns destinationDirPath on success and sourceDirPath if an exception escapes.
        /// Both retry loops wait 5 seconds between tries and run until they succeed.
        /// </summary>
        public static string moveDirectory(string sourceDirPath, string destinationDirPath)
        {
            // Same source and destination returns at once without touching the disk.
            if (sourceDirPath == destinationDirPath)
            {
                return sourceDirPath;
            }

            string currentPath = sourceDirPath;
            // Throws only when neither folder exists; a missing source with an existing
            // destination still goes on to the loop below.
            if (!Directory.Exists(destinationDirPath) && !Directory.Exists(sourceDirPath))
            {
                Exception eMv = new Exception("Cannot move " + sourceDirPath + " as it does not exist.");
                throw eMv;
            }

            try
            {
                while (Directory.GetFiles(currentPath).Length != 0)
                {
                    while (!Directory.Exists(destinationDirPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(destinationDirPath);
                        }
                        catch (Exception eCreateDir)
                        {
                            LogController.LogError(controllerName, "Error creating directory " + destinationDirPath + "." + eCreateDir.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                        }
                        if (!Directory.Exists(destinationDirPath))
                        {
                            System.Threading.Thread.Sleep(5000);
                        }
                    }

                    foreach (string file in Directory.GetFiles(currentPath))
                    {
                        string newFilePath = destinationDirPath + "\\" + new FileInfo(file).Name;
                        // On a name clash the destination copy is kept and the source file is
                        // deleted. The file != newFilePath check keeps a file from being deleted
                        // when it is already the destination file.
                        if (!File.Exists(newFilePath))
                        {
                            try
                            {
                                File.Move(file, newFilePath);
                            }
                            catch (Exception e)
                            {
                                LogController.LogError(controllerName, "File " + file + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            }
                        }
                        else if (file != newFilePath)
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception e)
                            {
                                LogController.LogError(controllerName, "File " + file + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            }
                        }
                    }
                    if (Directory.GetFiles(currentPath).Length != 0)
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                // Directory.Delete without the recursive flag removes only an empty directory, so
                // this retries every 5 seconds until the delete succeeds.
                while (Directory.Exists(sourceDirPath))
                {
                    try
                    {
                        Directory.Delete(sourceDirPath);
                    }
                    catch (Exception e)
                    {
                        LogController.LogError(controllerName, "Directory " + sourceDirPath + ". " + e.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    }
                    if (Directory.Exists(sourceDirPath))
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                currentPath = destinationDirPath;
                LogController.LogInfo(controllerName, "Successfully moved " + sourceDirPath + " to " + destinationDirPath + ".", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

            }
            catch (Exception eMove)
            {
                LogController.LogError(controllerName, "Error moving " + sourceDirPath + " to " + destinationDirPath + ". " + eMove.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
            return currentPath;
        }

        /// <summary>
        /// Writes the record to the DAL and returns true on success, or false after logging;
        /// exceptions never reach the caller.
        /// </summary>
        private static bool dropFileDalUpdate(DropFileInfo dropFileInfo)
        {
            bool succeed = false;
            try
            {
                DalController.DropFileInfoUpdate(dropFileInfo);
                succeed = true;
            }
            catch
            {
                LogController.LogError(controllerName, "Error updating DAL DropFileInfo for " + dropFileInfo.CurrentFullPath + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
            return succeed;
        }

        /// <summary>
        /// For each attachment, finds files in its folder with the same base name and any extension
        /// (a.raw is matched by "a.*"). It detects PDF or PostScript from the first match, renames
        /// the attachment by replacing ".raw" with ".pdf" or ".ps", and deletes the other files
        /// with that base name except .ini ones. A failure to find or identify a file throws, which
        /// ends the method and leaves the remaining attachments unconverted.
        /// </summary>
        public static void ConvertRawAttachments(FaxInfoOutbound fax)
        {
            for (int i = 0; i < fax.AttachmentPaths.Count; i++)
            {
                FileInfo currentFile = new FileInfo(fax.AttachmentPaths[i]);

                List<string> filesOfSimilarNames = null;
                try { filesOfSimilarNames = Directory.EnumerateFiles(currentFile.DirectoryName, currentFile.Name.Replace(currentFile.Extension, "") + ".*").ToList(); }
                catch (Exception e) { throw new Exception(String.Format("Error enumerating files from attachment directory {0}. {1}", currentFile.Directory, e.Message)); }
                // Checks once per second, up to 30 times, for a matching file to appear.
                for (int iFileCheck = 0; iFileCheck < 30; iFileCheck++)
                {
                    if (filesOfSimilarNames != null && filesOfSimilarNames.Count > 0)
                        break;
                    Thread.Sleep(1000);
                    filesOfSimilarNames = Directory.EnumerateFiles(currentFile.DirectoryName, currentFile.Name.Replace(currentFile.Extension, "") + ".*").ToList();
                }

                // File name doesn't exist even after 30 seconds.
                if (filesOfSimilarNames == null || filesOfSimilarNames.Count == 0)
                    throw new Exception("Attachment does not exist.");

                string extension = "";
                try
                {
                    // The type is read from the first enumerated match, which need not be the
                    // attachment path itself.
                    if (IsPdf(filesOfSimilarNames[0])) extension = ".pdf";
                    else if (IsPostScript(filesOfSimilarNames[0])) extension = ".ps";
                    else
                    {
                        throw new Exception("Unknown attachment file type");
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading file contents to determine file type for " + filesOfSimilarNames[0] + ". " + e.Message);
                }

                // For a.raw detected as PDF the new path is a.pdf. The attachment list entry is
                // set to this computed path, and the path returned by moveFileToDirectory is not
                // used.
                string newFilePath = currentFile.FullName.Replace(".raw", extension);
                moveFileToDirectory(currentFile, newFilePath);

                fax.AttachmentPaths[i] = newFilePath;

                // Cleanup keeps the converted file and any .ini file with the same base name;
                // failed deletes are ignored.
                foreach (string file in filesOfSimilarNames)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    if (fileInfo.Exists && fileInfo.FullName != newFilePath && fileInfo.Extension != ".ini")
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the first line, which must start with "%PDF". An empty file reads null and
        /// gives false.
        /// </summary>
        public static bool IsPdf(string filePath)
        {
            bool isPdf = false;
            using (StreamReader streamReader = new StreamReader(filePath))
            {
                string line = streamReader.ReadLine();
                if (line != null && line.IndexOf("%PDF") == 0)
                    isPdf = true;
            }
            return isPdf;
        }

        /// <summary>
        /// Checks at most the first 10 lines, because the count is tested after each read. A line
        /// that starts with "%!PS", or that contains "LANGUAGE=POSTSCRIPT" anywhere, marks the file
        /// as PostScript. Both checks are case-sensitive.
        /// </summary>
        public static bool IsPostScript(string filePath)
        {
            bool isPostScript = false;
            using (StreamReader streamReader = new StreamReader(filePath))
            {
                string line;
                int lineCount = 0;
                while ((line = streamReader.ReadLine()) != null && lineCount < 10)
                {
                    if (line.IndexOf("LANGUAGE=POSTSCRIPT") >= 0)
                        isPostScript = true;
                    if (line.IndexOf("%!PS") == 0)
                        isPostScript = true;
                    lineCount++;
                }
            }
            return isPostScript;
        }
    }
}
