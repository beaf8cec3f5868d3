/*
 * Covers the main window's Drop Folders tab grids and the dialogs behind them, each test beginning
 * with GuiApp.Start. Outbound fax configs are inserted straight through DalController so the grids
 * and lookups have rows to list. Pick, imported from OutboundTabTests, builds the answer for a
 * lookup dialog from a grid name, a column and the value to choose. Message texts come back from
 * GuiApp.Answer as a list, which the tests compare whole or by prefix. After each action the tests
 * check both what the screen shows and what DalController then holds.
 */
using System;
using System.Linq;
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
    /// The main window's Drop Folders tab: drop folders, outbound fax configurations, their
    /// mappings and the MFP devices, with their dialogs (gui.md jobs 24-29).
    /// </summary>
    public class DropFolderTabTests
    {
        /// <summary>
        /// Only the description and the main fax line are set; every other field keeps its default.
        /// </summary>
        private static FaxConfigOutbound NewFaxConfig(string description)
        {
            var config = new FaxConfigOutbound { Id = Guid.NewGuid(), Description = description, WfProductId = TestStore.MainFaxLine };
            DalController.FaxConfigOutboundInsert(config);
            return config;
        }

        /// <summary>
        /// Shorthand for GuiApp.Get on a form, typed to the control wanted.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control => GuiApp.Get<T>(form, name);

        [Fact]
        public void DropFolders_HideTheDisabledOnes()
        {
            GuiApp.Start();
            FaxConfigOutbound fax = NewFaxConfig("Default");
            // The first folder leaves Enabled at its default and the second sets it to false; the
            // grid below shows only the first.
            DalController.DropFolderConfigInsert(new DropFolderConfig { Id = Guid.NewGuid(), Description = "Scans", FaxConfig = fax });
            DalController.DropFolderConfigInsert(new DropFolderConfig { Id = Guid.NewGuid(), Description = "Old scans", Enabled = false, FaxConfig = fax });
            using (var frm = GuiApp.MainWindow())
            {
                var grid = Control<DataGridView>(frm, "dgvConfigDropFolderConfigs");
                GuiApp.ShowTab(grid);
                // The hide-disabled box starts checked, so only "Scans" is visible.
                Assert.Equal(new object[] { "Scans" }, grid.Rows.Cast<DataGridViewRow>().Where(i => i.Visible).Select(i => i.Cells["Description"].Value));
                // Unchecking the box shows both rows at once, without any further click.
                Control<CheckBox>(frm, "chkConfigDropFolderHideDisabled").Checked = false;
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(i => i.Visible));
            }
        }

        [Fact]
        public void DropFolderDialog_NeedsTheFaxNumberMapping_TakesOneMappingAParameter_AndSavesAnFclFolderWithItsDefaults()
        {
            GuiApp.Start();
            NewFaxConfig("Default");
            string drop = TestStore.NewFolder("drop");
            // Opened with Guid.Empty; one folder is stored once the test saves, so here the dialog
            // creates a new folder.
            var frm = new frmDropFolderConfig(Guid.Empty);
            GuiApp.Answer(() => frm.Show());
            Control<ComboBox>(frm, "cmbProcessorType").SelectedItem = ProcessorType.FclFileProcessor;
            Control<TextBox>(frm, "txtDescription").Text = "FCL jobs";
            Control<TextBox>(frm, "txtFilePattern").Text = "*.fcl";
            // All four paths point at the same folder; the tests only need them filled in.
            foreach (string folder in new[] { "txtDropFolderPath", "txtTempFolderPath", "txtSuccessFolderPath", "txtFailureFolderPath" })
                Control<TextBox>(frm, folder).Text = drop;
            // With no fax config picked, save refuses with this single message.
            Assert.Equal(new[] { "Complete all required fields" }, GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")));

            GuiApp.Answer(() => GuiApp.Click(frm, "btnFaxConfigLookup_Click"), DialogResult.OK, Pick<frmFaxConfigOutboundLookup>("dgvFaxConfigOutbound", "Description", "Default"));
            Assert.Equal("Default", Control<TextBox>(frm, "txtFaxConfigName").Text);
            // Once a config is picked, save asks for the TermNumber mapping, and the message goes
            // on to list what is missing.
            Assert.StartsWith("A required Parse Parameter Mapping is missing: \n  - TermNumber", GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")).Single());

            // The same answer is used twice below, to add "fax" as the TermNumber mapping.
            var addTermNumber = (typeof(frmParseParameterMappingAdd), (Action<Form>)(form =>
            {
                GuiApp.Get<TextBox>(form, "txtParseParameter").Text = "fax";
                GuiApp.Click(form, "btnAdd_Click");
            }));
            // The first add shows no message. The second, for the parameter already mapped, is
            // refused, so a parameter takes only one mapping.
            Assert.Empty(GuiApp.Answer(() => GuiApp.Click(frm, "btnParseParameterAdd_Click"), DialogResult.OK, addTermNumber));
            Assert.StartsWith("Cannot add the Parse Parameter Mapping", GuiApp.Answer(() => GuiApp.Click(frm, "btnParseParameterAdd_Click"), DialogResult.OK, addTermNumber).Single());

            // The default button fills in the rest. AttachmentPath gets "attach" while the "fax"
            // mapping added by hand stays, as the reads below check.
            GuiApp.Click(frm, "btnParseParameterDefault_Click");
            Assert.StartsWith("Drop Folder Configuration successfully saved.", GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")).Single());

            DropFolderConfig stored = DalController.DropFolderConfigGetAll().Single();
            Assert.Equal(ProcessorType.FclFileProcessor, stored.ProcessorType);
            Assert.Equal("Default", stored.FaxConfig.Description);
            var mappings = DalController.ParseParameterMappingGetByDropFolderConfigId(stored.Id);
            // Each PrireniaParameter has exactly one stored mapping, or Single throws.
            Assert.Equal("fax", mappings.Single(i => i.PrireniaParameter == "TermNumber").ParseParameter);
            Assert.Equal("attach", mappings.Single(i => i.PrireniaParameter == "AttachmentPath").ParseParameter);
        }

        /// <summary>
        /// A disabled drop folder saves with its required fields empty, also where a field is
        /// enabled after the folder was disabled.
        /// </summary>
        [Fact]
        public void DropFolderDialog_ADisabledFolderSkipsTheRequiredFields()
        {
            GuiApp.Start();
            var frm = new frmDropFolderConfig(Guid.Empty);
            GuiApp.Answer(() => frm.Show());
            Control<CheckBox>(frm, "chkEnabled").Checked = false;
            // Picking the processor type after unchecking Enabled is the order the test needs, so
            // that the fields enabled by the type are also skipped.
            Control<ComboBox>(frm, "cmbProcessorType").SelectedItem = ProcessorType.ExecuteFileProcessor;

            // Save may show other messages; only the required-fields one must not be among them.
            Assert.DoesNotContain("Complete all required fields", GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")));
            frm.Close();
        }

        /// <summary>
        /// An enabled purge whose interval is not a number of days is refused, not saved as an age
        /// of 0 that purges every file at once.
        /// </summary>
        [Fact]
        public void DropFolderDialog_RefusesAnEnabledPurgeWhoseIntervalIsNotANumber()
        {
            GuiApp.Start();
            NewFaxConfig("Default");
            string drop = TestStore.NewFolder("drop");
            var frm = new frmDropFolderConfig(Guid.Empty);
            GuiApp.Answer(() => frm.Show());
            Control<ComboBox>(frm, "cmbProcessorType").SelectedItem = ProcessorType.FclFileProcessor;
            Control<TextBox>(frm, "txtDescription").Text = "FCL jobs";
            Control<TextBox>(frm, "txtFilePattern").Text = "*.fcl";
            foreach (string folder in new[] { "txtDropFolderPath", "txtTempFolderPath", "txtSuccessFolderPath", "txtFailureFolderPath" })
                Control<TextBox>(frm, folder).Text = drop;
            GuiApp.Answer(() => GuiApp.Click(frm, "btnFaxConfigLookup_Click"), DialogResult.OK, Pick<frmFaxConfigOutboundLookup>("dgvFaxConfigOutbound", "Description", "Default"));
            GuiApp.Click(frm, "btnParseParameterDefault_Click");
            // After the defaults the purge is on, so the interval text is checked on save.
            Assert.True(Control<CheckBox>(frm, "chkDropFolderPurgeEnabled").Checked);
            Control<TextBox>(frm, "txtDropFolderPurgeInterval").Text = "abc";

            // Save shows exactly this error, and nothing reaches the store.
            Assert.Equal(new[] { "Error saving Drop Folder configuration: Invalid number of days for purge interval." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")));
            Assert.Empty(DalController.DropFolderConfigGetAll());
            frm.Close();
        }

        [Fact]
        public void FaxConfigurations_FilterByDescription()
        {
            GuiApp.Start();
            NewFaxConfig("Main office");
            NewFaxConfig("Billing");
            using (var frm = GuiApp.MainWindow())
            {
                var grid = Control<DataGridView>(frm, "dgvConfigFaxConfigurations");
                // One row for each inserted config.
                Assert.Equal(2, grid.Rows.Count);
                // The filter runs on the click. "bill" matches "Billing" despite the case, and
                // "Main office" drops out.
                Control<TextBox>(frm, "txtConfigFaxConfigOutboundDescFilter").Text = "bill";
                GuiApp.Click(frm, "btnConfigFaxConfigOutboundFilter_Click");
                Assert.Equal("Billing", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Description"].Value);
            }
        }

        [Fact]
        public void FaxConfigDialog_SavesTheFaxLineSenderAndCoverPagePicked()
        {
            GuiApp.Start();
            // The dialog is never shown; Click calls the handlers on the form as built.
            var frm = new frmOutboundFaxConfig(Guid.Empty);
            Control<TextBox>(frm, "txtDescription").Text = "Main office";
            // Each lookup picks its row from a cached list: the fax line by name, the sender by
            // user name, the cover page by name.
            GuiApp.Answer(() => GuiApp.Click(frm, "btnProductLookup_Click"), DialogResult.OK, Pick<frmProductCacheLookup>("dgvProduct", "Name", "Main fax line"));
            GuiApp.Answer(() => GuiApp.Click(frm, "btnUserLookup_Click"), DialogResult.OK, Pick<frmLoginInfoCacheLookup>("dgvLoginInfo", "UserName", "ann.lee@example.test"));
            GuiApp.Answer(() => GuiApp.Click(frm, "btnCoverPageLookup_Click"), DialogResult.OK, Pick<frmFaxCoverPageCacheLookup>("dgvFaxCoverPage", "Name", "Standard"));
            // The fax line box shows the line's number and name.
            Assert.Equal("(212) 555-0100: Main fax line", Control<TextBox>(frm, "txtProductName").Text);
            Assert.StartsWith("Configuration successfully saved.", GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")).Single());

            FaxConfigOutbound stored = DalController.FaxConfigOutboundGetAll().Single();
            Assert.Equal(TestStore.MainFaxLine, stored.WfProductId);
            // The stored sender and cover page are the ids of the rows picked from the cached
            // lookups.
            Assert.Equal(new Guid("5f1c2d3e-0000-4000-8000-000000000102"), stored.WfUserId);
            Assert.Equal(new Guid("5f1c2d3e-0000-4000-8000-000000000301"), stored.WfCoversheetId);
        }

        [Fact]
        public void Mappings_AddAValueForAFaxConfiguration_ThenDeleteIt()
        {
            GuiApp.Start();
            NewFaxConfig("Billing");
            var add = new frmFaxConfigMapping();
            // The mapping value is free text, later matched as a key against the stored mappings.
            Control<TextBox>(add, "txtMappingValue").Text = "S-1-5-21-1001";
            GuiApp.Answer(() => GuiApp.Click(add, "btnFaxConfigLookup_Click"), DialogResult.OK, Pick<frmFaxConfigOutboundLookup>("dgvFaxConfigOutbound", "Description", "Billing"));
            GuiApp.Click(add, "btnSave_Click");
            Assert.Equal("Billing", DalController.FaxConfigOutboundMappingGetByMappingValue("S-1-5-21-1001").FaxConfig.Description);
            // Opening the dialog with an existing value loads that mapping's fax config.
            Assert.Equal("Billing", Control<TextBox>(new frmFaxConfigMapping("S-1-5-21-1001"), "txtFaxConfigDescription").Text);

            using (var frm = GuiApp.MainWindow())
            {
                var grid = Control<DataGridView>(frm, "dgvFaxConfigMappings");
                // The delete handler acts on the selected row and removes it from the grid and
                // from the store.
                grid.Rows[0].Selected = true;
                GuiApp.Click(frm, "btnFaxConfigMappingDelete_Click");
                Assert.Equal(0, grid.Rows.Count);
            }
            Assert.Null(DalController.FaxConfigOutboundMappingGetByMappingValue("S-1-5-21-1001"));
        }

        [Fact]
        public void DeviceDialog_RefusesABadIp_AndSavesTheDeviceThatTheTabDeletes()
        {
            GuiApp.Start();
            NewFaxConfig("Default");
            var add = new frmDeviceConfig(Guid.Empty);
            GuiApp.Answer(() => GuiApp.Click(add, "btnFaxConfigLookup_Click"), DialogResult.OK, Pick<frmFaxConfigOutboundLookup>("dgvFaxConfigOutbound", "Description", "Default"));
            Control<TextBox>(add, "txtName").Text = "mfp-2";
            var ip = Control<TextBox>(add, "txtIp");
            ip.Text = "mfp-2.local";
            // A host name is refused; only an address given in numeric form is saved.
            Assert.Equal(new[] { "Invalid ip address" }, GuiApp.Answer(() => GuiApp.Click(add, "btnSave_Click")));
            ip.Text = "127.0.0.2";
            // No message is expected here; the device is saved with the picked fax config.
            GuiApp.Click(add, "btnSave_Click");
            Assert.Equal("Default", DalController.DeviceGetAll().Single().FaxConfigOutbound.Description);

            using (var frm = GuiApp.MainWindow())
            {
                var grid = Control<DataGridView>(frm, "dgvDeviceConfigs");
                // The HostName column shows the name typed into txtName.
                Assert.Equal("mfp-2", grid.Rows[0].Cells["HostName"].Value);
                grid.Rows[0].Selected = true;
                // Deleting the selected device from the tab removes it from the store.
                GuiApp.Click(frm, "btnConfigDeviceDelete_Click");
            }
            Assert.Empty(DalController.DeviceGetAll());
        }
    }
}
