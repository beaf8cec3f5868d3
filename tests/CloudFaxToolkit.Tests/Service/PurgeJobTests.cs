/*
 * Checks PurgeProcessController. Init keeps one FolderPurge process per active purged folder, and
 * a pass deletes hour folders and files older than the folder's age. Init is followed at once by
 * Stop so the loop thread does not purge. RunDuePurge then does by hand what one loop pass does:
 * claim, take this node's process, clean its folder. The second test runs Init again after
 * changing the config to show processes are neither duplicated nor kept for folders no longer
 * purged.
 */
using System;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// Purge of old files in the configured folders (PurgeProcessController), as
    /// ServiceController.Start starts it.
    /// </summary>
    public class PurgeJobTests
    {
        /// <summary>
        /// The purge age is 86400 seconds, one day. The folder is active unless told otherwise.
        /// </summary>
        private static PurgedFolder Folder(string path, bool active = true) => new PurgedFolder { FullPath = path, PurgeActive = active, PurgeFileAgeSecs = 86400 };

        /// <summary>
        /// One pass of the purge loop once its process is due: claim, take this node's claimed
        /// process, purge its folder.
        /// </summary>
        private static Process RunDuePurge()
        {
            // Claiming and reading are repeated together on each poll until a process comes back,
            // since ProcessGetTopFolder returns only a process this node holds.
            var process = CloudApiTests.WaitFor(() => { DalController.ProcessClaim(ProcessType.FolderPurge); return DalController.ProcessGetTopFolder(ProcessType.FolderPurge); }, p => p != null, 5);
            // Deletes the old content. As the asserts below show, it also sets the process
            // Complete, clears its claim and reschedules it.
            PurgeProcessController.CleanPurgeFolder(process);
            return process;
        }

        [Fact]
        public void Init_RegistersTheOutboundTempFolder_AndAPassDeletesTheHourFoldersAndFilesOlderThanItsAge()
        {
            TestStore.NewApp();
            var temp = TestStore.NewFolder("outtemp");
            DalController.OutboundConfigInsert(new OutboundConfig { OutboundTempFolder = Folder(temp) });
            // The download threads file images under <temp>/yyyyMMdd/HH/.
            var oldHour = Directory.CreateDirectory(Path.Combine(temp, "20200101", "05")).FullName;
            File.WriteAllText(Path.Combine(oldHour, "old.pdf"), "old");
            var now = DateTime.Now;
            // The folder for the current local hour, named with DateTime.Now as the download
            // threads name theirs, must survive.
            var thisHour = Directory.CreateDirectory(Path.Combine(temp, now.ToString("yyyyMMdd"), now.ToString("HH"))).FullName;
            File.WriteAllText(Path.Combine(thisHour, "new.pdf"), "new");
            File.WriteAllText(Path.Combine(temp, "old-loose.pdf"), "old");
            // Backdated two days by write time, past the one-day age. new-loose.pdf keeps the
            // current time and stays.
            File.SetLastWriteTime(Path.Combine(temp, "old-loose.pdf"), now.AddDays(-2));
            File.WriteAllText(Path.Combine(temp, "new-loose.pdf"), "new");

            // Init registers the process. Stop ends the loop at once, so only RunDuePurge does the
            // purging.
            PurgeProcessController.Init(AppConfig.AppMode);
            PurgeProcessController.Stop();
            var process = RunDuePurge();

            Assert.False(Directory.Exists(Path.Combine(temp, "20200101")));
            Assert.False(File.Exists(Path.Combine(temp, "old-loose.pdf")));
            Assert.True(File.Exists(Path.Combine(thisHour, "new.pdf")));
            Assert.True(File.Exists(Path.Combine(temp, "new-loose.pdf")));
            process = DalController.ProcessGetById(process.Id);
            Assert.Equal(ProcessStatus.Complete, process.Status);
            Assert.Null(process.NodeClaim);
            // Rescheduled about 3600 seconds ahead. The window allows ten seconds either side.
            Assert.InRange(process.NextStartUtc.Value, DateTime.UtcNow.AddSeconds(3590), DateTime.UtcNow.AddSeconds(3610));
        }

        [Fact]
        public void Init_KeepsOneProcessPerPurgedFolder_SkipsXeroxSmbDropFoldersAndDisabledOnes_AndDropsFoldersNoLongerPurged()
        {
            TestStore.NewApp();
            var root = TestStore.NewFolder("purge");
            string P(string name) => Path.Combine(root, name);
            DalController.OutboundConfigInsert(new OutboundConfig { OutboundTempFolder = Folder(P("out")) });
            // Drop and success folders are active, temp and failed are not. Only the success
            // folder is expected to get a process, so the drop folder of this processor type is
            // skipped.
            DalController.DropFolderConfigInsert(new DropFolderConfig { Id = Guid.NewGuid(), FaxConfig = new FaxConfigOutbound(), ProcessorType = ProcessorType.XeroxSmbProcessor, DropPath = Folder(P("smb-drop")), SuccessPath = Folder(P("smb-success")), TempPath = Folder(P("smb-temp"), false), FailedPath = Folder(P("smb-failed"), false) });
            // The config is disabled, so none of its folders gets a process even though all four
            // are active.
            DalController.DropFolderConfigInsert(new DropFolderConfig { Id = Guid.NewGuid(), FaxConfig = new FaxConfigOutbound(), Enabled = false, ProcessorType = ProcessorType.SimpleFileProcessor, DropPath = Folder(P("off-drop")), SuccessPath = Folder(P("off-success")), TempPath = Folder(P("off-temp")), FailedPath = Folder(P("off-failed")) });
            // Reads each FolderPurge process's folder back from its XML Arguments. Sorting makes
            // the comparison independent of row order.
            string[] Purged() => DalController.ProcessGetByType(ProcessType.FolderPurge).Select(p => PurgeProcessController.GetPurgeFolderFromXmlString(p.Arguments).FullPath).OrderBy(i => i).ToArray();

            // Init runs twice. The second run must not add a second process for any folder.
            PurgeProcessController.Init(AppConfig.AppMode);
            PurgeProcessController.Stop();
            PurgeProcessController.Init(AppConfig.AppMode);
            PurgeProcessController.Stop();
            Assert.Equal(new[] { P("out"), P("smb-success") }, Purged());

            // Turning purge off for the outbound temp folder makes the next Init remove its
            // process.
            DalController.OutboundConfigUpdate(new OutboundConfig { OutboundTempFolder = Folder(P("out"), false) });
            PurgeProcessController.Init(AppConfig.AppMode);
            PurgeProcessController.Stop();
            Assert.Equal(new[] { P("smb-success") }, Purged());
        }
    }
}
