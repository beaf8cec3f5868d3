using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using static CloudFaxToolkit.Common.DAL.Report;
using static CloudFaxToolkit.Common.Helpers;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Gui
{
    public partial class frmCFT : Form
    {
        /// <summary>
        /// The checks only apply when purging is enabled. The archive connection is tested only if
        /// archiving is also on. Both purge hours must parse as integers in the range 0 to 23, and
        /// any failure shows a message and blocks the save.
        /// </summary>
        private bool HandleArchiverCheck()
        {
            if (chkPurgeEnabled.Checked)
            {
                if (chkArchiveEnabled.Checked)
                {
                    if (!testArchiveConnection(txtArchiveConnectionString.Text))
                    {
                        MessageBox.Show("Save failed - archiver connection failed.");
                        return false;
                    }
                }

                // The same variable is reused for the end hour. Only the validity of each value
                // matters here, not the parsed number.
                int hour;
                if (!Int32.TryParse(txtPurgeTimeToRun.Text, out hour) || hour < 0 || hour > 23)
                {
                    MessageBox.Show("Save failed - invalid Database Purge run time.");
                    return false;
                }
                if (!Int32.TryParse(txtPurgeTimeToRunEnd.Text, out hour) || hour < 0 || hour > 23)
                {
                    MessageBox.Show("Save failed - invalid Database Purge end run time.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The handler for the btn config api test click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnConfigApiTest_Click(object sender, EventArgs e)
        {
            if (HandleConfigTest())
            {
                MessageBox.Show("Api admin credentials check: success\nModule license check: success", "Success", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The handler for the btn config refresh click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnConfigRefresh_Click(object sender, EventArgs e)
        {
            // Main config
            loadConfig();
            // Errors are cleared after reloading so stale validation marks do not show against
            // freshly loaded values.
            _validators[VALIDATOR_CONFIG].ClearErrors();
        }

        /// <summary>
        /// The handler for the btn config save click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnConfigSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Test API admin credentials
                if (!HandleConfigTest()) { return; }

                // Determine if API user changed
                var apiUserChanged = false;

                // The config is built entirely from the form. Whatever is on screen is what gets
                // inserted or updated.
                var config = new Config
                {
                    WfApiUser = txtConfigApiUser.Text,
                    WfApiPassword = txtConfigApiPassword.Text,
                    WfAPIEncoding = cmbConfigApiEncoding.Text,
                    WfApiEndpointUrl = txtConfigApiUrl.Text,
                    AllowedSenderSyncModuleEnabled = chkConfigAdEmailSenderSyncEnable.Checked,
                    UserSyncModuleEnabled = chkConfigAdUserSyncEnable.Checked,
                    DropFoldersEnabled = chkConfigDropFolderEnable.Checked,
                    HighAvailabilityModeEnabled = chkConfigHaEnable.Checked,
                    InboundEnabled = chkConfigInboundEnable.Checked,
                    CheckOutboundResultsEnabled = chkConfigOutboundResultsEnable.Checked,
                    SyncOutboundFaxesEnabled = chkConfigOutboundSync.Checked,
                    InstanceName = txtInstanceName.Text,
                    DbPurgeEnabled = chkPurgeEnabled.Checked
                };

                // A null result means no config row exists yet, so this is the first save and the
                // row is inserted instead of updated.
                var existingConfig = DalController.ConfigGet();
                if (existingConfig == null)
                {
                    DalController.ConfigInsert(config);
                    // A first save counts as an API user change, so the application restarts below
                    // and reloads its cache with the new credentials.
                    apiUserChanged = true;
                }
                else
                {
                    DalController.ConfigUpdate(config);
                    // The user name is the only field compared. A password-only change does not
                    // trigger the restart.
                    if (existingConfig.WfApiUser != config.WfApiUser)
                        apiUserChanged = true;
                }

                // Update application cache
                AppConfig.DalConfig = config;

                // Handle archiver config
                saveArchiveConfig();

                // Update caching application config
                CacheProcessController.SetAppConfigCaching();

                // Mark that restart is needed
                lblRestartRequired.Visible = true;

                MessageBox.Show("Configuration successfully saved. Changes to enabled modules requires a service restart on all nodes.", "Config Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The restart comes last, after the row, the app cache, the archiver config and
                // the caching config have all been written, so the restarted process loads the new
                // values.
                if (apiUserChanged)
                {
                    MessageBox.Show("Changing the API admin credentials requires this configuration application to restart to reload cache - restarting application.");
                    Application.Restart();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving configuration: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The event that handles the loading of the inbound configuration.
        /// </summary>
        private void loadInboundConfig()
        {
            InboundConfig config;
            try
            {
                config = DalController.InboundConfigGet() ?? new InboundConfig();

                // Inbound temp folder
                txtInboundTempFullPath.Text = config.InboundTemp.FullPath;
                // Integer division truncates to whole days: 172800 seconds gives 2, and 100000
                // gives 1. The empty catch lets loading continue if the value falls outside the
                // control's Minimum to Maximum range, where NumericUpDown throws.
                try { numInboundTempPurgeAgeDays.Value = (decimal)(config.InboundTemp.PurgeFileAgeSecs / 86400); }
                catch { }

                // Inbound fax unrouted
                txtInboundUnroutedFullPath.Text = config.InboundUnroutedFullPath;
                chkInboundTempPurgeActive.Checked = config.InboundTemp.PurgeActive;

                txtInboundWfApiUser.Text = config.WfApiUser;
                txtInboundWfApiPassword.Text = config.WfApiPassword;

                // The checkbox and the date picker are kept in step: the picker is only enabled
                // when a sync start date is stored.
                chkInboundSetSyncDate.Checked = dtpInboundStart.Enabled = config.DownloadAfterUtc.HasValue;
                if (config.DownloadAfterUtc.HasValue)
                {
                    // The local offset is rounded to whole hours before it is added to the stored
                    // UTC time. Convert.ToInt32 rounds half to even, so a +5:30 zone gives 6 and a
                    // +4:30 zone gives 4.
                    var offset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);
                    dtpInboundStart.Value = config.DownloadAfterUtc.Value.AddHours(offset);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading outbound configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnBrowseInboundTempPath control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseInboundTempPath_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();

            var res = fbd.ShowDialog();
            if (res == DialogResult.OK)
            {
                txtInboundTempFullPath.Text = fbd.SelectedPath;
                // The field is revalidated after browsing so the required-field error clears once
                // a path is chosen.
                _validators[VALIDATOR_INBOUND_CONFIG].Validate(txtInboundTempFullPath);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnInboundConfigRefresh control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnInboundConfigRefresh_Click(object sender, EventArgs e)
        {
            loadInboundConfig();
            // The reload replaces edited values with the stored ones, so old validation errors are
            // cleared.
            _validators[VALIDATOR_INBOUND_CONFIG].ClearErrors();
        }

        /// <summary>
        /// Handles the Click event of the btnInboundConfigSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnInboundConfigSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_validators[VALIDATOR_INBOUND_CONFIG].ValidateWithMessageBox("Complete all required fields", "Missing Required Fields"))
                {
                    return;
                }

                // Days are stored as seconds, for example 3 days becomes 259200. The (int) cast
                // drops any fraction of the control's decimal value.
                var config = new InboundConfig
                {
                    InboundTemp = { FullPath = txtInboundTempFullPath.Text, PurgeFileAgeSecs = ((int)numInboundTempPurgeAgeDays.Value * 86400), PurgeActive = chkInboundTempPurgeActive.Checked },
                    InboundUnroutedFullPath = txtInboundUnroutedFullPath.Text,
                    WfApiUser = txtInboundWfApiUser.Text,
                    WfApiPassword = txtInboundWfApiPassword.Text
                };
                // The displayed local time is shifted back to UTC by subtracting the offset in
                // hours. When the box is unchecked, null clears any stored start date.
                if (chkInboundSetSyncDate.Checked) { config.DownloadAfterUtc = dtpInboundStart.Value.AddHours(timeZoneOffset * -1); }
                else { config.DownloadAfterUtc = null; }

                // This counts the faxes that would be synced with the new credentials and start
                // date, so the user can confirm before saving.
                var cnt = FaxController.GetFaxStateCount(
                            config.WfApiUser,
                            config.WfApiPassword,
                            Direction.Sent,
                            AppConfig.DalConfig.ApplicationName,
                            ApplicationState.PendingNotification,
                            config.DownloadAfterUtc,
                            null,
                            true);

                DialogResult res;
                // A result of -1 means the count could not be obtained. The user may still choose
                // to save.
                if (cnt == -1)
                {
                    res = MessageBox.Show("Unable to check how many faxes will sync with this configuration."
                           + "  Do you still want to save the configuration?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else
                {
                    res = MessageBox.Show($"There are {cnt:N0} outbound faxes will be synced.  Do you want to save this configuration?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }

                if (res == DialogResult.Yes)
                {
                    // The row is re-read at save time to decide between insert and update. Nothing
                    // is written unless the user answers Yes.
                    if (DalController.InboundConfigGet() == null)
                        DalController.InboundConfigInsert(config);
                    else
                        DalController.InboundConfigUpdate(config);

                    MessageBox.Show("Inbound configuration successfully saved. Changes to this configuration requires a service restart on all nodes.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving outbound configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnBrowseInboundUnroutedPath control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseInboundUnroutedPath_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();

            var res = fbd.ShowDialog();
            if (res == DialogResult.OK)
            {
                txtInboundUnroutedFullPath.Text = fbd.SelectedPath;
                _validators[VALIDATOR_INBOUND_CONFIG].Validate(txtInboundUnroutedFullPath);
            }
        }
        /// <summary>
        /// The handler for the btn config inbound api test click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnConfigInboundApiTest_Click(object sender, EventArgs e)
        {
            // Keeps the saved global config so it can be put back after the test. The API init and
            // check steps read AppConfig.DalConfig, so the test swaps in a temporary config
            // holding the inbound credentials. The restore after the catch runs both on success
            // and after an exception. The validation return below exits before the swap, so there
            // is nothing to restore at that point.
            var origConfig = AppConfig.DalConfig;
            try
            {
                if (!_validators[VALIDATOR_INBOUND_CONFIG].Validate(txtInboundWfApiUser, txtInboundWfApiUser))
                {
                    return;
                }

                var newconfig = new Config
                {
                    WfApiUser = txtInboundWfApiUser.Text,
                    WfApiPassword = txtInboundWfApiPassword.Text,
                    WfAPIEncoding = origConfig.WfAPIEncoding,
                    WfApiEndpointUrl = origConfig.WfApiEndpointUrl
                };

                // The inbound credentials must be in the global config before the Step3 to Step5
                // calls run. Encoding and endpoint come from the saved config because only the
                // user and password differ.
                AppConfig.DalConfig = newconfig;

                // The checks short-circuit in order: the API is initialised, then checked, then
                // authenticated, and the first failure skips the rest.
                if (AppConfig.Step3_InitApi() && AppConfig.Step4_CheckApi() && AppConfig.Step5_CheckApiAuth())
                {
                    MessageBox.Show("API inbound credentials test was successful.");
                }
                else
                    MessageBox.Show("API inbound credentials test failed.");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error checking Api inbound credentials: " + ex.Message);
            }

            // Reset application cache
            AppConfig.DalConfig = origConfig;
        }

        /// <summary>
        /// Keeps the date picker enabled only while the start-date checkbox is checked.
        /// </summary>
        private void chkSetSyncDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpInboundStart.Enabled = chkInboundSetSyncDate.Checked;
        }
        /// <summary>
        /// The event that handles the loading of the outbound configuration.
        /// </summary>
        private void loadOutboundConfig()
        {
            OutboundConfig config;
            config = DalController.OutboundConfigGet() ?? new OutboundConfig();

            txtOutboundTempFullPath.Text = config.OutboundTempFolder.FullPath;
            chkOutboundTempPurgeActive.Checked = config.OutboundTempFolder.PurgeActive;
            try
            {
                numOutboundTempPurgeAgeDays.Value = (decimal)(config.OutboundTempFolder.PurgeFileAgeSecs / 86400);
            }
            catch { }
        }

        /// <summary>
        /// Handles the Click event of the btnOutboundConfigSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOutboundConfigSave_Click(object sender, EventArgs e)
        {
            if (!_validators[VALIDATOR_OUTBOUND_CONFIG].ValidateWithMessageBox("Complete all required fields", "Missing Required Fields"))
            {
                return;
            }

            // The existing row is loaded and only its temp folder fields are overwritten, so any
            // other stored outbound settings are kept.
            var config = DalController.OutboundConfigGet() ?? new OutboundConfig();
            config.OutboundTempFolder.FullPath = txtOutboundTempFullPath.Text;
            config.OutboundTempFolder.PurgeActive = chkOutboundTempPurgeActive.Checked;
            config.OutboundTempFolder.PurgeFileAgeSecs = ((int)numOutboundTempPurgeAgeDays.Value * 86400);

            // A second read decides whether the row is inserted or updated.
            if (DalController.OutboundConfigGet() == null)
                DalController.OutboundConfigInsert(config);
            else
                DalController.OutboundConfigUpdate(config);

            MessageBox.Show("Outbound configuration successfully saved. Changes to this configuration requires a service restart on all nodes.");
        }

        /// <summary>
        /// The handler for the btn outbound config refresh click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOutboundConfigRefresh_Click(object sender, EventArgs e)
        {
            loadOutboundConfig();
            _validators[VALIDATOR_OUTBOUND_CONFIG].ClearErrors();
        }

        /// <summary>
        /// Handles the Click event of the btnBrowseOutboundTempPath control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseOutboundTempPath_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();

            var res = fbd.ShowDialog();
            if (res == DialogResult.OK)
            {
                txtOutboundTempFullPath.Text = fbd.SelectedPath;
                _validators[VALIDATOR_OUTBOUND_CONFIG].Validate(txtOutboundTempFullPath);
            }
        }

        /// <summary>
        /// The event that handles the loading of the fax action configurations.
        /// </summary>
        private void loadInboundActionConfig()
        {
            filterDgvConfigInboundActionConfigs();
            // The Id column only exists once the grid is bound, so it is hidden after filtering.
            // It stays in the grid because the edit and disable handlers read it.
            dgvConfigInboundActionConfigs.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Handles the click event for the add button in the 'Fax Actions' section of Config tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInboundActionConfigAdd_Click(object sender, EventArgs e)
        {
            // Guid.Empty tells the dialog to create a new action. The list is reloaded whatever
            // the dialog result.
            var add = new frmInboundActionConfig(Guid.Empty);
            add.ShowDialog();
            loadInboundActionConfig();
        }

        /// <summary>
        /// Handles the click event for the edit button in the 'Fax Actions' section of Config tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInboundActionConfigEdit_Click(object sender, EventArgs e)
        {
            if (dgvConfigInboundActionConfigs.SelectedRows.Count > 0)
            {
                Guid id = Guid.Empty;
                var c = dgvConfigInboundActionConfigs.SelectedRows[0].Cells["Id"];
                // Only a row whose Id cell parses as a Guid can be edited. Anything else falls
                // through to the error message.
                if (c != null && c.Value != null && Guid.TryParse(c.Value.ToString(), out id))
                {
                    var add = new frmInboundActionConfig(id);
                    add.ShowDialog();
                    loadInboundActionConfig();
                    return;
                }
            }
            MessageBox.Show("Editing an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles the click event for the 'De-activate' button in the 'Fax Actions' section of Config tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInboundActionConfigDisable_Click(object sender, EventArgs e)
        {
            if (dgvConfigInboundActionConfigs.SelectedRows.Count > 0)
            {
                Guid id = Guid.Empty;
                var c = dgvConfigInboundActionConfigs.SelectedRows[0].Cells["Id"];
                if (c != null && c.Value != null && Guid.TryParse(c.Value.ToString(), out id))
                {
                    // A null result means the row is no longer in the database, which is reported
                    // the same way as a bad selection.
                    var config = DalController.InboundActionConfigGetById(id);
                    if (config != null)
                    {
                        // Disabling only clears the Enabled flag; the record itself stays in the
                        // database.
                        config.Enabled = false;
                        DalController.InboundActionConfigUpdate(config);
                        loadInboundActionConfig();
                        return;
                    }
                }
            }
            MessageBox.Show("Disabling an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles the click event for the refresh button in the 'Fax Actions' section of Config tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInboundActionConfigRefresh_Click(object sender, EventArgs e)
        {
            loadInboundActionConfig();
        }

        /// <summary>
        /// Handles the click event for the 'Fax Actions' section 'Apply Filter' button in the Config tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInboundActionConfigsFilter_Click(object sender, EventArgs e)
        {
            filterDgvConfigInboundActionConfigs();
        }

        /// <summary>
        /// Handles the checked changed event for the 'Fax Actions' section disabled filter check box in Config tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkInboundActionsConfigFilterDisabled_CheckedChanged(object sender, EventArgs e)
        {
            filterDgvConfigInboundActionConfigs();
        }

        /// <summary>
        /// Used to load the fax actions, but with a filter string for fax number and whether disabled faxes should be shown.
        /// </summary>
        private void filterDgvConfigInboundActionConfigs()
        {
            // The current cell is cleared before rebinding so the grid does not keep a current
            // cell that points into the list being replaced.
            dgvConfigInboundActionConfigs.CurrentCell = null;

            var query = ReportController.InboundActionConfigViewGetAll();
            // Filtering only happens when the text is non-blank after trimming. The match itself
            // is a case-insensitive substring search on the fax number.
            if (txtConfigInboundActionConfigFaxNumberFilter.Text.Trim().Length > 0)
                query = query.Where(i => i.FaxNumber.IndexOf(txtConfigInboundActionConfigFaxNumberFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            // When the box is checked, only enabled actions are shown.
            if (chkInboundActionsConfigFilterDisabled.Checked)
                query = query.Where(i => i.Enabled).ToList();

            // The list is wrapped in SortableBindingList so the grid columns can be sorted.
            dgvConfigInboundActionConfigs.DataSource = new SortableBindingList<InboundActionConfigView>(query);
        }

        /// <summary>
        /// The event that handles the loading of the outbound smtp client configuration.
        /// </summary>
        private void loadSmtpClientConfig()
        {
            try
            {
                // The enum values are bound before SelectedItem is set, so the stored auth type
                // exists in the list.
                cmbConfigInboundSmtpAuthType.DataSource = Enum.GetValues(typeof(SmtpClientConfig.SMTPAuthType));

                var config = DalController.SmtpClientConfigGet() ?? new SmtpClientConfig();

                txtConfigInboundSmtpServer.Text = config.SmtpServer;
                txtConfigInboundSmtpPort.Text = config.Port.ToString();
                txtConfigInboundSmtpUser.Text = config.UserName;
                txtConfigInboundSmtpPassword.Text = config.Password;
                chkConfigInboundSmtpUseSsl.Checked = config.UseSSL;
                cmbConfigInboundSmtpAuthType.SelectedItem = config.AuthType;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading outbound smtp client configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Saves the smtp client configuration and the email message configuration.
        /// </summary>
        private void btnConfigInboundSmtpSave_Click(object sender, EventArgs e)
        {
            if (!_validators[VALIDATOR_SMTP_SETTINGS].Validate())
            {
                return;
            }

            try
            {
                // Int32.Parse throws on a non-numeric port. The catch below reports the error and
                // stops the save.
                var config = new SmtpClientConfig
                {
                    SmtpServer = txtConfigInboundSmtpServer.Text,
                    Port = Int32.Parse(txtConfigInboundSmtpPort.Text),
                    UserName = txtConfigInboundSmtpUser.Text,
                    Password = txtConfigInboundSmtpPassword.Text,
                    UseSSL = chkConfigInboundSmtpUseSsl.Checked,
                    AuthType = (SmtpClientConfig.SMTPAuthType)cmbConfigInboundSmtpAuthType.SelectedItem
                };

                // Custom user and password authentication requires both values. Other auth types
                // may leave them empty.
                if (config.AuthType == SmtpClientConfig.SMTPAuthType.ConfiguredCredentials)
                {
                    if (String.IsNullOrEmpty(config.UserName))
                    {
                        MessageBox.Show("SMTP username isn't specified");
                        return;
                    }
                    if (String.IsNullOrEmpty(config.Password))
                    {
                        MessageBox.Show("SMTP password isn't specified");
                        return;
                    }
                }

                if (DalController.SmtpClientConfigGet() == null)
                    DalController.SmtpClientConfigInsert(config);
                else
                    DalController.SmtpClientConfigUpdate(config);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving outbound smtp client configuration: " + ex.Message);
                return;
            }

            // The e-mail message config is saved separately. It is only reached if the SMTP save
            // succeeded, and if it fails, the SMTP settings already written stay saved.
            try
            {
                var config = new InboundEmailMessageConfig
                {
                    Body = txtInboundEmailBody.Text,
                    FromEmailAddress = txtInboundEmailFrom.Text,
                    Subject = txtInboundEmailSubject.Text,
                    UseHtml = chkInboundEmailUseHtml.Checked
                };

                if (DalController.InboundEmailMessageConfigGet() == null)
                    DalController.InboundEmailMessageConfigInsert(config);
                else
                    DalController.InboundEmailMessageConfigUpdate(config);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving outbound email configuration: " + ex.Message);
                return;
            }

            MessageBox.Show("Successfully saved SMTP and Email settings.");
        }

        /// <summary>
        /// Refreshes Inbound smtp settings and inbound email configuration
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnConfigInboundSmtpRefresh_Click(object sender, EventArgs e)
        {
            _validators[VALIDATOR_SMTP_SETTINGS].ClearErrors();
            loadSmtpClientConfig();
            loadInboundEmailConfig();
        }

        /// <summary>
        /// The event that handles the loading of the outbound email configuration.
        /// </summary>
        private void loadInboundEmailConfig()
        {
            try
            {
                var config = DalController.InboundEmailMessageConfigGet() ?? new InboundEmailMessageConfig();
                txtInboundEmailBody.Text = config.Body;
                txtInboundEmailFrom.Text = config.FromEmailAddress;
                txtInboundEmailSubject.Text = config.Subject;
                chkInboundEmailUseHtml.Checked = config.UseHtml;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading outbound email configuration: " + ex.Message);
            }
        }
        /// <summary>
        /// The event that handles the loading of the outbound fax configurations.
        /// </summary>
        private void loadOutboundFaxConfigs()
        {
            var list = ReportController.FaxConfigOutboundViewGetAll();
            dgvConfigFaxConfigurations.DataSource =
                new SortableBindingList<FaxConfigOutboundView>(list);

            dgvConfigFaxConfigurations.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Handles the click event for the add button config fax configurations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigFaxConfigOutboundAdd_Click(object sender, EventArgs e)
        {
            frmOutboundFaxConfig addForm = new frmOutboundFaxConfig(Guid.Empty);
            // The grid is reloaded only when the dialog returns OK.
            if (addForm.ShowDialog() == DialogResult.OK)
                loadOutboundFaxConfigs();
        }

        /// <summary>
        /// Handles the click event for the edit button config fax configurations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigFaxConfigOutboundEdit_Click(object sender, EventArgs e)
        {
            if (dgvConfigFaxConfigurations.SelectedRows.Count > 0)
            {
                Guid id = Guid.Empty;
                var c = dgvConfigFaxConfigurations.SelectedRows[0].Cells["Id"];
                if (c != null && c.Value != null && Guid.TryParse(c.Value.ToString(), out id))
                {
                    frmOutboundFaxConfig addForm = new frmOutboundFaxConfig(id);
                    if (addForm.ShowDialog() == DialogResult.OK)
                        loadOutboundFaxConfigs();
                    return;
                }
            }
            MessageBox.Show("Editing an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// The event that handles the loading of the drop folder DocTypes.
        /// </summary>
        private void loadDropFolderConfigs()
        {
            var list = ReportController.DropFolderConfigViewGetAll();
            dgvConfigDropFolderConfigs.DataSource = new SortableBindingList<DropFolderConfigView>(list);

            dgvConfigDropFolderConfigs.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Handles the click event for the add button config drop folder DocTypes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDropFolderConfigAdd_Click(object sender, EventArgs e)
        {
            frmDropFolderConfig addForm = new frmDropFolderConfig(Guid.Empty);
            if (addForm.ShowDialog() == DialogResult.OK)
                loadDropFolderConfigs();
        }

        /// <summary>
        /// Handles the click event for the edit button config drop folder DocTypes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDropFolderConfigEdit_Click(object sender, EventArgs e)
        {
            Guid id = Guid.Empty;

            DataGridViewSelectedRowCollection selectedRows = dgvConfigDropFolderConfigs.SelectedRows;
            // When no row is selected, the current row is used instead. If no Id parses, id stays
            // Guid.Empty, the same value the Add button passes, so the dialog opens as a new item.
            if (selectedRows.Count == 0 )
            { 
                DataGridViewRow row = dgvConfigDropFolderConfigs.CurrentRow;
                if (row != null)
                {
                    DataGridViewCell c = row.Cells["Id"];
                    if (c != null && c.Value != null)
                    {
                        Guid.TryParse(c.Value.ToString(), out id);
                    }
                }
            }
            else
            { 
                DataGridViewCell c = dgvConfigDropFolderConfigs.CurrentRow.Cells["Id"];
                if (c != null && c.Value != null)
                {
                    Guid.TryParse(c.Value.ToString(), out id);
                }
            }
            
            frmDropFolderConfig addForm = new frmDropFolderConfig(id);
            if (addForm.ShowDialog() == DialogResult.OK)
                loadDropFolderConfigs();
        }

        /// <summary>
        /// The event that handles the loading of the fac config mappings.
        /// </summary>
        private void loadFaxConfigMappings()
        {
            var list = ReportController.FaxConfigOutboundMappingViewGetAll();
            dgvFaxConfigMappings.DataSource = new SortableBindingList<FaxConfigOutboundMappingView>(list);

            dgvFaxConfigMappings.Columns["FaxConfigOutboundId"].Visible = false;
        }

        /// <summary>
        /// Handles the click event for the add button in the fax config mappings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaxConfigMappingAdd_Click(object sender, EventArgs e)
        {
            frmFaxConfigMapping add = new frmFaxConfigMapping();
            if (add.ShowDialog() == DialogResult.OK)
                loadFaxConfigMappings();
        }

        /// <summary>
        /// Handles the click event for the edit button in the fax config mappings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaxConfigMappingUpdate_Click(object sender, EventArgs e)
        {
            if (dgvFaxConfigMappings.SelectedRows.Count > 0)
            {
                // Mappings are identified by their MappingValue, not a Guid Id, for both editing
                // and deleting.
                var c = dgvFaxConfigMappings.SelectedRows[0].Cells["MappingValue"];
                if (c != null && c.Value != null)
                {
                    frmFaxConfigMapping add = new frmFaxConfigMapping(c.Value.ToString());
                    if (add.ShowDialog() == DialogResult.OK)
                        loadFaxConfigMappings();
                    return;
                }
            }
            MessageBox.Show("Editing an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles the click event for the delete button in the fax config mappings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaxConfigMappingDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvFaxConfigMappings.SelectedRows.Count > 0)
                {
                    var c = dgvFaxConfigMappings.SelectedRows[0].Cells["MappingValue"];
                    if (c != null && c.Value != null)
                    {
                        // Any exception during the delete is swallowed and ends in the selection
                        // error message below.
                        DalController.FaxConfigOutboundMappingDeleteByMappingValue(c.Value.ToString());
                        loadFaxConfigMappings();
                        return;
                    }
                }
            }
            catch { }
            MessageBox.Show("Deleting an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The event that handles the loading of the device configurations.
        /// </summary>
        private void loadDeviceConfigs()
        {
            var list = ReportController.DeviceViewGetAll();
            dgvDeviceConfigs.DataSource = new SortableBindingList<DeviceView>(list);

            dgvDeviceConfigs.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Handles the click event for the add button in the device configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigDeviceAdd_Click(object sender, EventArgs e)
        {
            frmDeviceConfig addForm = new frmDeviceConfig(Guid.Empty);
            if (addForm.ShowDialog() == DialogResult.OK)
                loadDeviceConfigs();
        }

        /// <summary>
        /// Handles the click event for the edit button in the device configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigDeviceEdit_Click(object sender, EventArgs e)
        {
            if (dgvDeviceConfigs.SelectedRows.Count > 0)
            {
                Guid id = Guid.Empty;
                var c = dgvDeviceConfigs.SelectedRows[0].Cells["Id"];
                if (c != null && c.Value != null && Guid.TryParse(c.Value.ToString(), out id))
                {
                    frmDeviceConfig addForm = new frmDeviceConfig(id);
                    if (addForm.ShowDialog() == DialogResult.OK)
                        loadDeviceConfigs();
                    return;
                }
            }
            MessageBox.Show("Editing an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
