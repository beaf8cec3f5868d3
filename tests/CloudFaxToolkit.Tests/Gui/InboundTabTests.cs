/*
 * Drives the main window's Inbound tab and the inbound action dialog against the store and cloud
 * that GuiApp.Start makes new for each test. Each test sets private controls by field name and
 * runs a click handler directly. It compares the message box texts that GuiApp.Answer collects
 * with the expected ones. It then reads the result back through DalController, and for the folder
 * settings also through a second main window whose Load event refills the tab from the store.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Gui;
using Xunit;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The main window's Inbound tab and the inbound action dialog (gui.md jobs 14-18).
    /// </summary>
    public class InboundTabTests
    {
        /// <summary>
        /// Local offset from UTC in whole hours, rounded by Convert.ToInt32. A start date picked in
        /// local time is expected to be stored as that time minus this many hours, so at UTC+2 a
        /// picked 08:00 is stored as 06:00.
        /// </summary>
        private static readonly int TimeZoneOffset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);

        /// <summary>
        /// The first click leaves the temp folder empty and must be refused with one message box
        /// and no inbound config stored. The second click fills the folder and a purge age. The
        /// values are then checked in the store and in a freshly loaded window.
        /// </summary>
        [Fact]
        public void Save_RefusesAMissingFolder_ThenStoresTheSettingsThatTheTabReloads()
        {
            // A new store each run, so no inbound config exists until a save succeeds; that is why
            // the null check after the refused save holds.
            GuiApp.Start();
            // Created on disk so the temp path given below is a real folder. The unrouted path is
            // never created, yet the save is still expected to pass.
            string temp = TestStore.NewFolder("inbound-temp");
            using (var frm = GuiApp.MainWindow())
            {
                // Kept in a variable because the same box is left empty for the refused save and
                // filled for the accepted one.
                var tempPath = GuiApp.Get<TextBox>(frm, "txtInboundTempFullPath");
                GuiApp.ShowTab(tempPath);
                // The unrouted path and the API login are filled before both clicks, so on the
                // first click the only empty required field is the temp path.
                GuiApp.Get<TextBox>(frm, "txtInboundUnroutedFullPath").Text = "/tmp/unrouted";
                GuiApp.Get<TextBox>(frm, "txtInboundWfApiUser").Text = TestStore.ApiUser;
                GuiApp.Get<TextBox>(frm, "txtInboundWfApiPassword").Text = TestStore.ApiPassword;
                // Exactly one message box, with exactly this text, is expected; anything more or
                // different fails the test.
                Assert.Equal(new[] { "Complete all required fields" }, GuiApp.Answer(() => GuiApp.Click(frm, "btnInboundConfigSave_Click")));
                Assert.Null(DalController.InboundConfigGet());

                tempPath.Text = temp;
                // Days in the tab, seconds in the store: 3 days is expected as 3 * 86400 = 259200
                // in PurgeFileAgeSecs.
                GuiApp.Get<NumericUpDown>(frm, "numInboundTempPurgeAgeDays").Value = 3;
                // The save may show more than one box, each answered Yes; only the last one is
                // checked for the success text.
                var texts = GuiApp.Answer(() => GuiApp.Click(frm, "btnInboundConfigSave_Click"));
                Assert.StartsWith("Inbound configuration successfully saved.", texts.Last());
            }

            // Read after the first window is disposed, so the values come from the store and not
            // from the form.
            InboundConfig config = DalController.InboundConfigGet();
            Assert.Equal(temp, config.InboundTemp.FullPath);
            Assert.Equal(3 * 86400, config.InboundTemp.PurgeFileAgeSecs);
            Assert.Equal("/tmp/unrouted", config.InboundUnroutedFullPath);
            // No download-after date is set anywhere in this test, so it must stay null.
            Assert.Null(config.DownloadAfterUtc);
            // A second window fills the tab in its Load event; seeing the same folder and 3 days
            // there shows the tab reads back what it saved.
            using (var frm = GuiApp.MainWindow())
            {
                Assert.Equal(temp, GuiApp.Get<TextBox>(frm, "txtInboundTempFullPath").Text);
                Assert.Equal(3, GuiApp.Get<NumericUpDown>(frm, "numInboundTempPurgeAgeDays").Value);
            }
        }

        /// <summary>
        /// A login the test cloud accepts gets the success box, and the same user with a wrong
        /// password gets the failure box. After both runs, AppConfig.DalConfig must still hold the
        /// admin user from the store.
        /// </summary>
        [Fact]
        public void ApiTest_ChecksTheInboundLogin_AndPutsTheAdminConfigBack()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                GuiApp.Get<TextBox>(frm, "txtInboundWfApiUser").Text = "ann.lee@example.test";
                var password = GuiApp.Get<TextBox>(frm, "txtInboundWfApiPassword");
                password.Text = "ann-secret";
                // One box per test click; the text alone tells success from failure.
                Assert.Equal(new[] { "API inbound credentials test was successful." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigInboundApiTest_Click")));
                password.Text = "wrong";
                Assert.Equal(new[] { "API inbound credentials test failed." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigInboundApiTest_Click")));
                // The inbound login typed in the tab must not replace the app's own API user once
                // the test is done.
                Assert.Equal(TestStore.ApiUser, AppConfig.DalConfig.WfApiUser);
            }
        }

        /// <summary>
        /// Two actions on different fax numbers. The filter text matches part of the second number
        /// only, leaving one row. Disabling that row and then hiding disabled rows must empty the
        /// grid.
        /// </summary>
        [Fact]
        public void Actions_FilterByNumber_AndDisableTheSelectedOne()
        {
            GuiApp.Start();
            DalController.InboundActionConfigInsert(new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550100", ActionInfo = "/tmp/main" });
            var billing = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550200", ActionInfo = "/tmp/billing" };
            DalController.InboundActionConfigInsert(billing);
            using (var frm = GuiApp.MainWindow())
            {
                var grid = GuiApp.Get<DataGridView>(frm, "dgvConfigInboundActionConfigs");
                GuiApp.ShowTab(grid);
                // Both inserted actions show before any filter is applied.
                Assert.Equal(2, grid.Rows.Count);
                GuiApp.Get<TextBox>(frm, "txtConfigInboundActionConfigFaxNumberFilter").Text = "0200";
                GuiApp.Click(frm, "btnInboundActionConfigsFilter_Click");
                Assert.Equal("2125550200", grid.Rows.Cast<DataGridViewRow>().Single().Cells["FaxNumber"].Value);

                // After filtering, row 0 is the only row and holds the second action, so the
                // disable click must change that id in the store.
                grid.Rows[0].Selected = true;
                GuiApp.Click(frm, "btnInboundActionConfigDisable_Click");
                Assert.False(DalController.InboundActionConfigGetById(billing.Id).Enabled);
                // Ticking the box alone, with no further click, is expected to refilter the grid;
                // the only row shown was just disabled, so none remain.
                GuiApp.Get<CheckBox>(frm, "chkInboundActionsConfigFilterDisabled").Checked = true;
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        /// <summary>
        /// The dialog is built without being shown, and Guid.Empty opens it for a new action. The
        /// first save has no fax number and must give one box and store nothing. The second save
        /// adds the number and a start date, and must set DialogResult to OK with no box. Opening
        /// the dialog by the stored id then shows the same values.
        /// </summary>
        [Fact]
        public void ActionDialog_AddsAnEmailAction_AndEditShowsItBack()
        {
            GuiApp.Start();
            var add = new frmInboundActionConfig(Guid.Empty);
            // The index comes from casting the enum value, so the combo's items are expected to be
            // in ActionProcessorType order.
            GuiApp.Get<ComboBox>(add, "cmbActionType").SelectedIndex = (int)ActionProcessorType.Email;
            GuiApp.Get<TextBox>(add, "txtActionInfo").Text = "ops@example.test";
            Assert.Single(GuiApp.Answer(() => GuiApp.Click(add, "btnSave_Click")));
            Assert.Empty(DalController.InboundActionConfigGetAll());

            GuiApp.Get<TextBox>(add, "txtFaxNumber").Text = "2125550100";
            // The start date picker only counts when this box is ticked.
            GuiApp.Get<CheckBox>(add, "chkStartDate").Checked = true;
            GuiApp.Get<DateTimePicker>(add, "dtpStartDate").Value = new DateTime(2026, 3, 1, 8, 0, 0);
            Assert.Empty(GuiApp.Answer(() => GuiApp.Click(add, "btnSave_Click")));
            Assert.Equal(DialogResult.OK, add.DialogResult);

            InboundActionConfig stored = DalController.InboundActionConfigGetAll().Single();
            Assert.Equal(ActionProcessorType.Email, stored.ActionType);
            Assert.Equal("ops@example.test", stored.ActionInfo);
            // Stored in UTC: the picked local time minus TimeZoneOffset hours.
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0).AddHours(-TimeZoneOffset), stored.StartUtc);

            var edit = new frmInboundActionConfig(stored.Id);
            Assert.Equal("2125550100", GuiApp.Get<TextBox>(edit, "txtFaxNumber").Text);
            // The label text follows the stored Email action type, and the picker shows the start
            // converted back to local time.
            Assert.Equal("Email To:", GuiApp.Get<Label>(edit, "lblActionInfo").Text);
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), GuiApp.Get<DateTimePicker>(edit, "dtpStartDate").Value);
        }

        /// <summary>
        /// With ConfiguredCredentials chosen and no user name, the save is refused and no SMTP
        /// config is stored. With a user, password and subject filled in, one box confirms the
        /// save. The single save writes both the SMTP client config and the inbound email message
        /// config.
        /// </summary>
        [Fact]
        public void SmtpSave_NeedsTheUserForConfiguredCredentials_AndStoresTheServerAndEmail()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                GuiApp.Get<TextBox>(frm, "txtConfigInboundSmtpServer").Text = "127.0.0.1";
                // The port is typed as text and must come back from the store as the number 2525.
                GuiApp.Get<TextBox>(frm, "txtConfigInboundSmtpPort").Text = "2525";
                // SelectedItem is set to the enum value itself, so the combo lists SmtpAuthType
                // values rather than strings.
                GuiApp.Get<ComboBox>(frm, "cmbConfigInboundSmtpAuthType").SelectedItem = SmtpClientConfig.SMTPAuthType.ConfiguredCredentials;
                Assert.Equal(new[] { "SMTP username isn't specified" }, GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigInboundSmtpSave_Click")));
                Assert.Null(DalController.SmtpClientConfigGet());

                GuiApp.Get<TextBox>(frm, "txtConfigInboundSmtpUser").Text = "mailer";
                GuiApp.Get<TextBox>(frm, "txtConfigInboundSmtpPassword").Text = "mailer-secret";
                // The subject placeholder is expected to be stored as typed, not filled in.
                GuiApp.Get<TextBox>(frm, "txtInboundEmailSubject").Text = "Fax from {OrigNumber}";
                Assert.Equal(new[] { "Successfully saved SMTP and Email settings." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnConfigInboundSmtpSave_Click")));
            }

            SmtpClientConfig smtp = DalController.SmtpClientConfigGet();
            Assert.Equal(2525, smtp.Port);
            Assert.Equal("mailer", smtp.UserName);
            // The subject is read from a separate record, the inbound email message config,
            // written by the same click.
            Assert.Equal("Fax from {OrigNumber}", DalController.InboundEmailMessageConfigGet().Subject);
        }
    }
}
