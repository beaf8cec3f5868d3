/*
 * Handles the main form's outbound action, database archive, diagnostics and print driver tabs.
 * Event handlers read the grid and input controls, call DalController or ReportController to load
 * or store configuration, and then reload what is shown. filterDgvConfigOutboundActionConfigs
 * rebuilds the outbound action grid from a fresh full fetch each time. It narrows that fetch by
 * the hide-disabled box, the source id held in selectedOutboundActionId and the type combo, so
 * each filter handler only updates that state and calls it. Archive run hours are shown in local
 * time but stored in UTC, converted with the form's timeZoneOffset in both directions.
 */
namespace CloudFaxToolkit.Gui
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using CloudFaxToolkit.Common;
    using CloudFaxToolkit.Common.Controllers;
    using CloudFaxToolkit.Common.DAL;
    using static CloudFaxToolkit.Common.DAL.Report;
    using static CloudFaxToolkit.Common.Helpers;
    using CloudFaxToolkit.Gui.Properties;

    using SELVILOR.SDK.Common;

    public partial class frmCFT : Form
    {
        /// <summary>
        /// Applies the filters one after another to the full list, each step producing a new list,
        /// so they combine; for example, hide-disabled plus a chosen drop folder leaves only
        /// enabled configs whose SourceId is that folder's id.
        /// </summary>
        private void filterDgvConfigOutboundActionConfigs()
        {
            // Clearing the current cell before the data source is replaced means no cell from the
            // old list stays current while the grid is rebound.
            dgvConfigOutboundActionConfigs.CurrentCell = null;
            List<OutboundActionConfigView> outboundActionConfigs = ReportController.OutboundActionConfigViewGetAll();
            if (chkOutboundActionHideDisabled.Checked)
                outboundActionConfigs = outboundActionConfigs.Where(i => i.Enabled == true).ToList();
            // Guid.Empty means no source has been picked; otherwise only configs whose SourceId
            // equals the drop folder or product id chosen in btnOutboundActionSelectSource_Click
            // remain.
            if (selectedOutboundActionId != Guid.Empty)
                outboundActionConfigs = outboundActionConfigs.Where(i => i.SourceId == selectedOutboundActionId).ToList();
            // The combo text is matched against "DropFolder", "FaxLine" and "Sync", so at most one
            // of these three filters applies; "All" or any other text leaves every source type in
            // the list.
            if (cmbOutboundActionType != null && cmbOutboundActionType.SelectedItem.ToString() == "DropFolder")// DropFolder
                outboundActionConfigs = outboundActionConfigs.Where(i => i.SourceType == OutboundActionSourceType.DropFolder).ToList();
            if (cmbOutboundActionType != null && cmbOutboundActionType.SelectedItem.ToString() == "FaxLine")// FaxLine
                outboundActionConfigs = outboundActionConfigs.Where(i => i.SourceType == OutboundActionSourceType.FaxLine).ToList();
            if (cmbOutboundActionType != null && cmbOutboundActionType.SelectedItem.ToString() == "Sync")// Sync
                outboundActionConfigs = outboundActionConfigs.Where(i => i.SourceType == OutboundActionSourceType.Sync).ToList();

            // The grid is bound to a new list wrapping the filtered results, so edits to the
            // filters never change the fetched list itself.
            dgvConfigOutboundActionConfigs.DataSource = new SortableBindingList<OutboundActionConfigView>(outboundActionConfigs);
        }

        /// <summary>
        /// Reads the "Id" cell of the first selected row and parses it as a Guid, so with several
        /// rows selected only that first row is edited.
        /// </summary>
        private void btnOutboundActionConfigEdit_Click(object sender, EventArgs e)
        {
            bool validSelection = false;
            if (dgvConfigOutboundActionConfigs.SelectedRows.Count > 0)
            {
                Guid outboundActionConfigId = Guid.Empty;
                DataGridViewCell idCell = dgvConfigOutboundActionConfigs.SelectedRows[0].Cells["Id"];
                if (idCell != null &&
                    idCell.Value != null && 
                    Guid.TryParse(idCell.Value.ToString(), out outboundActionConfigId))
                {
                    validSelection = true;
                    frmOutboundActionConfig frmOutboundAction = new frmOutboundActionConfig(FormType.Edit, outboundActionConfigId);
                    // ShowDialog blocks until the edit form closes, which is why the reload on the
                    // next line runs only after the edit has finished; the reload happens whatever
                    // the dialog result is.
                    DialogResult result = frmOutboundAction.ShowDialog();//MUST BE MODAL!!!
                    loadOutboundActionConfig();
                }
            }
            // validSelection stays false when no row is selected, the Id cell is missing or empty,
            // or its value is not a Guid, and each of these cases shows the same error.
            if (!validSelection)
                System.Windows.Forms.MessageBox.Show("Editing an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Disabling sets the stored config's Enabled flag to false and saves it; the record is
        /// kept, not deleted.
        /// </summary>
        private void btnOutboundActionConfigDisable_Click(object sender, EventArgs e)
        {
            bool validSelection = false;
            if (dgvConfigOutboundActionConfigs.SelectedRows.Count > 0)
            {
                Guid outboundActionConfigId = Guid.Empty;
                DataGridViewCell idCell = dgvConfigOutboundActionConfigs.SelectedRows[0].Cells["Id"];
                if (
                    (idCell != null) &&
                    (idCell.Value != null) &&
                    (Guid.TryParse(idCell.Value.ToString(), out outboundActionConfigId)))
                {
                    OutboundActionConfig outboundActionConfig = DalController.OutboundActionConfigGetById(outboundActionConfigId);
                    // A Guid that no longer matches a stored config leaves validSelection false,
                    // so the user sees the selection error instead of a silent no-op.
                    if (outboundActionConfig != null)
                    {
                        outboundActionConfig.Enabled = false;
                        DalController.OutboundActionConfigUpdate(outboundActionConfig);
                        loadOutboundActionConfig();
                        validSelection = true;
                    }
                }
            }
            if (!validSelection)
                System.Windows.Forms.MessageBox.Show("Disabling an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnOutboundActionConfigRefresh_Click(object sender, EventArgs e)
        {
            loadOutboundActionConfig();
        }

        /// <summary>
        /// A source id picked under the previous type belongs to a different kind of source, so it
        /// is cleared before the grid is filtered again.
        /// </summary>
        private void cmbOutboundActionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtOutboundActionSourceDescription.Text = "";
            selectedOutboundActionId = Guid.Empty;
            setOutboundActionFilterControls();

            filterDgvConfigOutboundActionConfigs();
        }

        /// <summary>
        /// "All" and "Sync" hide the source picker and its label, text box and clear button; any
        /// other selection, including no selection, shows them.
        /// </summary>
        private void setOutboundActionFilterControls()
        {
            if (cmbOutboundActionType.SelectedItem != null &&
                (cmbOutboundActionType.SelectedItem.ToString() == "All" || cmbOutboundActionType.SelectedItem.ToString() == "Sync"))
            {
                btnOutboundActionClearFilter.Visible = false;
                btnOutboundActionSelectSource.Visible = false;
                lblOutboundActionSource.Visible = false;
                txtOutboundActionSourceDescription.Visible = false;
            }
            else
            {
                btnOutboundActionClearFilter.Visible = true;
                btnOutboundActionSelectSource.Visible = true;
                lblOutboundActionSource.Visible = true;
                txtOutboundActionSourceDescription.Visible = true;
            }

            // The label reads Fax Line only for "FaxLine"; every other selection falls back to the
            // Drop Folder caption.
            if (cmbOutboundActionType.SelectedItem != null && cmbOutboundActionType.SelectedItem.ToString() == "FaxLine")
                lblOutboundActionSource.Text = "  Fax Line";
            else
                lblOutboundActionSource.Text = "Drop Folder";
        }

        /// <summary>
        /// Opens the product lookup for "FaxLine" or the drop folder lookup for "DropFolder"; other
        /// types open nothing.
        /// </summary>
        private void btnOutboundActionSelectSource_Click(object sender, EventArgs e)
        {
            if (cmbOutboundActionType.SelectedItem.ToString() == "FaxLine")
            {
                frmProductCacheLookup frmProductCacheLookup = new frmProductCacheLookup(null, null, null);
                // If the user cancels, the text box and selectedOutboundActionId keep their
                // previous values, and the grid is still refiltered below.
                if (frmProductCacheLookup.ShowDialog() == DialogResult.OK)
                {
                    txtOutboundActionSourceDescription.Text = frmProductCacheLookup.SelectedProduct.Name.ToString();
                    selectedOutboundActionId = frmProductCacheLookup.SelectedProduct.Id;
                }
            }
            if (cmbOutboundActionType.SelectedItem.ToString() == "DropFolder")
            {
                frmDropFolderConfigLookup frmDropFolderConfigLookup = new frmDropFolderConfigLookup();
                if(frmDropFolderConfigLookup.ShowDialog() == DialogResult.OK)
                {
                    txtOutboundActionSourceDescription.Text = frmDropFolderConfigLookup.SelectedDropFolderConfig.Description;
                    selectedOutboundActionId = frmDropFolderConfigLookup.SelectedDropFolderConfig.Id;
                }
            }
            filterDgvConfigOutboundActionConfigs();
        }

        /// <summary>
        /// Only the source filter is reset here; the chosen type and the hide-disabled box stay in
        /// effect.
        /// </summary>
        private void btnOutboundActionClearFilter_Click(object sender, EventArgs e)
        {
            txtOutboundActionSourceDescription.Text = "";
            selectedOutboundActionId = Guid.Empty;
            filterDgvConfigOutboundActionConfigs();
        }

        private void chkOutboundActionHideDisabled_CheckedChanged(object sender, EventArgs e)
        {
            filterDgvConfigOutboundActionConfigs();
        }

        private void chkPurgeEnabled_CheckedChanged(object sender, EventArgs e)
        {
            setDbArchiveControls();
        }

        /// <summary>
        /// Purge controls follow the purge box alone, while the archive connection string, its
        /// label and both archive buttons need purge and archive both checked. For example, purge
        /// off with archive on hides the archive box and all connection controls.
        /// </summary>
        private void setDbArchiveControls()
        {
            nudRetentionDays.Visible = this.chkPurgeEnabled.Checked;
            this.chkArchiveEnabled.Visible = this.chkPurgeEnabled.Checked;
            nudRetentionDays.Visible = this.chkPurgeEnabled.Checked;
            this.lblDbPurgeRetention.Visible = this.chkPurgeEnabled.Checked;
            this.lblDbPurgeTimeToRun.Visible = this.chkPurgeEnabled.Checked;
            this.txtPurgeTimeToRun.Visible = this.chkPurgeEnabled.Checked;
            this.lblDbPurgeTimeToRunMinutes.Visible = this.chkPurgeEnabled.Checked;
            this.txtPurgeTimeToRunEnd.Visible = this.chkPurgeEnabled.Checked;
            this.lblDbPurgeRunEndMinutes.Visible = this.chkPurgeEnabled.Checked;

            this.txtArchiveConnectionString.Visible = this.chkPurgeEnabled.Checked && this.chkArchiveEnabled.Checked;
            this.lblDbPurgeSqlCnn.Visible = this.chkPurgeEnabled.Checked && this.chkArchiveEnabled.Checked;
            this.btnTestArchive.Visible = this.chkPurgeEnabled.Checked && this.chkArchiveEnabled.Checked;
            this.btnArchiveConnectionStringBuild.Visible = this.chkPurgeEnabled.Checked && this.chkArchiveEnabled.Checked;
        }

        private void chkArchiveEnabled_CheckedChanged(object sender, EventArgs e)
        {
            setDbArchiveControls();
        }

        /// <summary>
        /// When no archive config is stored, a new ArchiverConfig supplies the shown values; the
        /// purge box itself is not set here.
        /// </summary>
        private void loadArchiveConfig()
        {
            ArchiverConfig archiverConfig = DalController.ArchiverConfigGet() ?? new ArchiverConfig();

            chkArchiveEnabled.Checked = archiverConfig.isArchive;
            txtArchiveConnectionString.Text = archiverConfig.ConnectionString;
            nudRetentionDays.Value = archiverConfig.RetentionDays;

            // Stored hours are UTC; adding timeZoneOffset turns them into local hours for display,
            // and one subtraction or addition of 24 wraps past midnight. For example, a stored
            // start of 22 with an offset of 3 gives 25, which is shown as 1, and a stored 1 with
            // an offset of -5 gives -4, which is shown as 20.
            int startHour = archiverConfig.MilitaryTimeHourStartUtc + timeZoneOffset;
            if (startHour > 23)
                startHour = startHour - 24;
            else if (startHour < 0)
                startHour = startHour + 24;

            int endHour = archiverConfig.MilitaryTimeHourEndUtc + timeZoneOffset;
            if (endHour > 23)
                endHour = endHour - 24;
            else if (endHour < 0)
                endHour = endHour + 24;

            txtPurgeTimeToRun.Text = startHour.ToString();
            txtPurgeTimeToRunEnd.Text = endHour.ToString();

            // Setting Checked above raises CheckedChanged only when the value actually changes, so
            // visibility is applied explicitly here to match the loaded state in every case.
            setDbArchiveControls();
        }

        /// <summary>
        /// Builds a fresh ArchiverConfig from the controls instead of editing the stored one, so
        /// any field not assigned here is saved with that class's default value.
        /// </summary>
        private void saveArchiveConfig()
        {
            ArchiverConfig archiverConfig = new ArchiverConfig();

            archiverConfig.isArchive = chkArchiveEnabled.Checked;
            archiverConfig.ConnectionString = txtArchiveConnectionString.Text;
            archiverConfig.RetentionDays = (int)nudRetentionDays.Value;

            // This undoes the conversion in loadArchiveConfig: the local hour minus timeZoneOffset
            // gives the UTC hour, and one addition or subtraction of 24 wraps past midnight. For
            // example, a local 1 with an offset of 3 gives -2, which is stored as 22, and a local
            // 20 with an offset of -5 gives 25, which is stored as 1. int.Parse throws on
            // empty or non-numeric text, so the hour boxes must hold whole numbers before saving.
            int startHour = int.Parse(txtPurgeTimeToRun.Text) - timeZoneOffset;
            if (startHour < 0)
                startHour = startHour + 24;
            else if (startHour > 23)
                startHour = startHour - 24;

            int endHour = int.Parse(txtPurgeTimeToRunEnd.Text) - timeZoneOffset;
            if (endHour < 0)
                endHour = endHour + 24;
            else if (endHour > 23)
                endHour = endHour - 24;
            
            archiverConfig.MilitaryTimeHourStartUtc = startHour;
            archiverConfig.MilitaryTimeHourEndUtc = endHour;

            // The archive config records the DAL type the application is currently running with.
            archiverConfig.ArchiverDalType = AppConfig.DalType;

            // The stored config is read again only to choose between inserting a first record and
            // updating the existing one.
            if (DalController.ArchiverConfigGet() == null)
                DalController.ArchiverConfigInsert(archiverConfig);
            else
                DalController.ArchiverConfigUpdate(archiverConfig);
        }

        /// <summary>
        /// For the SQL DAL a connection builder dialog supplies the string; any other DAL type
        /// picks a file and builds a "data source" string around its path.
        /// </summary>
        private void btnArchiveConnectionStringBuild_Click(object sender, EventArgs e)
        {
            if (AppConfig.DalType == DalType.SQL)
            {
                frmArchiveConnectionBuilder frm = new frmArchiveConnectionBuilder();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.txtArchiveConnectionString.Text = frm.ConnectionString;
                }
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "db";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The text box receives the path before any file is written, so it holds the
                    // chosen path even if copying the blank database fails.
                    this.txtArchiveConnectionString.Text = "data source = '" + saveFileDialog.FileName + "'";
                    // A file that already exists is left untouched; only a new path gets the blank
                    // SQLite database from the application resources, giving the archive an empty
                    // database to start from.
                    if (!File.Exists(saveFileDialog.FileName))
                    {
                        try
                        {
                            File.WriteAllBytes(saveFileDialog.FileName, Properties.Resources.SQLiteBlankDb);
                        }
                        catch
                        {
                            MessageBox.Show("Error copying SQLite database to location specified.");
                        }
                    }
                }
            }
        }

        private void btnTestArchive_Click(object sender, EventArgs e)
        {
            if (testArchiveConnection(txtArchiveConnectionString.Text))
                MessageBox.Show("Archive connection test was successful.");
            else
                MessageBox.Show("Archive connection test failed.");
        }

        /// <summary>
        /// Returns false when the chosen DAL's TestConnection hands back an exception or when
        /// construction or the test throws; true is returned only when neither happens.
        /// </summary>
        private bool testArchiveConnection(string connectionString)
        {
            if (AppConfig.DalType == DalType.SQL)
            {
                try
                {
                    DalSql dalSql = new DalSql(connectionString, false);
                    Exception exception = dalSql.TestConnection(connectionString);
                    if (exception != null)
                        return false;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    DalFileNew dalFile = new DalFileNew(connectionString, false);
                    Exception exception = dalFile.TestConnection(connectionString);
                    if (exception != null)
                        return false;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Asks for confirmation, then a zip path, and passes DiagnosticsController a start time
        /// counted back from now in UTC.
        /// </summary>
        private void btnCreateDiagnosticsFile_Click(object sender, EventArgs e)
        {
            DialogResult warningDialog = MessageBox.Show("Creating this diagnostic file may take several minutes, depending on database size. Do you wish to continue?",
                                                         "Warning",
                                                         MessageBoxButtons.YesNo);

            if (warningDialog != DialogResult.Yes)
                return;

            //Continue to save file dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Zip Files (*.zip)|*.zip";
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "zip";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string filePath = saveFileDialog.FileName;
                    // The numeric box holds a day count, so a value of 7 gives the current UTC
                    // time minus 7 days as the start of the diagnostic data.
                    DateTime fromDateTimeUtc = DateTime.UtcNow.AddDays(-1 * double.Parse(nudDiagnosticsDays.Value.ToString()));
                    DiagnosticsController.CreateDiagnosticFile(filePath, fromDateTimeUtc);
                    MessageBox.Show("Diagnostic zip file successfully created at " + saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    // Any failure while building the file is reported with the exception's message
                    // and the dialog stays open for another try.
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        private void lnkSupportEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link label's own text is used as the address, so the mail client opens addressed
            // to whatever the label shows.
            System.Diagnostics.Process.Start("mailto:" + lnkSupportEmail.Text);
        }

        /// <summary>
        /// Starts from the stored print driver config, or a new one if none exists, and overwrites
        /// only the fields edited on this tab.
        /// </summary>
        private void btnPrintDriverConfigSave_Click(object sender, EventArgs e)
        {
            PrintDriverConfig config = DalController.PrintDriverConfigGet() ?? new PrintDriverConfig();

            config.AttachmentPath.FullPath = txtPrintDriverAttachmentPath.Text;
            config.AttachmentPath.PurgeActive = chkPrintDriverPurgeEnabled.Checked;
            // The form edits days but the config stores seconds, so 2 days becomes 24 * 60 * 60 *
            // 2 = 172800.
            config.AttachmentPath.PurgeFileAgeSecs = 24 * 60 * 60 * (int)numPrintDriverPurgeAgeDays.Value;
            config.IsEnabled = chkPrintDriverEnabled.Checked;
            config.GetResults = chkPrintDriverGetFaxResults.Checked;

            try
            {
                // The config is fetched again to decide between a first insert and an update of
                // the existing record.
                if (DalController.PrintDriverConfigGet() == null)
                    DalController.PrintDriverConfigInsert(config);
                else
                    DalController.PrintDriverConfigUpdate(config);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing Print Driver Client Config.");
                LogController.LogError("Print Driver Config",
                                       "Error writing Print Driver Client Config. " + ex.Message,
                                       LogSeverity.Error,
                                       LogVerbocity.Verbose,
                                       LoggerType.Default);
                // Returning here keeps the success message from appearing after a failed write;
                // the error is shown and also logged.
                return;
            }

            MessageBox.Show("Successfully saved Print Driver Client settings.");
        }

        /// <summary>
        /// Fills the print driver controls from the stored config, or from a new config's defaults
        /// when none is stored.
        /// </summary>
        private void loadPrintDriverConfig()
        {
            PrintDriverConfig config = DalController.PrintDriverConfigGet() ?? new PrintDriverConfig();

            txtPrintDriverAttachmentPath.Text = config.AttachmentPath.FullPath;
            chkPrintDriverPurgeEnabled.Checked = config.AttachmentPath.PurgeActive;
            // Seconds go back to days with integer division, so 172800 gives 2 and 100000 gives 1,
            // dropping any part day.
            numPrintDriverPurgeAgeDays.Value = config.AttachmentPath.PurgeFileAgeSecs / 60 / 60 / 24; 
            chkPrintDriverEnabled.Checked = config.IsEnabled;
            chkPrintDriverGetFaxResults.Checked = config.GetResults;
        }

        private void btnPrintDriverAttachmentBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtPrintDriverAttachmentPath.Text = dialog.SelectedPath;
            }
        }

        private void btnPrintDriverConfigRefresh_Click(object sender, EventArgs e)
        {
            loadPrintDriverConfig();
        }

        /// <summary>
        /// Every non-null validator in _validators is disposed on each call, whatever the disposing
        /// flag; the designer components are disposed only when disposing is true, and base
        /// disposal runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (KeyValuePair<string, Validator> item in _validators)
            {
                if (item.Value != null)
                {
                    item.Value.Dispose();
                }
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
