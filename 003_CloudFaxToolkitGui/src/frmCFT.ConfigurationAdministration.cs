/*
 * Backs the administration tabs of the main form: device, outbound-sync, RfConnect, drop-folder,
 * outbound-fax and mapping grids, plus Windows service control and version display. Most handlers
 * follow one pattern: read settings through DalController or ReportController, copy them into
 * controls, and on save build a fresh record from the controls and insert it when none exists or
 * update it otherwise. Grid filters reload the full view list, filter it in memory by a
 * case-insensitive substring, and rebind it as a SortableBindingList. Service state is polled by a
 * timer that starts a BackgroundWorker, whose completion handler refreshes the status label and
 * re-enables the start, stop and restart buttons.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using static CloudFaxToolkit.Common.DAL.Report;
using static CloudFaxToolkit.Common.Helpers;
using CloudFaxToolkit.Gui.SyncAllowedSender;
using CloudFaxToolkit.Gui.SyncUser;
using SuperCommon;
using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.Setup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui
{
    public partial class frmCFT : Form
    {
        #region Configuration Administration

        #region Devices
        /// <summary>
        /// Deletes the device in the first selected row, then reloads the grid. Every failure path
        /// shows the same error box: no selection, a missing or unparsable Id cell, or any
        /// exception from the delete or reload, since the empty catch falls through to it.
        /// </summary>
        private void btnConfigDeviceDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvDeviceConfigs.SelectedRows.Count > 0)
                {
                    Guid id = Guid.Empty;
                    DataGridViewCell cell = dgvDeviceConfigs.SelectedRows[0].Cells["Id"];
                    // Only a cell whose value parses as a Guid reaches the delete. The successful
                    // path returns early, so the error box below is skipped.
                    if (cell != null && cell.Value != null && Guid.TryParse(cell.Value.ToString(), out id))
                    {
                        CloudFaxToolkit.Common.Controllers.DalController.DeviceDelete(id);
                        loadDeviceConfigs();
                        return;
                    }
                }
            }
            catch { }
            MessageBox.Show("Deleting an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        #endregion

        #region Outbound Sync
        /// <summary>
        /// Initial load simply delegates to the refresh routine, so startup and the Refresh button
        /// fill the controls the same way.
        /// </summary>
        private void loadOutboundSyncConfig()
        {
            refreshOutboundSyncConfig();
        }

        /// <summary>
        /// Fills the outbound-sync controls from the stored record, or from a default record when
        /// none is stored. The start date is kept in UTC and shown in local time.
        /// </summary>
        private void refreshOutboundSyncConfig()
        {
            var config = CloudFaxToolkit.Common.Controllers.DalController.OutboundSyncConfigGet() ?? new OutboundSyncConfig();
            txtOutboundSyncUser.Text = config.WfUser;
            txtOutboundSyncPassword.Text = config.WfPassword;
            // Convert.ToInt32 rounds the fractional offset to the nearest whole hour, ties to
            // even. UTC-5 gives -5, so a stored 10:00 UTC shows as 05:00. An offset of +5:30 gives
            // 5.5, which rounds to 6.
            var currentTimeZoneOffset = System.Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);
            // A null start date means no date limit is set, so the checkbox stays clear and the
            // picker keeps its current value.
            if (config.SyncStartDateUtc == null)
            {
                chkOutboundSyncSetSyncDate.Checked = false;
            }
            else
            {
                chkOutboundSyncSetSyncDate.Checked = true;
                dtpOutboundSyncStart.Value = config.SyncStartDateUtc.Value.AddHours(currentTimeZoneOffset);
            }

        }

        /// <summary>
        /// Checks the typed credentials against the API without saving them. It temporarily swaps
        /// AppConfig.DalConfig for a config holding the typed user and password, copying encoding
        /// and endpoint from the current config.
        /// </summary>
        private void btnOutboundSyncApiTest_Click(object sender, EventArgs e)
        {
            // Nothing is tested unless the outbound-sync validator passes.
            if (!_validators[VALIDATOR_OUTBOUND_SYNC_SETTINGS].Validate())
                return;
            var currentConfig = AppConfig.DalConfig;
            try
            {
                var overrideConfig = new Config();
                overrideConfig.WfApiUser = txtOutboundSyncUser.Text;
                overrideConfig.WfApiPassword = txtOutboundSyncPassword.Text;
                overrideConfig.WfAPIEncoding = currentConfig.WfAPIEncoding;
                overrideConfig.WfApiEndpointUrl = currentConfig.WfApiEndpointUrl;
                AppConfig.DalConfig = overrideConfig;
                // The && chain short-circuits: the API check runs only after init succeeds, and
                // the auth check only after the API check succeeds. Any false result reports
                // failure.
                if (AppConfig.Step3_InitApi()
                    && AppConfig.Step4_CheckApi()
                    && AppConfig.Step5_CheckApiAuth())
                {
                    MessageBox.Show("API outbound sync credentials test was successful.");
                }
                else
                    MessageBox.Show("API outbound sync credentials test failed.");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error checking Api outbound credentials: " + ex.Message);
            }

            // Restores the original config after the try/catch. Because the catch handles every
            // Exception, later code sees the original settings again whether the test passed,
            // failed or threw.
            AppConfig.DalConfig = currentConfig;
        }

        private void btnOutboundSyncRefresh_Click(object sender, EventArgs e)
        {
            refreshOutboundSyncConfig();
        }

        /// <summary>
        /// Saves outbound-sync settings only after showing how many successful outbound faxes from
        /// the chosen start date would be synced and getting a Yes from the user.
        /// </summary>
        private void btnOutboundSyncSave_Click(object sender, EventArgs e)
        {
            if (!_validators[VALIDATOR_OUTBOUND_SYNC_SETTINGS].Validate())
                return;
            var record = new CloudFaxToolkit.Common.DAL.OutboundSyncConfig();
            record.WfUser = txtOutboundSyncUser.Text;
            record.WfPassword = txtOutboundSyncPassword.Text;
            // The picker shows local time, so it is shifted back by timeZoneOffset hours before
            // being stored as UTC. With the box unchecked, no start date is stored.
            if (chkOutboundSyncSetSyncDate.Checked)
                record.SyncStartDateUtc = dtpOutboundSyncStart.Value.AddHours(timeZoneOffset * -1);
            else
                record.SyncStartDateUtc = null;

            // Counts successful outbound faxes for the typed credentials and this application name
            // from the chosen start date. The null end and false flag are passed as they stand.
            var outboundCount = CloudFaxToolkit.Common.Controllers.FaxController.GetFaxStateCount(
                record.WfUser,
                record.WfPassword,
                SELVILOR.SDK.Models.Direction.Outbound,
                AppConfig.DalConfig.ApplicationName,
                SELVILOR.SDK.Models.ApplicationState.Success,
                record.SyncStartDateUtc,
                null,
                false
                );

            DialogResult confirm;
            // A count of -1 means the count could not be obtained, so the user is asked whether to
            // save anyway rather than being shown a number.
            if (outboundCount == -1)
            {
                confirm = MessageBox.Show("Unable to check how many faxes will sync with this configuration.  Do you still want to save the configuration?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            else
            {
                confirm = MessageBox.Show(string.Format("There are {0:N0} outbound faxes will be synced.  Do you want to save this configuration?", outboundCount), "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            // Only Yes saves. Whether to insert or update depends on whether a record already
            // exists when the user confirms.
            if (confirm == DialogResult.Yes)
            {
                if (CloudFaxToolkit.Common.Controllers.DalController.OutboundSyncConfigGet() == null)
                    CloudFaxToolkit.Common.Controllers.DalController.OutboundSyncConfigInsert(record);
                else
                    CloudFaxToolkit.Common.Controllers.DalController.OutboundSyncConfigUpdate(record);
                MessageBox.Show("Outbound sync configuration successfully saved. Changes to this configuration requires a service restart on all nodes.");
            }
        }

        /// <summary>
        /// Keeps the date picker usable only while a start date is being set.
        /// </summary>
        private void chkOutboundSyncSetSyncDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpOutboundSyncStart.Enabled = chkOutboundSyncSetSyncDate.Checked;
        }

        #endregion

        #region Integrations

        /// <summary>
        /// ShowDialog blocks until the sync form closes. Forms shown modally are not disposed on
        /// close, so Dispose is called here.
        /// </summary>
        private void btnConfigureAdUserSync_Click(object sender, EventArgs e)
        {
            var frm = new frmUserSync();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnConfigureAdEmailSenderSync_Click(object sender, EventArgs e)
        {
            var frm = new frmAllowedSenderSync();
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        #region RfConnect Api Server

        /// <summary>
        /// Builds a complete RfConnect record from the controls and inserts or updates it. Any
        /// exception during the build or the save is caught and shown, and nothing is saved in that
        /// case.
        /// </summary>
        private void btnRfConnectSave_Click(object sender, EventArgs e)
        {
            try
            {
                CloudFaxToolkit.Common.DAL.RfConnectConfig record = new CloudFaxToolkit.Common.DAL.RfConnectConfig();
                record.AttachmentPath = new PurgedFolder();
                record.AttachmentPath.FullPath = txtRfConnectAttachmentPath.Text;
                record.AttachmentPath.PurgeActive = chkRfConnectPurgeEnabled.Checked;
                // The interval box holds days. It is cast to int, dropping any fraction, and
                // converted to seconds: 2 days gives 2 * 86400 = 172800.
                record.AttachmentPath.PurgeFileAgeSecs = ((int)nudRfConnectPurgeInterval.Value) * 86400;
                record.AppSource = txtRfConnectApplicationSource.Text;
                record.CreateActions = chkRfConnectCreateActions.Checked;
                // If nothing is selected, the unboxing cast of a null SelectedItem throws, and the
                // catch below reports it.
                record.ApplicationName = (SELVILOR.SDK.Models.ApplicationName)cmbRfConnectApplicationName.SelectedItem;
                // Guid.Parse throws on text that is not a Guid, so a bad server id stops the save
                // before the database is touched.
                record.RfServerGuid = Guid.Parse(txtRfServerGuid.Text);
                // The user and product ids come from the objects stored in each textbox Tag by the
                // lookup dialogs or by loadRfConnectConfig. A null Tag throws when Id is read.
                record.RfTransportUserId = ((SELVILOR.SDK.Models.LoginInfo)txtRfServerTransportUser.Tag).Id;
                record.DefaultOutboundUserId = ((SELVILOR.SDK.Models.LoginInfo)txtRfConnectSendingUser.Tag).Id;
                record.DefaultOutboundProductId = ((SELVILOR.SDK.Models.Product)txtRfConnectSendingProduct.Tag).Id;
                var existing = CloudFaxToolkit.Common.Controllers.DalController.RfConnectConfigGet();
                if (existing == null)
                {
                    CloudFaxToolkit.Common.Controllers.DalController.RfConnectConfigInsert(record);
                }
                else
                {
                    CloudFaxToolkit.Common.Controllers.DalController.RfConnectConfigUpdate(record);
                }
                MessageBox.Show("RfConnect Configuration successfully saved.");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error saving RfConnect configuration: " + ex.Message);
            }
        }

        private void btnRfConnectRefresh_Click(object sender, EventArgs e)
        {
            loadRfConnectConfig();
        }

        /// <summary>
        /// Outside RfConnect mode, the RfConnect tab is removed from the tab control. Otherwise the
        /// tab is filled from the stored record, or from a default one.
        /// </summary>
        private void loadRfConnectConfig()
        {
            if (AppConfig.AppMode != ApplicationMode.RfConnect)
            {
                tabConfigs.TabPages.Remove(tabRfConnect);
            }
            else
            {
                // The combo list must hold the enum values before SelectedItem is set further
                // down, or the stored name would have no item to match.
                cmbRfConnectApplicationName.DataSource = Enum.GetValues(typeof(SELVILOR.SDK.Models.ApplicationName));
                var config = CloudFaxToolkit.Common.Controllers.DalController.RfConnectConfigGet() ?? new CloudFaxToolkit.Common.DAL.RfConnectConfig();
                // Path and purge fields are set only when the record has an attachment path.
                // Otherwise those controls keep whatever they already show.
                if (config.AttachmentPath != null)
                {
                    txtRfConnectAttachmentPath.Text = config.AttachmentPath.FullPath;
                    chkRfConnectPurgeEnabled.Checked = config.AttachmentPath.PurgeActive;
                    // Turns stored seconds back into days for display: 172800 / 86400 = 2.
                    nudRfConnectPurgeInterval.Value = (config.AttachmentPath.PurgeFileAgeSecs / 86400);
                }
                txtRfConnectApplicationSource.Text = config.AppSource;
                chkRfConnectCreateActions.Checked = config.CreateActions;
                cmbRfConnectApplicationName.SelectedItem = config.ApplicationName;
                txtRfServerGuid.Text = config.RfServerGuid.ToString();

                try
                {
                    // If the lookup throws, or returns null so that reading UserName throws, the
                    // catch clears the textbox and Tag. A later save would then fail on the null
                    // Tag until a user is picked.
                    var lif = CloudFaxToolkit.Common.Controllers.DalController.LoginInfoGetById(config.RfTransportUserId);
                    txtRfServerTransportUser.Tag = lif;
                    txtRfServerTransportUser.Text = lif.UserName;
                }
                catch
                {
                    txtRfServerTransportUser.Tag = null;
                    txtRfServerTransportUser.Text = "";
                }

                try
                {
                    var lif = CloudFaxToolkit.Common.Controllers.DalController.LoginInfoGetById(config.DefaultOutboundUserId);
                    txtRfConnectSendingUser.Tag = lif;
                    txtRfConnectSendingUser.Text = lif.UserName;
                }
                catch
                {
                    txtRfConnectSendingUser.Tag = null;
                    txtRfConnectSendingUser.Text = "";
                }

                try
                {
                    var lif = CloudFaxToolkit.Common.Controllers.DalController.LoginInfoGetById(config.DefaultOutboundUserId);
                    txtRfConnectSendingUser.Tag = lif;
                    txtRfConnectSendingUser.Text = lif.UserName;
                }
                catch
                {
                    txtRfConnectSendingUser.Tag = null;
                    txtRfConnectSendingUser.Text = "";
                }

                try
                {
                    // Same pattern for the product: the Tag holds the object whose Id is saved,
                    // and the Text shows its Name.
                    var product = CloudFaxToolkit.Common.Controllers.DalController.ProductGetById(config.DefaultOutboundProductId);
                    txtRfConnectSendingProduct.Tag = product;
                    txtRfConnectSendingProduct.Text = product.Name;
                }
                catch
                {
                    txtRfConnectSendingProduct.Tag = null;
                    txtRfConnectSendingProduct.Text = "";
                }
            }
        }

        /// <summary>
        /// Opens the login lookup with the current Tag as its starting selection, which may be
        /// null. Text and Tag change only when the dialog returns OK.
        /// </summary>
        private void cmdSelectRfServerTransportUser_Click(object sender, EventArgs e)
        {
            SELVILOR.SDK.Models.LoginInfo loginInfo = (SELVILOR.SDK.Models.LoginInfo)txtRfServerTransportUser.Tag;
            var form = new frmLoginInfoCacheLookup(loginInfo);
            var result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtRfServerTransportUser.Text = form.SelectedLoginInfo.UserName;
                txtRfServerTransportUser.Tag = form.SelectedLoginInfo;
            }
        }


        private void cmdRfConnectSendingUser_Click(object sender, EventArgs e)
        {
            SELVILOR.SDK.Models.LoginInfo loginInfo = (SELVILOR.SDK.Models.LoginInfo)txtRfConnectSendingUser.Tag;
            var form = new frmLoginInfoCacheLookup(loginInfo);
            var result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtRfConnectSendingUser.Text = form.SelectedLoginInfo.UserName;
                txtRfConnectSendingUser.Tag = form.SelectedLoginInfo;
            }
        }

        /// <summary>
        /// Opens the product lookup with the current product as its starting selection. The two
        /// leading null arguments are passed as they stand.
        /// </summary>
        private void cmdRfConnectSendingProduct_Click(object sender, EventArgs e)
        {
            SELVILOR.SDK.Models.Product product = (SELVILOR.SDK.Models.Product)txtRfConnectSendingProduct.Tag;
            var form = new frmProductCacheLookup(null, null, product);
            var result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtRfConnectSendingProduct.Text = form.SelectedProduct.Name;
                txtRfConnectSendingProduct.Tag = form.SelectedProduct;
            }
        }

        /// <summary>
        /// Cancelling the folder dialog leaves the attachment path text unchanged.
        /// </summary>
        private void btnRfConnectAttachmentPathBrowse_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtRfConnectAttachmentPath.Text = dlg.SelectedPath;
            }
        }


        #endregion

        #region Drop Folder Send
        private void chkConfigDropFolderHideDisabled_CheckedChanged(object sender, EventArgs e)
        {
            FilterDropFolderConfigs();
        }

        /// <summary>
        /// Hides disabled drop-folder rows while the hide box is checked, and shows every row when
        /// it is clear.
        /// </summary>
        private void FilterDropFolderConfigs()
        {
            // Clears the current cell first, because a grid row that holds the current cell cannot
            // be made invisible.
            dgvConfigDropFolderConfigs.CurrentCell = null;
            foreach (DataGridViewRow r in dgvConfigDropFolderConfigs.Rows)
            {
                // The Enabled cell is cast straight to bool, so each row must carry a boolean
                // there. A row is visible when it is enabled or when hiding is off.
                if ((bool)r.Cells["Enabled"].Value || !chkConfigDropFolderHideDisabled.Checked)
                    r.Visible = true;
                else
                    r.Visible = false;
            }
        }


        /// <summary>
        /// Rebinding recreates the rows with default visibility, so the filter is applied again
        /// after every data binding.
        /// </summary>
        private void dgvConfigDropFolderConfigs_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            FilterDropFolderConfigs();
        }


        #endregion


        #region Inbound Actions

        private void dgvConfigInboundActionConfigs_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }

        #endregion

        #region Outbound Fax Configurations
        /// <summary>
        /// Runs the filter when Enter is pressed. Keys.Return converts to the carriage-return
        /// character that KeyPress reports for Enter.
        /// </summary>
        private void txtConfigFaxConfigOutboundDescFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == System.Convert.ToChar(Keys.Return))
                FilterFaxConfigOutbounds();
        }

        private void btnConfigFaxConfigOutboundFilter_Click(object sender, EventArgs e)
        {
            FilterFaxConfigOutbounds();
        }

        /// <summary>
        /// With an empty filter, the grid is reloaded through loadOutboundFaxConfigs. Otherwise
        /// every outbound config view is fetched and only those whose Description contains the
        /// text, ignoring case, are kept.
        /// </summary>
        private void FilterFaxConfigOutbounds()
        {
            dgvConfigFaxConfigurations.CurrentCell = null;
            if (string.IsNullOrEmpty(txtConfigFaxConfigOutboundDescFilter.Text))
            {
                loadOutboundFaxConfigs();
                return;
            }

            var tmp = ReportController.FaxConfigOutboundViewGetAll();
            tmp = tmp
                .Where(i => i.Description.IndexOf(txtConfigFaxConfigOutboundDescFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();

            // Wrapping the list in a SortableBindingList is what lets the bound grid sort when a
            // column header is clicked.
            dgvConfigFaxConfigurations.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<CloudFaxToolkit.Common.DAL.Report.FaxConfigOutboundView>(tmp);
        }

        #endregion

        #region Outbound Fax Mappings

        private void btnFaxConfigMappingFilter_Click(object sender, EventArgs e)
        {
            FilterFaxConfigOutboundMappings();
        }

        private void txtFaxConfigMappingFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == System.Convert.ToChar(Keys.Return))
                FilterFaxConfigOutboundMappings();
        }

        /// <summary>
        /// The radio button picks which field the text is matched against: the mapping value when
        /// checked, the config description when not. An empty filter shows every mapping.
        /// </summary>
        private void FilterFaxConfigOutboundMappings()
        {
            dgvFaxConfigMappings.CurrentCell = null;
            var tmp = ReportController.FaxConfigOutboundMappingViewGetAll();
            if (!string.IsNullOrEmpty(txtFaxConfigMappingFilter.Text) && radMappingValue.Checked)
                tmp = tmp
                    .Where(i => i.MappingValue.IndexOf(txtFaxConfigMappingFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                    .ToList();
            if (!string.IsNullOrEmpty(txtFaxConfigMappingFilter.Text) && !radMappingValue.Checked)
            {
                // Rows with no config description are dropped first, so IndexOf below is never
                // called on null.
                tmp = tmp.Where(i => i.FaxConfigOutboundDesc != null).ToList();
                tmp = tmp.Where(i => i.FaxConfigOutboundDesc.IndexOf(txtFaxConfigMappingFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }

            dgvFaxConfigMappings.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<CloudFaxToolkit.Common.DAL.Report.FaxConfigOutboundMappingView>(tmp);
        }

        #endregion

        #endregion

        #region Devices 

        private void btnFilterDevice_Click(object sender, EventArgs e)
        {
            filterDevices();
        }

        private void txtFilterDevice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == System.Convert.ToChar(Keys.Return))
                filterDevices();
        }

        /// <summary>
        /// Filters devices by a case-insensitive substring of HostName. "SRV" matches "fax-srv01".
        /// An empty filter binds every device.
        /// </summary>
        private void filterDevices()
        {
            dgvDeviceConfigs.CurrentCell = null;
            var tmp = ReportController.DeviceViewGetAll();

            if (!string.IsNullOrEmpty(txtFilterDevice.Text))
                tmp = tmp.Where(i => i.HostName.IndexOf(txtFilterDevice.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();


            dgvDeviceConfigs.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<CloudFaxToolkit.Common.DAL.Report.DeviceView>(tmp);
        }

        #endregion

        #region SERVICE ADMINISTRATION
        /// <summary>
        /// Restarts the service: stop it if running, wait while it is stopping, then start it. The
        /// buttons stay disabled until the next background check re-enables them.
        /// </summary>
        private void cmdServiceRestart_Click(object sender, EventArgs e)
        {
            try
            {
                cmdServiceStop.Enabled = false;
                cmdServiceStart.Enabled = false;
                cmdServiceRestart.Enabled = false;

                var service = SvcHelper.CftServiceHost;
                // Status is cached until Refresh, so it is re-read before each decision.
                service.Refresh();
                if (service.Status == CftServiceStatus.Running)
                {
                    service.Stop();
                }
                service.Refresh();
                if (service.Status == CftServiceStatus.StopPending)
                {
                    // SpinUntil has no timeout here, so the UI thread blocks until the service
                    // reports Stopped.
                    System.Threading.SpinWait.SpinUntil(
                        delegate
                        {
                            service.Refresh();
                            return service.Status == CftServiceStatus.Stopped;
                        });
                }

                // Starting also clears the restart-required notice, because the change it flagged
                // is now in effect.
                service.Start();
                lblRestartRequired.Visible = false;
                lblService.Text = $"CFT Service Status: {service.Status}";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error Restarting: " + FCException.GetExceptionString(ex, false));
            }
        }

        /// <summary>
        /// Starts the service. The label shows the status read right after Start, which may still
        /// be a pending state until the next background check.
        /// </summary>
        private void cmdServiceStart_Click(object sender, EventArgs e)
        {
            try
            {
                cmdServiceStop.Enabled = false;
                cmdServiceStart.Enabled = false;
                cmdServiceRestart.Enabled = false;

                var service = SvcHelper.CftServiceHost;
                service.Refresh();
                service.Start();
                lblService.Text = $"CFT Service Status: {service.Status}";
                lblRestartRequired.Visible = false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error Starting: " + FCException.GetExceptionString(ex, false));
            }
        }

        /// <summary>
        /// Stop does not clear the restart-required notice. Only a start or a restart does.
        /// </summary>
        private void cmdServiceStop_Click(object sender, EventArgs e)
        {
            try
            {
                cmdServiceStop.Enabled = false;
                cmdServiceStart.Enabled = false;
                cmdServiceRestart.Enabled = false;

                var service = SvcHelper.CftServiceHost;
                service.Stop();
                service.Refresh();
                lblService.Text = $"CFT Service Status: {service.Status}";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error Stopping: " + FCException.GetExceptionString(ex, false) + ";");
            }
        }

        /// <summary>
        /// Runs on a worker thread and only refreshes the cached service status. All control
        /// updates happen in the completion handler on the UI thread.
        /// </summary>
        private void bkWorker_CheckService_DoWork(object sender, DoWorkEventArgs e)
        {
            SvcHelper.CftServiceHost.Refresh();
        }

        /// <summary>
        /// On error, only the worker label changes and the buttons keep their state. Otherwise all
        /// three buttons are enabled unless the service is in any pending state.
        /// </summary>
        private void bkWorker_CheckService_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                lbl_WorkerStatus.Text = "Error: " + e.Error.Message;
                return;
            }
            lblService.Text = $"CFT Service Status: {SvcHelper.CftServiceHost.Status}";
            lbl_WorkerStatus.Text = string.Empty;
            cmdServiceStop.Enabled = SvcHelper.CftServiceHost.Status.NotIn(CftServiceStatus.ContinuePending, CftServiceStatus.PausePending, CftServiceStatus.StartPending, CftServiceStatus.StopPending);
            cmdServiceStart.Enabled = SvcHelper.CftServiceHost.Status.NotIn(CftServiceStatus.ContinuePending, CftServiceStatus.PausePending, CftServiceStatus.StartPending, CftServiceStatus.StopPending);
            cmdServiceRestart.Enabled = SvcHelper.CftServiceHost.Status.NotIn(CftServiceStatus.ContinuePending, CftServiceStatus.PausePending, CftServiceStatus.StartPending, CftServiceStatus.StopPending);
        }

        /// <summary>
        /// RunWorkerAsync throws while the worker is busy, so a tick that arrives during a check is
        /// skipped.
        /// </summary>
        private void timer_bkWorkerCheck_Tick(object sender, EventArgs e)
        {
            if (!bkWorker_CheckService.IsBusy)
            {
                bkWorker_CheckService.RunWorkerAsync();
                lbl_WorkerStatus.Text = @"Checking...";
            }
        }
        #endregion

        #region Versioning

        private void btnVersionUpgrade_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(CloudFaxToolkit.Common.Controllers.BrandingController.UpdateUrl);
        }

        /// <summary>
        /// With no update URL, the version panel is hidden and the two panels below it move up 84
        /// pixels to close the gap. Otherwise the shipped upgrade versions are shown next to the
        /// installed ones.
        /// </summary>
        private void loadVersion()
        {
            if (string.IsNullOrEmpty(CloudFaxToolkit.Common.Controllers.BrandingController.UpdateUrl))
            {
                pnlVersionCheck.Visible = false;
                pnlServiceCheck.Location = new System.Drawing.Point(pnlServiceCheck.Location.X, pnlServiceCheck.Location.Y - 84);
                pnlApiAdminCred.Location = new System.Drawing.Point(pnlApiAdminCred.Location.X, pnlApiAdminCred.Location.Y - 84);
            }
            else
            {
                lblAppUpgradeVersion.Text = "Upgrade Version: " + CloudFaxToolkit.Common.Controllers.BrandingController.CurrentAppVersion;
                lblDbUpgradeVersion.Text = "Upgrade Version: " + CloudFaxToolkit.Common.Controllers.BrandingController.CurrentDbVersion;

                var record = CloudFaxToolkit.Common.Controllers.DalController.CftVersionGet();
                // With no stored version record, the installed-version labels and the upgrade
                // button are left as they are.
                if (record != null)
                {
                    lblAppVersion.Text = "Application Version: " + record.AppVersion;
                    lblDbVersion.Text = "Database Version: " + record.DbVersion;
                    // When UpgradeAvailable reports a newer application version, the upgrade
                    // button is shown and the upgrade label turns red.
                    if (record.UpgradeAvailable(CloudFaxToolkit.Common.Controllers.BrandingController.CurrentAppVersion))
                    {
                        btnVersionUpgrade.Visible = true;
                        lblAppUpgradeVersion.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lblAppUpgradeVersion.ForeColor = Color.Black;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Module checks are refreshed only when the first tab is selected.
        /// </summary>
        private void tabConfigs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabConfigs.SelectedIndex == 0)
                updateModuleChecks();
        }

        /// <summary>
        /// Adding an outbound action requires a saved outbound configuration. Guid.Empty is passed
        /// for an action that does not exist yet, and the grid reloads after the dialog closes,
        /// whatever its result.
        /// </summary>
        private void btnOutboundActionConfigAdd_Click(object sender, EventArgs e)
        {
            if (DalController.OutboundConfigGet() == null)
            {
                MessageBox.Show("Outbound actions require an Outbound configuration to be saved. Please configure the Outbound tab before creating actions.", "Outbound configuration not found.");
                return;
            }
            var frm = new frmOutboundActionConfig(FormType.Add, Guid.Empty);
            frm.ShowDialog();


            loadOutboundActionConfig();
        }

        /// <summary>
        /// Columns are hidden after the filter rebinds the grid, since the Id and SourceId columns
        /// must exist before they can be hidden.
        /// </summary>
        private void loadOutboundActionConfig()
        {
            filterDgvConfigOutboundActionConfigs();
            dgvConfigOutboundActionConfigs.Columns["Id"].Visible = false;
            dgvConfigOutboundActionConfigs.Columns["SourceId"].Visible = false;
        }

    }
}
