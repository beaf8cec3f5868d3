/*
 * Runs the database archiver end to end against a new store. PlaceRows writes old and recent faxes
 * with their actions and a drop file, and ArchiveProcessesDue makes both archive processes due.
 * RunArchiver starts the archiver and waits until both processes report completion before stopping
 * it. Count reads the archive file or the live database with plain SQL to see which rows moved,
 * stayed or were deleted. The first test archives within its hours; the second holds its runs
 * outside the hours, then purges without archiving.
 */
using System;
using System.Data.SQLite;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// The database archive (DalController.InitArchiver + DbArchiveProcessController), as
    /// ServiceController.Start starts it, into an archive SQLite file made from the schema.
    /// </summary>
    public class ArchiveJobTests
    {
        /// <summary>
        /// The ids of what PlaceRows writes, kept so each row can be looked up after the run.
        /// </summary>
        private class Rows
        {
            public Guid OldInbound, NewInbound, OldSynced, NewSynced, OldDropFile, OldDropFax, InboundActionConfig, OutboundActionConfig;
        }

        /// <summary>
        /// Faxes, actions and a drop file, each old (40 days) or new (1 day), as the jobs leave them.
        /// </summary>
        private static Rows PlaceRows()
        {
            // Forty days back is past the 30-day retention both tests use; one day back is within
            // it.
            var rows = new Rows();
            var old = DateTime.UtcNow.AddDays(-40);
            var recent = DateTime.UtcNow.AddDays(-1);
            // One inbound and one outbound action config are shared by every fax action below.
            var inboundAction = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550100" };
            DalController.InboundActionConfigInsert(inboundAction);
            var outboundAction = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.Sync };
            DalController.OutboundActionConfigInsert(outboundAction);
            rows.InboundActionConfig = inboundAction.Id;
            rows.OutboundActionConfig = outboundAction.Id;

            // Stored through the claim call with download and action creation both Complete, so
            // each fax is a finished one.
            FaxInfoInbound Inbound(DateTime received)
            {
                var fax = new FaxInfoInbound { WfApiId = Guid.NewGuid(), TermNumber = "2125550100", TxReceivedUtc = received, NodeClaimUtc = received, ImageDownloadStatus = ProcessStatus.Complete, ActionsCreatedStatus = ProcessStatus.Complete };
                DalController.FaxInfoInboundClaim(fax);
                DalController.InboundActionInsert(new InboundAction { FaxInfo = fax, ActionConfig = inboundAction, Status = ProcessStatus.Complete });
                return fax;
            }
            // The source type and id link a fax to a sync or to a drop file.
            FaxInfoOutbound Outbound(DateTime created, FaxSourceType source, Guid sourceId)
            {
                var fax = new FaxInfoOutbound { FaxId = Guid.NewGuid(), TermNumber = "3125550199", WfProductId = TestStore.MainFaxLine, CreatedUtc = created, CreationNode = AppConfig.NodeName, SourceType = source, SourceId = sourceId, TxApiJobId = Guid.NewGuid(), WfApiFaxSendSubmitStatus = ProcessStatus.Complete };
                DalController.FaxInfoOutboundInsert(fax);
                DalController.OutboundActionInsert(new OutboundAction { FaxInfo = fax, ActionConfig = outboundAction, Status = ProcessStatus.Complete });
                return fax;
            }
            rows.OldInbound = Inbound(old).WfApiId;
            rows.NewInbound = Inbound(recent).WfApiId;
            // Synced faxes carry Guid.Empty as their source id.
            rows.OldSynced = Outbound(old, FaxSourceType.CloudSync, Guid.Empty).FaxId;
            rows.NewSynced = Outbound(recent, FaxSourceType.CloudSync, Guid.Empty).FaxId;

            var folder = new DropFolderConfig { Id = Guid.NewGuid(), FaxConfig = new FaxConfigOutbound(), ProcessorType = ProcessorType.SimpleFileProcessor };
            DalController.DropFolderConfigInsert(folder);
            // A drop file claimed 40 days ago with parsing Complete; the fax made from it below
            // points to it by its id.
            var dropFile = new DropFileInfo { Id = Guid.NewGuid(), OriginalFullPath = "/drop/old.txt", CurrentFullPath = "/drop/success/old.txt", DropDirectoryPath = "/drop", NodeClaim = AppConfig.NodeName, NodeClaimedUtc = old, SourceFolderConfig = folder, ParseFileType = ProcessorType.SimpleFileProcessor, ParseProcessStatus = ProcessStatus.Complete };
            DalController.DropFileInfoInsert(dropFile);
            rows.OldDropFile = dropFile.Id;
            // This fax is expected to be archived together with its drop file.
            rows.OldDropFax = Outbound(old, FaxSourceType.DropSimple, dropFile.Id).FaxId;
            return rows;
        }

        /// <summary>
        /// Counts the rows whose column equals the id. The table and column names are joined into
        /// the SQL text and come from this test only; the id goes in as a parameter.
        /// </summary>
        private static long Count(string connectionString, string table, string column, Guid id)
        {
            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                var cmd = new SQLiteCommand("SELECT COUNT(*) FROM " + table + " WHERE " + column + " = @Id", conn);
                // The id is passed as a string, so the tables are expected to keep Guids as text.
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                return (long)cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Both archive processes as the previous day's run scheduled them: due now.
        /// </summary>
        private static void ArchiveProcessesDue()
        {
            // 86400 seconds is a daily interval; a NextStartUtc one hour back makes each process
            // due at once.
            foreach (var type in new[] { ProcessType.ArchiverInbound, ProcessType.ArchiverOutbound })
                DalController.ProcessInsert(new Process { Id = Guid.NewGuid(), ProcessType = type, IntervalSecs = 86400, NextStartUtc = DateTime.UtcNow.AddHours(-1) });
        }

        private static void RunArchiver()
        {
            // Starts the archive processes; the wait then polls until both have a
            // LastCompletedUtc.
            DalController.InitArchiver();
            DbArchiveProcessController.Init();
            try
            {
                CloudApiTests.WaitFor(() => DalController.ProcessGetByType(ProcessType.ArchiverInbound)[0].LastCompletedUtc != null && DalController.ProcessGetByType(ProcessType.ArchiverOutbound)[0].LastCompletedUtc != null, done => done);
            }
            finally
            {
                // Stopped in finally so that a wait that times out does not leave the archiver
                // running.
                ServiceRun.Stop();
            }
        }

        /// <summary>
        /// The allowed window opens at the current UTC hour and closes two hours later. The end
        /// wraps with % 24, so at hour 23 it is 1. Old rows must move into the archive file and
        /// leave the live one, recent rows must stay, and each process must be rescheduled for the
        /// next day.
        /// </summary>
        [Fact]
        public void Archiver_MovesRowsPastTheRetentionIntoTheArchiveDatabase_KeepsNewerOnes_AndSchedulesTomorrowsRun()
        {
            TestStore.NewApp();
            var archive = ServiceRun.NewArchiveDb();
            var hour = DateTime.UtcNow.Hour;
            ServiceRun.Enable(c => c.DbPurgeEnabled = true);
            // isArchive true asks for rows to be copied into the SQLite file before they leave the
            // live database.
            DalController.ArchiverConfigInsert(new ArchiverConfig { isArchive = true, ArchiverDalType = DalType.File, ConnectionString = archive, RetentionDays = 30, MilitaryTimeHourStartUtc = hour, MilitaryTimeHourEndUtc = (hour + 2) % 24 });
            var rows = PlaceRows();
            ArchiveProcessesDue();

            RunArchiver();

            // The live database's connection string, for counting rows that DalController gives no
            // direct getter for.
            var live = AppConfig.ConnString;
            Assert.Null(DalController.FaxInfoInboundGetById(rows.OldInbound));
            // Archived tables carry a _312 suffix in the archive file.
            Assert.Equal(1, Count(archive, "FaxInfoInboundInfo_312", "WfApiId", rows.OldInbound));
            Assert.Equal(1, Count(archive, "InboundAction_312", "FaxInfoInboundId", rows.OldInbound));
            // The old fax's action row leaves the live table together with the fax.
            Assert.Equal(0, Count(live, "InboundAction", "FaxInfoInboundId", rows.OldInbound));
            Assert.Null(DalController.FaxInfoOutboundGetById(rows.OldSynced));
            Assert.Equal(1, Count(archive, "FaxInfoOutbound_312", "FaxId", rows.OldSynced));
            Assert.Equal(1, Count(archive, "OutboundAction_312", "FaxInfoOutboundId", rows.OldSynced));
            Assert.Null(DalController.DropFileInfoGetById(rows.OldDropFile));
            Assert.Equal(1, Count(archive, "DropFileInfo_312", "Id", rows.OldDropFile));
            // The drop file's fax is archived along with the drop file.
            Assert.Equal(1, Count(archive, "FaxInfoOutbound_312", "FaxId", rows.OldDropFax));
            Assert.Null(DalController.FaxInfoOutboundGetById(rows.OldDropFax));

            // Rows one day old stay in the live database and are not copied.
            Assert.NotNull(DalController.FaxInfoInboundGetById(rows.NewInbound));
            Assert.Equal(1, Count(live, "InboundAction", "FaxInfoInboundId", rows.NewInbound));
            Assert.NotNull(DalController.FaxInfoOutboundGetById(rows.NewSynced));
            Assert.Equal(0, Count(archive, "FaxInfoOutbound_312", "FaxId", rows.NewSynced));

            // Each process ends Complete and unclaimed, next due at the window's start hour on the
            // following UTC day. For example, if the test starts at 14:xx UTC, NextStartUtc is
            // tomorrow at 14:00.
            foreach (var process in DalController.ProcessGetAll())
            {
                Assert.Equal(ProcessStatus.Complete, process.Status);
                Assert.Null(process.NodeClaim);
                Assert.Equal(DateTime.UtcNow.Date.AddDays(1).AddHours(hour), process.NextStartUtc);
            }
        }

        /// <summary>
        /// The first window starts two hours from now, so the due processes are claimed by this
        /// node but not run: no fax is touched and none completes. The window is then moved to now,
        /// and a new run with isArchive false deletes the old rows. No archive tables are created.
        /// </summary>
        [Fact]
        public void Archiver_OutsideItsHoursHoldsItsDueRunsWithoutTouchingRows_ThenInItsHoursPurgesWithoutArchivingWhenNotAskedTo()
        {
            TestStore.NewApp();
            var archive = ServiceRun.NewArchiveDb();
            var hour = DateTime.UtcNow.Hour;
            ServiceRun.Enable(c => c.DbPurgeEnabled = true);
            var settings = new ArchiverConfig { isArchive = false, ArchiverDalType = DalType.File, ConnectionString = archive, RetentionDays = 30, MilitaryTimeHourStartUtc = (hour + 2) % 24, MilitaryTimeHourEndUtc = (hour + 4) % 24 };
            DalController.ArchiverConfigInsert(settings);
            var rows = PlaceRows();
            ArchiveProcessesDue();

            DalController.InitArchiver();
            DbArchiveProcessController.Init();
            try
            {
                // Waits only until every process carries this node's claim, the sign that the due
                // runs were picked up and held.
                CloudApiTests.WaitFor(() => DalController.ProcessGetAll(), all => all.TrueForAll(p => p.NodeClaim == AppConfig.NodeName));
            }
            finally
            {
                ServiceRun.Stop();
            }
            Assert.NotNull(DalController.FaxInfoInboundGetById(rows.OldInbound));
            Assert.NotNull(DalController.FaxInfoOutboundGetById(rows.OldSynced));
            // No process completed while outside its hours.
            Assert.True(DalController.ProcessGetAll().TrueForAll(p => p.LastCompletedUtc == null));

            // The next start of the service, with the hours now open.
            settings.MilitaryTimeHourStartUtc = hour;
            // The end wraps past midnight as in the first test, so at hour 23 it is 1.
            settings.MilitaryTimeHourEndUtc = (hour + 2) % 24;
            // Stored before RunArchiver starts the archiver again, so the new run reads the open
            // hours.
            DalController.ArchiverConfigUpdate(settings);
            RunArchiver();

            Assert.Null(DalController.FaxInfoInboundGetById(rows.OldInbound));
            // The old fax's actions are deleted along with the fax.
            Assert.Equal(0, Count(AppConfig.ConnString, "InboundAction", "FaxInfoInboundId", rows.OldInbound));
            Assert.Null(DalController.FaxInfoOutboundGetById(rows.OldSynced));
            Assert.Null(DalController.DropFileInfoGetById(rows.OldDropFile));
            Assert.NotNull(DalController.FaxInfoInboundGetById(rows.NewInbound));
            Assert.NotNull(DalController.FaxInfoOutboundGetById(rows.NewSynced));
            using (var conn = new SQLiteConnection(archive))
            {
                conn.Open();
                // No table name ending in _312 exists in the archive file, so nothing was copied
                // there. In LIKE, _ matches any single character, so names with any character
                // before 312 are ruled out as well.
                Assert.Equal(0L, new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name LIKE '%_312'", conn).ExecuteScalar());
            }
        }
    }
}
