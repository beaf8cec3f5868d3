/*
 * Loads the allowed-sender sync config from the store, or a new one when none is stored, and
 * passes it to the groups control. Save validates through that control, then writes this same
 * config object, inserting or updating depending on what the store holds at that moment.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Gui.SyncAllowedSender;
using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// The AD email allowed-sender sync: the AD groups whose members may send faxes by email to
    /// each fax line, saved as the module's configuration.
    /// </summary>
    public partial class frmAllowedSenderSync : Form
    {
        private readonly AllowedSenderSyncModuleConfig _moduleConfig;

        public frmAllowedSenderSync()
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

            // A null from the store gives an empty config, which the first Save then inserts.
            _moduleConfig = DalController.AllowedSenderSyncModuleConfigGet() ?? new AllowedSenderSyncModuleConfig();
            ctrlSyncGroups.Init(_moduleConfig);
            ctrlSyncGroups.ConfigChanged += (s, e) => btnSave.Enabled = true;
            // Save starts disabled and is turned on by the first ConfigChanged, so an unchanged
            // config is not written.
            btnSave.Enabled = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Item1 tells whether the values pass; Item2 is the message shown when they don't.
            var validation = ctrlSyncGroups.ValidateValues();
            if (!validation.Item1)
            {
                MessageBox.Show(validation.Item2, "Invalid selections", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The store is read again here, so the first Save inserts and later ones update.
                if (DalController.AllowedSenderSyncModuleConfigGet() == null) DalController.AllowedSenderSyncModuleConfigInsert(_moduleConfig);
                else DalController.AllowedSenderSyncModuleConfigUpdate(_moduleConfig);
            }
            catch (Exception ex)
            {
                // Save stays enabled after a failure, so the user can retry.
                MessageBox.Show("Error saving configuration: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            btnSave.Enabled = false;
            MessageBox.Show("Configuration has been saved.");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
