/*
 * Drives the configurator's main window against a new store for each test. It sets private
 * controls and runs click handlers through GuiApp, and GuiApp.Answer answers the message boxes and
 * the lookup or save dialogs they open. The tests then check what DalController holds and what a
 * newly opened window shows. The RfConnect test switches AppConfig's private mode field and sets
 * it back in a finally block.
 */
using System;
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
using static CloudFaxToolkit.Tests.Gui.OutboundTabTests;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The main window's Applications, RfConnect and Diagnostics tabs (gui.md jobs 33-35).
    /// </summary>
    public class ApplicationsTabTests
    {
        [Fact]
        public void PrintDriverSave_StoresTheClientSettings_AndRefreshShowsTheStoredOnes()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                GuiApp.Get<TextBox>(frm, "txtPrintDriverAttachmentPath").Text = "/tmp/printdriver";
                GuiApp.Get<NumericUpDown>(frm, "numPrintDriverPurgeAgeDays").Value = 10;
                GuiApp.Get<CheckBox>(frm, "chkPrintDriverEnabled").Checked = true;
                // Answer runs the handler, answers each message box from a timer and returns their
                // texts, so exactly one notice is expected.
                Assert.Equal(new[] { "Successfully saved Print Driver Client settings." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnPrintDriverConfigSave_Click")));

                PrintDriverConfig stored = DalController.PrintDriverConfigGet();
                // The form takes the purge age in days and the store keeps seconds: 10 days is 10
                // × 86400 = 864000.
                Assert.Equal(10 * 86400, stored.AttachmentPath.PurgeFileAgeSecs);
                Assert.True(stored.IsEnabled);
                // The path is changed in the store, not on the form, so the text box can only show
                // the new path if Refresh reads the stored config.
                stored.AttachmentPath.FullPath = "/tmp/printdriver2";
                DalController.PrintDriverConfigUpdate(stored);
                GuiApp.Click(frm, "btnPrintDriverConfigRefresh_Click");
                Assert.Equal("/tmp/printdriver2", GuiApp.Get<TextBox>(frm, "txtPrintDriverAttachmentPath").Text);

                // While another node holds the database for writing, the save fails and says only that.
                using (var otherNode = new SQLiteConnection(AppConfig.ConnString))
                {
                    otherNode.Open();
                    // BEGIN IMMEDIATE takes SQLite's reserved lock on the same file, so the form's
                    // save cannot write while this transaction is open. Closing the connection at
                    // the end of the using rolls it back.
                    new SQLiteCommand("BEGIN IMMEDIATE", otherNode).ExecuteNonQuery();
                    Assert.Equal(new[] { "Error writing Print Driver Client Config." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnPrintDriverConfigSave_Click")));
                }
            }
        }

        [Fact]
        public void RfConnect_IsOnlyOfferedInRfConnectMode_WhereItSavesTheServerAndSenderPicked()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                // Outside RfConnect mode, the RfConnect page is not among the tab control's pages.
                Assert.DoesNotContain(GuiApp.Get<TabPage>(frm, "tabRfConnect"), GuiApp.Get<TabControl>(frm, "tabConfigs").TabPages.Cast<TabPage>());
            }

            // The mode is forced through the private static field. The finally block sets it back
            // to null so it does not carry over to other tests in the process.
            FieldInfo mode = typeof(AppConfig).GetField("_AppMode", BindingFlags.NonPublic | BindingFlags.Static);
            mode.SetValue(null, ApplicationMode.RfConnect);
            var server = Guid.NewGuid();
            try
            {
                using (var frm = GuiApp.MainWindow())
                {
                    Assert.Contains(GuiApp.Get<TabPage>(frm, "tabRfConnect"), GuiApp.Get<TabControl>(frm, "tabConfigs").TabPages.Cast<TabPage>());
                    GuiApp.Get<TextBox>(frm, "txtRfConnectAttachmentPath").Text = "/tmp/rfconnect";
                    GuiApp.Get<TextBox>(frm, "txtRfServerGuid").Text = server.ToString();
                    GuiApp.Get<TextBox>(frm, "txtRfConnectApplicationSource").Text = "RightFax";
                    // The same lookup handler serves the transport-user and sending-user buttons,
                    // and each click opens its own lookup. OK answers any message box.
                    var login = Pick<frmLoginInfoCacheLookup>("dgvLoginInfo", "UserName", "ann.lee@example.test");
                    GuiApp.Answer(() => GuiApp.Click(frm, "cmdSelectRfServerTransportUser_Click"), DialogResult.OK, login);
                    GuiApp.Answer(() => GuiApp.Click(frm, "cmdRfConnectSendingUser_Click"), DialogResult.OK, login);
                    GuiApp.Answer(() => GuiApp.Click(frm, "cmdRfConnectSendingProduct_Click"), DialogResult.OK, Pick<frmProductCacheLookup>("dgvProduct", "Name", "Main fax line"));
                    Assert.Equal(new[] { "RfConnect Configuration successfully saved." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnRfConnectSave_Click")));
                }

                // The store keeps ids rather than names: the server id typed and the product id of
                // the line picked.
                RfConnectConfig stored = DalController.RfConnectConfigGet();
                Assert.Equal(server, stored.RfServerGuid);
                Assert.Equal(TestStore.MainFaxLine, stored.DefaultOutboundProductId);
                // A new window loads from the store and shows the picked login and product by name
                // again.
                using (var frm = GuiApp.MainWindow())
                {
                    Assert.Equal("ann.lee@example.test", GuiApp.Get<TextBox>(frm, "txtRfServerTransportUser").Text);
                    Assert.Equal("Main fax line", GuiApp.Get<TextBox>(frm, "txtRfConnectSendingProduct").Text);
                }
            }
            finally
            {
                mode.SetValue(null, null);
            }
        }

        [Fact]
        public void Diagnostics_ZipsTheStoredConfigurationWhereTheUserSaves()
        {
            GuiApp.Start();
            string zip = Path.Combine(TestStore.NewFolder("diagnostics"), "cft-diagnostics.zip");
            using (var frm = GuiApp.MainWindow())
            {
                // Yes answers the handler's questions and SaveAs types the path into the save
                // dialog. The result notice is the last message, so only it is checked.
                var texts = GuiApp.Answer(() => GuiApp.Click(frm, "btnCreateDiagnosticsFile_Click"), DialogResult.Yes, GuiApp.SaveAs(zip));
                Assert.Equal("Diagnostic zip file successfully created at " + zip, texts.Last());
            }
            // A zip names each entry in plain text in its directory.
            string entries = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(zip));
            // Every zip file starts with a local file header whose signature begins with the bytes
            // PK.
            Assert.StartsWith("PK", entries);
            Assert.Contains("DB_CftVersion.csv", entries);
        }
    }
}
