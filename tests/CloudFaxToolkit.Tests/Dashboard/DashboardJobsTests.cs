/*
 * Drives the dashboard form through the DashboardForm helpers. Open builds the store and shows the
 * form. Rows go into the store through DalController, handlers run by reflection through Call, and
 * results are read back from the grids with Rows. Dialogs answers the modal boxes a handler opens
 * from a timer and records their text. Tests that change static state, such as BrandingController
 * values or AppConfig._AppMode, restore it in finally, because that state outlives the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Dashboard;
using SELVILOR.SDK.Models;
using Xunit;
using static CloudFaxToolkit.Common.DAL.Report;
using static CloudFaxToolkit.Tests.Dashboard.DashboardForm;

namespace CloudFaxToolkit.Tests.Dashboard
{
    /// <summary>
    /// The dashboard's jobs (gui.md §4, 36-50), each through the handlers its controls run, on a
    /// new SQLite store and the stand-in cloud.
    /// </summary>
    public class DashboardJobsTests
    {
        /// <summary>
        /// A time in the hour before the current one: inside every window the tabs open with, and
        /// in the last point of the hourly chart.
        /// </summary>
        private static DateTime LastHour()
        {
            // Truncates to the start of the current hour and goes back 30 minutes. For example,
            // 14:20 gives 13:30.
            var now = DateTime.UtcNow;
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0).AddMinutes(-30);
        }

        [Fact]
        public void Load_PassesTheStartupChecks_TitlesTheWindowAndShowsTheVersions()
        {
            // Branding is initialised before UpdateUrl is saved, so the finally block restores the
            // initialised value.
            BrandingController.Init(AppConfig.BrandName);
            var url = BrandingController.UpdateUrl;
            BrandingController.UpdateUrl = "file:///opt/cft/updates";
            // With the application version equal to the database version (both 3.12), no upgrade
            // is offered.
            BrandingController.CurrentAppVersion = "3.12";
            try
            {
                // Dialogs is created before Open, so any box the Load startup checks raise is
                // answered and recorded; the assertion below requires that there were none.
                using (var dialogs = new Dialogs())
                using (var form = Open())
                {
                    Assert.Empty(dialogs.Messages);
                    Assert.Equal(ApplicationType.Dashboard, AppConfig.ApplicationType);
                    Assert.EndsWith(" - Test site", form.Text);
                    Assert.Equal("Application Version: 3.12", Get<Label>(form, "lblAppVersion").Text);
                    Assert.Equal("Database Version: 3.12", Get<Label>(form, "lblDbVersion").Text);
                    Assert.False(Get<Button>(form, "btnVersionUpgrade").Visible);
                }
            }
            finally
            {
                BrandingController.UpdateUrl = url;
            }
        }

        [Fact]
        public void StatsRefresh_ShowsConnectionsVolumesStatusesFolderCountsTransmissionsAndTheHourlyChart()
        {
            using (var form = Open())
            {
                var at = LastHour();
                // The 5-page fax 30 hours earlier falls outside both the stats window and the 12
                // hourly points, so only the 2-page fax counts.
                InboundFax("2125550100", at, pages: 2);
                InboundFax("2125550100", at.AddHours(-30), pages: 5);
                OutboundFax("3125550199", at, CallResult.Success, pages: 3);
                OutboundFax("3125550188", at, CallResult.Busy, pages: 4);
                var drop = TestStore.NewFolder("drop");
                File.WriteAllText(Path.Combine(drop, "a.fcl"), "");
                File.WriteAllText(Path.Combine(drop, "b.fcl"), "");
                // c.txt does not match the folder's *.fcl pattern, so the folder count is 2.
                File.WriteAllText(Path.Combine(drop, "c.txt"), "");
                DropFolder("FCL folder", drop);

                Call(form, "btnDashboardStatsRefresh_Click");

                Assert.All(Rows<ConnectionInfo>(Get<DataGridView>(form, "dgvStats1")), c => Assert.Equal("Connected", c.Status));
                var volumes = Rows<VolumeMetric>(Get<DataGridView>(form, "dgvStats2"));
                Assert.Contains(volumes, v => v.Description == "Inbound" && v.Volume == 1 && v.Pages == 2);
                // The two outbound faxes give 3 + 4 = 7 pages.
                Assert.Contains(volumes, v => v.Description == "Outbound" && v.Volume == 2 && v.Pages == 7);
                Assert.Contains(Rows<ProcessMetric>(Get<DataGridView>(form, "dgvStats3")), p => p.Category == "Outbound Fax" && p.Status == ProcessStatus.Complete && p.Volume == 2);
                Assert.Equal(2, Rows<FileCountMetric>(Get<DataGridView>(form, "dgvStats4")).Single(f => f.Description == "FCL folder").FileCount);
                var transmissions = Rows<TxStatusMetric>(Get<DataGridView>(form, "dgvStats5"));
                // The statuses are sorted by name, so the check does not depend on grid order.
                Assert.Equal(new[] { CallResult.Busy, CallResult.Success }, transmissions.Select(t => t.TxStatus).OrderBy(s => s.ToString()).ToArray());

                var chart = Get<Chart>(form, "chtVolume");
                // Reads each series' point values through the non-public Values property of the
                // points collection.
                double[] Values(int series) => ((System.Collections.Generic.List<double>)chart.Series[series].Points.GetType().GetProperty("Values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart.Series[series].Points)).ToArray();
                // There are 12 hourly points, and all 7 outbound pages fall in the last one.
                // Series 1 holds only the 2 inbound pages from the last hour.
                Assert.Equal(12, Values(0).Length);
                Assert.Equal(7, Values(0).Last());
                Assert.Equal(7, Values(0).Sum());
                Assert.Equal(2, Values(1).Sum());

                // The hourly timer refreshes from a pool thread, through the grids' Invoke.
                InboundFax("2125550100", at, pages: 6);
                // The timer handler runs on a pool thread, as its timer would run it, with null
                // sender and args.
                var timed = System.Threading.Tasks.Task.Run(() => typeof(frmMain).GetMethod("aTimer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null }));
                // The UI thread's messages are pumped while waiting, because the handler's grid
                // updates go through Invoke and would block if nothing pumped them.
                while (!timed.IsCompleted)
                    Application.DoEvents();
                // Wait rethrows any exception the handler raised.
                timed.Wait();
                // The new 6-page fax makes 2 inbound faxes and 2 + 6 = 8 pages.
                Assert.Contains(Rows<VolumeMetric>(Get<DataGridView>(form, "dgvStats2")), v => v.Description == "Inbound" && v.Volume == 2 && v.Pages == 8);
                Assert.Equal(8, Values(1).Sum());
            }
        }

        [Fact]
        public void InboundFaxes_FilterByNumberPatternAndDownloadStatus()
        {
            using (var form = Open())
            {
                var at = LastHour();
                InboundFax("2125550100", at, ProcessStatus.Complete);
                var failed = InboundFax("2125550100", at, ProcessStatus.Error);
                InboundFax("2125550200", at, ProcessStatus.Error);
                InboundFax("2125550100", at.AddDays(-3), ProcessStatus.Error);

                // '%0100' leaves only numbers ending in 0100. Together with the Error filter and
                // the date window, which drops the 3-day-old fax, only one row remains.
                Get<TextBox>(form, "txtInboundFilterFaxNumber").Text = "%0100";
                Get<ComboBox>(form, "cmbInboundFaxDownloadStatusFilter").SelectedItem = ProcessStatusSelector.Error;
                Call(form, "btnDashboardInboundFaxesRefresh_Click");

                var grid = Get<DataGridView>(form, "dgvDashboardInbound");
                Assert.Equal(new[] { failed.WfApiId }, Rows<FaxInfoInboundView>(grid).Select(f => f.WfApiId));
                // RF_State is hidden outside RfConnect mode; the claims test shows it once that
                // mode is set.
                Assert.False(grid.Columns["RF_State"].Visible);
            }
        }

        [Fact]
        public void TxMode_ClearClaims_ReleasesTheSelectedInboundAndOutboundFaxes()
        {
            // The static mode is read by reflection and kept so that finally can put it back for
            // later tests.
            var appMode = typeof(AppConfig).GetField("_AppMode", BindingFlags.NonPublic | BindingFlags.Static);
            var setting = appMode.GetValue(null);
            using (var form = Open())
            {
                var inbound = InboundFax("2125550100", LastHour());
                // Both faxes are marked as claimed by another node, which is the state the context
                // menu clears.
                inbound.Custom8 = "Node2";
                inbound.Custom10 = "In_Claimed";
                DalController.FaxInfoInboundUpdate(inbound);
                var outbound = OutboundFax("3125550199", LastHour(), CallResult.Pending);
                outbound.Custom8 = "Node2";
                outbound.Custom10 = "Out_Claimed";
                DalController.FaxInfoOutboundUpdate(outbound);
                var ctx = Get<ContextMenuStrip>(form, "ctx");
                var rightClick = new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0);

                // In CFT mode the menu is not offered.
                Call(form, "btnDashboardInboundFaxesRefresh_Click");
                Call(form, "dgvDashboardInbound_MouseClick", rightClick);
                // In the default mode the right-click adds no items to the menu.
                Assert.Empty(ctx.Items);

                appMode.SetValue(null, ApplicationMode.RfConnect);
                try
                {
                    Call(form, "btnDashboardInboundFaxesRefresh_Click");
                    Assert.True(Get<DataGridView>(form, "dgvDashboardInbound").Columns["RF_State"].Visible);
                    Call(form, "dgvDashboardInbound_MouseClick", rightClick);
                    // The menu that the right-click opened is closed, and its one item (Single
                    // requires exactly one) is run the way a click on it would run it.
                    ctx.Close();
                    Call(form, "ctx_ItemClicked", new ToolStripItemClickedEventArgs(ctx.Items.Cast<ToolStripItem>().Single()));

                    Call(form, "btnDashboardOutboundFaxesRefresh_Click");
                    Call(form, "dgvDashboardOutbound_MouseClick", rightClick);
                    ctx.Close();
                    Call(form, "ctx_ItemClicked", new ToolStripItemClickedEventArgs(ctx.Items.Cast<ToolStripItem>().Single()));
                }
                finally
                {
                    appMode.SetValue(null, setting);
                }

                inbound = DalController.FaxInfoInboundGetById(inbound.WfApiId);
                Assert.Null(inbound.Custom8);
                Assert.Null(inbound.Custom10);
                outbound = DalController.FaxInfoOutboundGetById(outbound.FaxId);
                Assert.Null(outbound.Custom8);
                // The outbound claim is released by setting Custom10 to Out_Sent, not by clearing
                // it as on the inbound fax.
                Assert.Equal("Out_Sent", outbound.Custom10);
            }
        }

        [Fact]
        public void InboundActions_FilterByTenDigitNumber_AndResubmitSetsTheSelectedOnesPending()
        {
            using (var form = Open())
            {
                var main = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550100", ActionInfo = "/srv/faxes" };
                var billing = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550200", ActionInfo = "/srv/billing" };
                DalController.InboundActionConfigInsert(main);
                DalController.InboundActionConfigInsert(billing);
                var failed = InboundAction(InboundFax("2125550100", LastHour()), main, ProcessStatus.Error);
                var other = InboundAction(InboundFax("2125550200", LastHour()), billing, ProcessStatus.Error);
                var grid = Get<DataGridView>(form, "dgvDashboardInboundActions");
                var number = Get<TextBox>(form, "txtInboundActionsFilterFaxNumber");

                // A ten-digit number shows only the main line's action.
                number.Text = "2125550100";
                Call(form, "btnDashboardInboundActionsRefresh_Click");
                Assert.Equal(new[] { failed.FaxInfo.WfApiId }, Rows<InboundActionView>(grid).Select(a => a.FaxInfoInboundId));

                using (var dialogs = new Dialogs())
                {
                    // A formatted number fails validation with the message below, and the grid
                    // keeps its earlier single row.
                    number.Text = "555-0100";
                    Call(form, "btnDashboardInboundActionsRefresh_Click");
                    Assert.Equal(1, grid.Rows.Count);

                    // Selecting every shown row selects only the failed main-line action, so the
                    // billing action is not resubmitted.
                    Select<InboundActionView>(grid, a => true);
                    Call(form, "btnInboundActionsResubmit_Click");
                    Assert.Contains("Enter a 10 digit fax number or a blank value for all", dialogs.Messages);
                    Assert.Contains("Inbound actions successfully resubmitted.", dialogs.Messages);
                }

                // Resubmitting sets the status back to Incomplete, the pending state.
                Assert.Equal(ProcessStatus.Incomplete, DalController.InboundActionGet(failed.FaxInfo.WfApiId, main.Id).Status);
                Assert.Equal(ProcessStatus.Error, DalController.InboundActionGet(other.FaxInfo.WfApiId, billing.Id).Status);
            }
        }

        [Fact]
        public void ParseResults_FilterByStatus()
        {
            using (var form = Open())
            {
                var folder = DropFolder("FCL folder", TestStore.NewFolder("drop"));
                // One drop file parsed and one failed, so the Error filter leaves just bad.fcl.
                foreach (var (file, status) in new[] { ("good.fcl", ProcessStatus.Complete), ("bad.fcl", ProcessStatus.Error) })
                    DalController.DropFileInfoInsert(new DropFileInfo { Id = Guid.NewGuid(), OriginalFullPath = Path.Combine(folder.DropPath.FullPath, file), CurrentFullPath = file, DropDirectoryPath = folder.DropPath.FullPath, NodeClaim = AppConfig.NodeName, NodeClaimedUtc = LastHour(), SourceFolderConfig = folder, ParseFileType = ProcessorType.FclFileProcessor, ParseProcessStatus = status, ParseInfoStr = status.ToString() });

                Get<ComboBox>(form, "cmbDropFileInfoStatusFilter").SelectedItem = ProcessStatusSelector.Error;
                Call(form, "btnDashboardParseRefresh_Click");

                var row = Rows<DropFileInfoView>(Get<DataGridView>(form, "dgvDashboardParse")).Single();
                Assert.EndsWith("bad.fcl", row.OriginalFullPath);
                Assert.Equal(ProcessorType.FclFileProcessor, row.ProcessorType);
            }
        }

        [Fact]
        public void OutboundFaxes_ExcludeCloudSyncAndShowOnlyFailed()
        {
            using (var form = Open())
            {
                var at = LastHour();
                OutboundFax("3125550199", at, CallResult.Success);
                var busy = OutboundFax("3125550188", at, CallResult.Busy);
                OutboundFax("3125550177", at, CallResult.NoAnswer, FaxSourceType.CloudSync);
                OutboundFax("3125550166", at, CallResult.Pending, submit: ProcessStatus.Complete, retrieve: ProcessStatus.Incomplete);

                // Hiding sync faxes drops the CloudSync one, and showing only failed faxes drops
                // Success and the Pending fax still waiting for its result, which leaves Busy.
                Get<CheckBox>(form, "chkHideOutboundSync").Checked = true;
                Get<CheckBox>(form, "chkOutboundFaxShowOnlyFailed").Checked = true;
                Call(form, "btnDashboardOutboundFaxesRefresh_Click");

                Assert.Equal(new[] { busy.FaxId }, Rows<FaxInfoOutboundView>(Get<DataGridView>(form, "dgvDashboardOutbound")).Select(f => f.CftFaxId));
            }
        }

        [Fact]
        public void ResubmitFailedFaxes_ResetsOnlyTheFaxesTheRulesAllow()
        {
            using (var form = Open())
            {
                var at = LastHour();
                var failed = OutboundFax("3125550101", at, CallResult.Busy);
                var maxed = OutboundFax("3125550102", at, CallResult.Busy);
                // A resubmit count of 5 is enough for the rules to skip this fax, as the kept list
                // checks.
                maxed.ResubmitCount = 5;
                DalController.FaxInfoOutboundUpdate(maxed);
                // Each of these five faxes is refused for its own reason, which gives the five
                // skipped messages below.
                var kept = new[]
                {
                    maxed,
                    OutboundFax("3125550103", at, CallResult.Pending, submit: ProcessStatus.Incomplete, retrieve: ProcessStatus.Incomplete),
                    OutboundFax("3125550104", at, CallResult.Pending, submit: ProcessStatus.Complete, retrieve: ProcessStatus.Incomplete),
                    OutboundFax("3125550105", at, CallResult.Success),
                    OutboundFax("3125550106", at, CallResult.Busy, FaxSourceType.CloudSync),
                };
                var grid = Get<DataGridView>(form, "dgvDashboardOutbound");
                Call(form, "btnDashboardOutboundFaxesRefresh_Click");
                Select<FaxInfoOutboundView>(grid, f => true);

                using (var dialogs = new Dialogs())
                {
                    Call(form, "btnOutboundNotificationsRecreate_Click");
                    Assert.Equal(5, dialogs.Messages.Count(m => m.Contains("resubmission skipped")));
                }

                var reset = DalController.FaxInfoOutboundGetById(failed.FaxId);
                // The count goes from 0 to 1, the job id is cleared and the old one moves to
                // ApiIdHistory, and the fax returns to the unsent queue for a new submission.
                Assert.Equal(1, reset.ResubmitCount);
                Assert.Equal(ProcessStatus.Incomplete, reset.WfApiFaxSendSubmitStatus);
                Assert.Equal(Guid.Empty, reset.TxApiJobId);
                Assert.Equal(new[] { failed.TxApiJobId }, reset.ApiIdHistory);
                Assert.Contains(DalController.FaxInfoOutboundGetUnsentFaxes(), f => f.FaxId == failed.FaxId);
                foreach (var fax in kept)
                {
                    var stored = DalController.FaxInfoOutboundGetById(fax.FaxId);
                    Assert.Equal(fax.ResubmitCount, stored.ResubmitCount);
                    Assert.Equal(fax.WfApiFaxSendSubmitStatus, stored.WfApiFaxSendSubmitStatus);
                }
            }
        }

        [Fact]
        public void OutboundActions_SourcePickedInTheLookup_FiltersThem_AndResubmitSetsThemPending()
        {
            using (var form = Open())
            {
                var at = LastHour();
                var folder = DropFolder("FCL folder", TestStore.NewFolder("drop"));
                var otherFolder = DropFolder("CSV folder", TestStore.NewFolder("drop"));
                // Each call stores a new enabled SaveToDisk action config for the given source.
                OutboundActionConfig Config(OutboundActionSourceType type, Guid source)
                {
                    var config = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = type, SourceId = source, ActionType = OutboundActionProcessorType.SaveToDisk, ActionInfo = "/srv/results" };
                    DalController.OutboundActionConfigInsert(config);
                    return config;
                }
                var failed = OutboundAction(OutboundFax("3125550101", at, CallResult.Busy), Config(OutboundActionSourceType.DropFolder, folder.Id), ProcessStatus.Error);
                var other = OutboundAction(OutboundFax("3125550102", at, CallResult.Busy), Config(OutboundActionSourceType.DropFolder, otherFolder.Id), ProcessStatus.Error);
                // This fax-line action is completed and has a different source type, so the
                // drop-folder filter excludes it.
                OutboundAction(OutboundFax("3125550103", at, CallResult.Success), Config(OutboundActionSourceType.FaxLine, TestStore.MainFaxLine), ProcessStatus.Complete);

                Get<ComboBox>(form, "cmbOutboundActionType").SelectedItem = OutboundActionSourceTypeSelector.DropFolder;
                // The lookup form opens modally, so the Dialogs timer selects the FCL folder row
                // in it and presses btnSelect.
                using (new Dialogs(other: lookup =>
                {
                    var rows = (DataGridView)lookup.GetType().GetField("dgvDropFolderConfig", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lookup);
                    foreach (DataGridViewRow row in rows.Rows)
                        row.Selected = ((DropFolderConfigView)row.DataBoundItem).Description == "FCL folder";
                    ((Button)lookup.GetType().GetField("btnSelect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lookup)).PerformClick();
                }))
                    Call(form, "btnOutboundActionSelectSource_Click");
                Assert.Equal("FCL folder", Get<TextBox>(form, "txtOutboundActionSourceDescription").Text);

                var grid = Get<DataGridView>(form, "dgvOutboundActions");
                Call(form, "btnOutboundActionsRefresh_Click");
                // Only the action of the chosen folder is listed; the CSV folder's action is
                // excluded.
                Assert.Equal(new[] { failed.FaxInfo.FaxId }, Rows<OutboundActionView>(grid).Select(a => a.FaxInfoOutboundId));

                Select<OutboundActionView>(grid, a => true);
                using (new Dialogs())
                    Call(form, "btnOutboundActionResubmit_Click");
                Assert.Equal(ProcessStatus.Incomplete, DalController.OutboundActionGet(failed.FaxInfo.FaxId, failed.ActionConfig.Id).Status);
                Assert.Equal(ProcessStatus.Error, DalController.OutboundActionGet(other.FaxInfo.FaxId, other.ActionConfig.Id).Status);
            }
        }

        [Fact]
        public void ScheduledProcesses_RunNowMakesTheProcessDue_OnlyOnYes_AndSkipsOneAlreadyDue()
        {
            using (var form = Open())
            {
                var later = DateTime.UtcNow.AddHours(2);
                // One process finished and not due for two hours, and another already due five
                // minutes ago.
                var done = new Process { Id = Guid.NewGuid(), ProcessType = ProcessType.FaxLineCacheRefresh, IntervalSecs = 7200, LastCompletedUtc = DateTime.UtcNow, NextStartUtc = later, Status = ProcessStatus.Complete };
                var due = new Process { Id = Guid.NewGuid(), ProcessType = ProcessType.LoginInfoCacheRefresh, IntervalSecs = 7200, NextStartUtc = DateTime.UtcNow.AddMinutes(-5), Status = ProcessStatus.Incomplete };
                DalController.ProcessInsert(done);
                DalController.ProcessInsert(due);
                var grid = Get<DataGridView>(form, "dgvScheduledProcesses");
                Call(form, "btnRefreshProcessList_Click");
                Assert.Equal(2, grid.Rows.Count);
                Select<ProcessView>(grid, p => true);

                // Answering No leaves everything as it was: no success message and the finished
                // process unchanged.
                using (var dialogs = new Dialogs("No"))
                {
                    Call(form, "btnProcessRunNow_Click");
                    Assert.DoesNotContain("Processes successfully resubmitted.", dialogs.Messages);
                }
                Assert.Equal(ProcessStatus.Complete, DalController.ProcessGetById(done.Id).Status);

                using (var dialogs = new Dialogs())
                {
                    Call(form, "btnProcessRunNow_Click");
                    // The process that is already due triggers the abort message, while the
                    // finished one is rescheduled.
                    Assert.Contains("This process appears to be running already or will run at next opportunity. Aborting reschedule.", dialogs.Messages);
                }
                var rescheduled = DalController.ProcessGetById(done.Id);
                Assert.Equal(ProcessStatus.Incomplete, rescheduled.Status);
                // Rescheduling makes the process due now and clears its node claim; the due
                // process keeps its start time to within a second.
                Assert.True(rescheduled.NextStartUtc <= DateTime.UtcNow);
                Assert.Null(rescheduled.NodeClaim);
                Assert.Equal(due.NextStartUtc.Value, DalController.ProcessGetById(due.Id).NextStartUtc.Value, TimeSpan.FromSeconds(1));
            }
        }

        [Fact]
        public void Alerts_ShowThoseInTheDateRange()
        {
            using (var form = Open())
            {
                DalController.AlertInsert(new Alert { Id = Guid.NewGuid(), CreatedUtc = LastHour(), NodeName = AppConfig.NodeName, Controller = "OutboundActionController", Message = "Print action failed" });
                DalController.AlertInsert(new Alert { Id = Guid.NewGuid(), CreatedUtc = DateTime.UtcNow.AddDays(-3), NodeName = AppConfig.NodeName, Controller = "DropFolderController", Message = "File bad.fcl failed to parse" });
                var grid = Get<DataGridView>(form, "dgvDashboardAlerts");

                // The default date range shows the last-hour alert and leaves out the one from
                // three days ago.
                Call(form, "btnDashboardAlertRefresh_Click");
                Assert.Equal(new[] { "Print action failed" }, Rows<AlertView>(grid).Select(a => a.Message));

                // The picker holds local time, hence DateTime.Now; four days back takes in both
                // alerts.
                Get<DateTimePicker>(form, "dtpDashboardAlertStart").Value = DateTime.Now.AddDays(-4);
                Call(form, "btnDashboardAlertRefresh_Click");
                Assert.Equal(2, grid.Rows.Count);
            }
        }

        [Fact]
        public void SaveToCsv_WritesTheGridsHeaderAndRowsToTheChosenFile()
        {
            using (var form = Open())
            {
                DalController.AlertInsert(new Alert { Id = Guid.NewGuid(), CreatedUtc = LastHour(), NodeName = AppConfig.NodeName, Controller = "OutboundActionController", Message = "Print failed, printer offline" });
                Call(form, "btnDashboardAlertRefresh_Click");
                var file = Path.Combine(TestStore.NewFolder("csv"), "alerts.csv");

                using (var dialogs = new Dialogs(saveAs: file))
                {
                    Call(form, "btnAlertsSaveToCsv_Click");
                    Assert.Contains("Results successfully saved to file.", dialogs.Messages);
                }

                var lines = File.ReadAllLines(file);
                // Every field is quoted, so the comma inside the message stays in one field.
                Assert.Equal("\"CreatedTime\",\"Controller\",\"NodeName\",\"Message\"", lines[0]);
                Assert.Equal(2, lines.Length);
                // Only the end of the row is checked, which leaves the created-time field
                // unchecked.
                Assert.EndsWith(",\"OutboundActionController\",\"" + AppConfig.NodeName + "\",\"Print failed, printer offline\"", lines[1]);
            }
        }

        [Fact]
        public void UpgradeLink_OfferedForANewerVersion_OpensTheUpdateUrl()
        {
            var folder = TestStore.NewFolder("update");
            var opener = Path.Combine(folder, "open-update.sh");
            var opened = Path.Combine(folder, "opened");
            // The script creates the marker file when run, so running it shows that the update URL
            // was opened.
            File.WriteAllText(opener, "#!/bin/sh\ntouch '" + opened + "'\n");
            // chmod makes the script executable so that it can be run as the update URL.
            System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
            BrandingController.Init(AppConfig.BrandName);
            var url = BrandingController.UpdateUrl;
            var version = BrandingController.CurrentAppVersion;
            BrandingController.UpdateUrl = opener;
            // 3.13 is newer than the database's 3.12, so the upgrade button is shown and the
            // version label turns red.
            BrandingController.CurrentAppVersion = "3.13";
            try
            {
                using (var form = Open())
                {
                    Assert.True(Get<Button>(form, "btnVersionUpgrade").Visible);
                    Assert.Equal(Color.Red, Get<Label>(form, "lblAppUpgradeVersion").ForeColor);

                    Call(form, "btnVersionUpgrade_Click");
                    // Polls for up to 5 seconds (50 × 100 ms), because the marker file may appear
                    // only after the handler returns.
                    for (int i = 0; i < 50 && !File.Exists(opened); i++)
                        Thread.Sleep(100);
                    Assert.True(File.Exists(opened));
                }
            }
            finally
            {
                // Both branding values are put back so later tests see the initialised ones.
                BrandingController.UpdateUrl = url;
                BrandingController.CurrentAppVersion = version;
            }
        }
    }
}
