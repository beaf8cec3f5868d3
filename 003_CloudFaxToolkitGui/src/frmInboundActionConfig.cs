/*
 * Loads an inbound action configuration by id, or creates a new one with a fresh Guid, and copies
 * it into the controls. On save it validates the fields, copies them back and inserts or updates
 * through DalController. UpdateEnabledControls is wired to the action type, metadata and start
 * date controls, and the constructor also calls it once. It relabels the action info field and
 * shows or enables the dependent controls. The start date is held in UTC and shown shifted by a
 * whole-hour local offset.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Adds or edits one inbound action: what is done with the faxes received on a fax number
    /// (saved to a folder, emailed or printed), in which file type and name, with an optional
    /// metadata file, from which date on, and whether faxes that failed in transmission count.
    /// </summary>
    public partial class frmInboundActionConfig : Form
    {
        private readonly InboundActionConfig _config;
        private readonly bool _isNew;
        /// <summary>
        /// The start date is shown in local time, rounded to whole hours as in the outbound action
        /// dialog.
        /// </summary>
        private readonly int _timeZoneOffset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);

        /// <summary>
        /// Guid.Empty (or an id no longer stored) opens the dialog for a new action.
        /// </summary>
        public frmInboundActionConfig(Guid id)
        {
            InitializeComponent();
            try
            {
                if (BrandingController.ApplicationIcon != null)
                {
                    this.Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }
            DialogResult = DialogResult.Cancel;

            _config = id == Guid.Empty ? null : DalController.InboundActionConfigGetById(id);
            // A non-empty id that returns no record is also treated as new, and it gets a new Guid
            // instead of the requested one.
            _isNew = _config == null;
            if (_isNew) _config = new InboundActionConfig { Id = Guid.NewGuid() };

            cmbActionType.Populate(_config.ActionType);
            cmbFileType.Populate(_config.ActionFileType);
            txtFaxNumber.Text = _config.FaxNumber;
            txtActionInfo.Text = _config.ActionInfo;
            txtCustomFileNameAppend.Text = _config.CustomFileNameAppend;
            chkCreateMetaDataFile.Checked = _config.CreateMetaDataFile;
            txtMetaDataTemplatePath.Text = _config.MetaDataTemplatePath;
            chkStartDate.Checked = _config.StartUtc.HasValue;
            // With no StartUtc the picker keeps its default value, and the unchecked box disables
            // it.
            if (_config.StartUtc.HasValue) dtpStartDate.Value = _config.StartUtc.Value.AddHours(_timeZoneOffset);
            chkProcessOnFaxTxError.Checked = _config.ProcessOnFaxTxError;
            chkEnabled.Checked = _config.Enabled;
            // Called once here so the label, the Browse button and the enabled states match the
            // loaded values before the form is shown.
            UpdateEnabledControls(null, null);
        }

        private void UpdateEnabledControls(object sender, EventArgs e)
        {
            switch (cmbActionType.GetSelected(ActionProcessorType.FileRoute))
            {
                case ActionProcessorType.FileRoute: lblActionInfo.Text = "Folder:"; break;
                case ActionProcessorType.Email: lblActionInfo.Text = "Email To:"; break;
                case ActionProcessorType.Print: lblActionInfo.Text = "Printer:"; break;
            }
            // Browse stays visible for folder and printer targets, because an email address has
            // nothing to browse.
            btnBrowseActionInfo.Visible = cmbActionType.GetSelected(ActionProcessorType.FileRoute) != ActionProcessorType.Email;
            // Disabling does not clear the template path, and it is saved as typed even when the
            // metadata file is off.
            txtMetaDataTemplatePath.Enabled = btnBrowseTemplate.Enabled = chkCreateMetaDataFile.Checked;
            dtpStartDate.Enabled = chkStartDate.Checked;
        }

        private void btnBrowseActionInfo_Click(object sender, EventArgs e)
        {
            // Print opens the printer lookup; every other type, including FileRoute, opens a
            // folder browser.
            if (cmbActionType.GetSelected(ActionProcessorType.FileRoute) == ActionProcessorType.Print)
            {
                frmPrinterLookup frm = new frmPrinterLookup();
                if (frm.ShowDialog() == DialogResult.OK) txtActionInfo.Text = frm.SelectedPrinter;
            }
            else
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtActionInfo.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnBrowseTemplate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK) txtMetaDataTemplatePath.Text = openFileDialog.FileName;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFaxNumber.Text) || string.IsNullOrWhiteSpace(txtActionInfo.Text))
            {
                // The message reuses the current label, so "Email To:" becomes "email to".
                MessageBox.Show("Please enter the fax number and the " + lblActionInfo.Text.TrimEnd(':').ToLower() + ".", "Missing Required Fields", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Only the fax number and the action info are trimmed; the other text fields are
            // stored as entered.
            _config.FaxNumber = txtFaxNumber.Text.Trim();
            _config.ActionType = cmbActionType.GetSelected(ActionProcessorType.FileRoute);
            _config.ActionFileType = cmbFileType.GetSelected(FileType.PDF);
            _config.ActionInfo = txtActionInfo.Text.Trim();
            _config.CustomFileNameAppend = txtCustomFileNameAppend.Text;
            _config.CreateMetaDataFile = chkCreateMetaDataFile.Checked;
            _config.MetaDataTemplatePath = txtMetaDataTemplatePath.Text;
            // This reverses the load shift: with an offset of +2, a picker value of 10:00 is
            // stored as 08:00 UTC.
            _config.StartUtc = chkStartDate.Checked ? dtpStartDate.Value.AddHours(-_timeZoneOffset) : (DateTime?)null;
            _config.ProcessOnFaxTxError = chkProcessOnFaxTxError.Checked;
            _config.Enabled = chkEnabled.Checked;

            try
            {
                if (_isNew) DalController.InboundActionConfigInsert(_config);
                else DalController.InboundActionConfigUpdate(_config);
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with DialogResult still Cancel, but _config
                // already holds the edited values.
                MessageBox.Show("Error saving inbound action: " + ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
