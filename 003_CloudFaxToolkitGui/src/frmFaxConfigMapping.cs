/*
 * Creates or edits one mapping from a value to an outbound fax configuration. The parameterless
 * constructor starts a new mapping. The string constructor loads an existing mapping, shows its
 * configuration and locks the value. The Select button opens frmFaxConfigOutboundLookup and keeps
 * its result in _faxConfig. Save needs that result and a non-blank value, and it returns OK only
 * after the store call succeeds.
 */
using System;
using System.Windows.Forms;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Adds or edits one fax configuration mapping: the value a dropped file's table map field
    /// holds, and the outbound fax configuration the fax is then sent with. The value is the
    /// mapping's key, so it is fixed when editing.
    /// </summary>
    public partial class frmFaxConfigMapping : Form
    {
        /// <summary>
        /// Holds the configuration shown in the read-only description box. It is null until one is
        /// loaded or picked, and while it is null Save is refused.
        /// </summary>
        private FaxConfigOutbound _faxConfig;

        public frmFaxConfigMapping()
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
        }

        /// <summary>
        /// If no mapping has this value, the box still shows it locked and no configuration is
        /// chosen, so Save inserts a new mapping.
        /// </summary>
        public frmFaxConfigMapping(string mappingValue) : this()
        {
            FaxConfigOutboundMapping mapping = DalController.FaxConfigOutboundMappingGetByMappingValue(mappingValue);
            txtMappingValue.Text = mappingValue;
            txtMappingValue.ReadOnly = true;
            if (mapping != null && mapping.FaxConfig != null)
            {
                _faxConfig = mapping.FaxConfig;
                txtFaxConfigDescription.Text = _faxConfig.Description ?? "";
            }
        }

        private void btnFaxConfigLookup_Click(object sender, EventArgs e)
        {
            var lookup = new frmFaxConfigOutboundLookup();
            // The choice is replaced only on OK, so cancelling the lookup keeps the earlier
            // configuration.
            if (lookup.ShowDialog() == DialogResult.OK)
            {
                _faxConfig = lookup.SelectedFaxConfigOutbound;
                txtFaxConfigDescription.Text = _faxConfig.Description ?? "";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A value made only of spaces, such as "   ", counts as missing.
            if (string.IsNullOrWhiteSpace(txtMappingValue.Text) || _faxConfig == null)
            {
                MessageBox.Show("Please enter the mapping value and select a fax configuration.", "Missing Required Fields", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Trimming makes " A1 " save as "A1", and the existence check below uses the same
            // trimmed value.
            var mapping = new FaxConfigOutboundMapping { MappingValue = txtMappingValue.Text.Trim(), FaxConfig = _faxConfig };
            try
            {
                // The match is on the value, so a new entry whose value already exists overwrites
                // that mapping instead of adding a second one.
                if (DalController.FaxConfigOutboundMappingGetByMappingValue(mapping.MappingValue) == null) DalController.FaxConfigOutboundMappingInsert(mapping);
                else DalController.FaxConfigOutboundMappingUpdate(mapping);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving fax configuration mapping: " + ex.Message);
                // Returning here keeps the dialog open with the user's entries, so they can try
                // again.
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
