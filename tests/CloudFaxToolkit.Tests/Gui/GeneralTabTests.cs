/*
 * Drives the configurator's General tab against a new store for each test, setting private
 * controls, running handlers and answering their message boxes and save dialogs through GuiApp.
 * The tests check what DalController stores and what a fresh window or Refresh shows from it.
 * Purge hours are typed in local time and stored in UTC, so the tests predict the stored hours
 * from the machine's offset or from an offset forced into the form's private field. The version
 * tests set static BrandingController values and reset UpdateUrl afterwards.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Gui;
using Xunit;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The main window's General tab (gui.md jobs 5-13).
    /// </summary>
    public class GeneralTabTests
    {
        /// <summary>
        /// This is the machine's UTC offset rounded to whole hours; Convert.ToInt32 rounds halves
        /// to even. It predicts the UTC hours the form stores.
        /// </summary>
        private static readonly int TimeZoneOffset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);

        private static string BlankDb()
        {
            // Reads the blank database that the Gui assembly embeds, through the internal
            // Resources class's static property. Writing it into a new folder gives an archive
            // file with the shipped schema.
            var bytes = (byte[])typeof(frmCFT).Assembly.GetType("CloudFaxToolkit.Gui.Properties.Resources")
                .GetProperty("SQLiteBlankDb", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string file = Path.Combine(TestStore.NewFolder("archive"), "archive.db");
            File.WriteAllBytes(file, bytes);
            return file;
        }

        [Fact]
        public void Test_PassesTheAdminLogin_AndUnchecksAModuleTheLicenceRefuses()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                // The admin login check and the module licence check both pass, and both results
                // come in one message separated by a newline.
                Assert.Equal(new[] { "Api admin credentials check: success\nModule license check: success" }, GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigApiTest_Click")));

                var inbound = GuiApp.Get<CheckBox>(frm, "chkConfigInboundEnable");
                // Once Inbound is checked, the check names it as unlicensed and clears the box.
                inbound.Checked = true;
                var texts = GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigApiTest_Click"));
                Assert.Contains("not licensed to use module: \n  - Inbound", texts.Single());
                Assert.False(inbound.Checked);
            }
        }

        [Fact]
        public void Save_StoresTheInstanceNameAndPurgeSettings_AndRefreshShowsThemInLocalHours()
        {
            GuiApp.Start();
            string archive = BlankDb();
            using (var frm = GuiApp.MainWindow())
            {
                GuiApp.Get<TextBox>(frm, "txtInstanceName").Text = "Head office";
                GuiApp.Get<CheckBox>(frm, "chkPurgeEnabled").Checked = true;
                GuiApp.Get<CheckBox>(frm, "chkArchiveEnabled").Checked = true;
                GuiApp.Get<TextBox>(frm, "txtArchiveConnectionString").Text = "data source = '" + archive + "'";
                GuiApp.Get<NumericUpDown>(frm, "nudRetentionDays").Value = 45;
                GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRun").Text = "2";
                GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRunEnd").Text = "4";
                Assert.StartsWith("Configuration successfully saved.", GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigSave_Click")).Single());
            }

            Assert.Equal("Head office", DalController.ConfigGet().InstanceName);
            Assert.True(DalController.ConfigGet().DbPurgeEnabled);
            ArchiverConfig archiver = DalController.ArchiverConfigGet();
            Assert.True(archiver.isArchive);
            Assert.Equal(45, archiver.RetentionDays);
            // A local hour is stored in UTC as (local - offset + 24) % 24. The + 24 keeps the
            // result non-negative, because C#'s % takes the sign of the left operand. At UTC+2,
            // hour 2 is stored as 0.
            Assert.Equal((2 - TimeZoneOffset + 24) % 24, archiver.MilitaryTimeHourStartUtc);
            Assert.Equal((4 - TimeZoneOffset + 24) % 24, archiver.MilitaryTimeHourEndUtc);

            // A fresh window converts the stored UTC hours back, so it shows the hours as typed.
            using (var frm = GuiApp.MainWindow())
            {
                Assert.Equal("2", GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRun").Text);
                Assert.Equal("4", GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRunEnd").Text);
                Assert.Equal(45, GuiApp.Get<NumericUpDown>(frm, "nudRetentionDays").Value);
            }
        }

        [Fact]
        public void Save_WestOfUtc_StoresAnEveningPurgeWindowInUtcHours_AndRefreshShowsItInLocalHours()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                // A machine at UTC-5.
                typeof(frmCFT).GetField("timeZoneOffset", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, -5);
                GuiApp.Get<CheckBox>(frm, "chkPurgeEnabled").Checked = true;
                // The offset was forced after the window's Load, so only the save and the refresh
                // use UTC-5. Then 20 + 5 = 25 wraps to 1 and 23 + 5 = 28 wraps to 4.
                GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRun").Text = "20";
                GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRunEnd").Text = "23";
                Assert.StartsWith("Configuration successfully saved.", GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigSave_Click")).Single());

                ArchiverConfig archiver = DalController.ArchiverConfigGet();
                Assert.Equal(1, archiver.MilitaryTimeHourStartUtc);
                Assert.Equal(4, archiver.MilitaryTimeHourEndUtc);
                // Refresh moves the stored hours back five hours, so 1 and 4 show as 20 and 23
                // again.
                GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigRefresh_Click"));
                Assert.Equal("20", GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRun").Text);
                Assert.Equal("23", GuiApp.Get<TextBox>(frm, "txtPurgeTimeToRunEnd").Text);
            }
        }

        [Fact]
        public void Refresh_ReloadsTheStoredConfig_AndEnablesTheModulesThatHaveAConfiguration()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                // A new store has no inbound configuration, and the Inbound checkbox starts
                // disabled.
                Assert.False(GuiApp.Get<CheckBox>(frm, "chkConfigInboundEnable").Enabled);
                var config = DalController.ConfigGet();
                config.InstanceName = "Branch";
                DalController.ConfigUpdate(config);
                // The store changes behind the open window, which cannot show the new name or the
                // inbound configuration until Refresh.
                DalController.InboundConfigInsert(new InboundConfig());

                GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigRefresh_Click"));

                Assert.Equal("Branch", GuiApp.Get<TextBox>(frm, "txtInstanceName").Text);
                Assert.True(GuiApp.Get<CheckBox>(frm, "chkConfigInboundEnable").Enabled);
                // No outbound sync configuration was added, so its checkbox stays disabled.
                Assert.False(GuiApp.Get<CheckBox>(frm, "chkConfigOutboundSync").Enabled);
            }
        }

        [Fact]
        public void ArchiveBuild_WritesABlankDatabaseOfTheShippedSchemaWhereTheUserSaves()
        {
            GuiApp.Start();
            string file = Path.Combine(TestStore.NewFolder("archive"), "archive.db");
            using (var frm = GuiApp.MainWindow())
            {
                // OK answers any message box and SaveAs types the file name. The handler writes
                // the file and puts the quoted connection string in the text box.
                GuiApp.Answer(() => GuiApp.Click(frm, "btnArchiveConnectionStringBuild_Click"), DialogResult.OK, GuiApp.SaveAs(file));
                Assert.Equal("data source = '" + file + "'", GuiApp.Get<TextBox>(frm, "txtArchiveConnectionString").Text);
            }
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                // The file is checked by its user_version stamp and by an empty FaxInfoOutbound
                // table. SQLite returns integers as Int64, hence the long literals.
                Assert.Equal(30012L, new SQLiteCommand("PRAGMA user_version", conn).ExecuteScalar());
                Assert.Equal(0L, new SQLiteCommand("select count(*) from FaxInfoOutbound", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void ArchiveTest_PassesAnArchiveDatabase_AndFailsAPathThatCannotBeOpened()
        {
            GuiApp.Start();
            string archive = BlankDb();
            using (var frm = GuiApp.MainWindow())
            {
                var connection = GuiApp.Get<TextBox>(frm, "txtArchiveConnectionString");
                connection.Text = "data source = '" + archive + "'";
                Assert.Equal(new[] { "Archive connection test was successful." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnTestArchive_Click")));
                // The archive path names a file, so a path beneath it cannot exist and the test
                // fails.
                connection.Text = "data source = '" + Path.Combine(archive, "missing", "archive.db") + "'";
                Assert.Equal(new[] { "Archive connection test failed." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnTestArchive_Click")));
            }
        }

        [Fact]
        public void ServicePanel_ShowsTheStateAsServiceControlReportsIt_AndStopReportsItsError()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                // Mono has no Windows service control: the status check fails as the worker would see it.
                Exception error = Record.Exception(() => GuiApp.Call(frm, "bkWorker_CheckService_DoWork", null, new DoWorkEventArgs(null)));
                Assert.NotNull(error);
                // The error goes to the completion handler as BackgroundWorker passes it when
                // DoWork throws. The status label then shows "Error: " followed by its message.
                GuiApp.Call(frm, "bkWorker_CheckService_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, error, false));
                Assert.Equal("Error: " + error.Message, GuiApp.Get<Label>(frm, "lbl_WorkerStatus").Text);

                // Stopping fails too, reported in a single message, and the start button is left
                // disabled.
                Assert.StartsWith("Error Stopping: ", GuiApp.Answer(() => GuiApp.Click(frm, "cmdServiceStop_Click")).Single());
                Assert.False(GuiApp.Get<Button>(frm, "cmdServiceStart").Enabled);
            }
        }

        [Fact]
        public void Version_ShowsTheInstalledVersions_OffersALaterOne_AndHidesWithNoUpdatePage()
        {
            GuiApp.Start();
            // With an update page set, a current brand version of 3.13 is later than the installed
            // 3.12, so the upgrade button shows.
            BrandingController.UpdateUrl = "file:///opt/cft/updates";
            BrandingController.CurrentAppVersion = "3.13";
            try
            {
                using (var frm = GuiApp.MainWindow())
                {
                    Assert.Equal("Application Version: 3.12", GuiApp.Get<Label>(frm, "lblAppVersion").Text);
                    Assert.Equal("Database Version: 3.12", GuiApp.Get<Label>(frm, "lblDbVersion").Text);
                    Assert.True(GuiApp.Get<Button>(frm, "btnVersionUpgrade").Visible);
                }
                // An equal version offers no upgrade, and the button is hidden.
                BrandingController.CurrentAppVersion = "3.12";
                using (var frm = GuiApp.MainWindow())
                {
                    Assert.False(GuiApp.Get<Button>(frm, "btnVersionUpgrade").Visible);
                }
            }
            finally
            {
                // With no update page, the next window hides the whole version check panel.
                BrandingController.UpdateUrl = null;
            }
            using (var frm = GuiApp.MainWindow())
            {
                Assert.False(GuiApp.Get<Panel>(frm, "pnlVersionCheck").Visible);
                // The panels of the version panel's column close up; the modules keep their place below the purge panel.
                Assert.True(GuiApp.Get<Panel>(frm, "pnlModules").Top >= GuiApp.Get<Panel>(frm, "panel20").Bottom);
            }
        }

        [Fact]
        public void SupportLink_IsTheBrandsSupportEmail()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                // The link text is the support email from the brand info that GuiApp.Start reads
                // from the test cloud.
                Assert.Equal("support@example.test", GuiApp.Get<LinkLabel>(frm, "lnkSupportEmail").Text);
            }
        }
    }
}
