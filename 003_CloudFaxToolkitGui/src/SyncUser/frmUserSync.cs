/*
 * Edits the stored user sync module configuration. The constructor loads the saved configuration,
 * or builds a default one, and passes it to Init. Init hands that one object to the group list
 * control and the settings control and listens for their change events. Those events, together
 * with the group control's background-busy state, decide when Save is enabled. Saving validates
 * both controls, asks the group control to confirm removals, copies the controls' values back into
 * the shared object, and inserts or updates it in storage. Validate opens a validator dialog that
 * works from the stored configuration, and closing with unsaved edits asks for confirmation.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncUser
{
    public partial class frmUserSync : Form
    {
        /// <summary>
        /// The single configuration object shared with both child controls; SaveValues writes the
        /// edited values into it before persisting it.
        /// </summary>
        public UserSyncModuleConfig ModuleConfig { get; set; }

        /// <summary>
        /// Set by ConfigChanged and cleared at the end of Init and after a successful SaveValues;
        /// it gates the Save button, the closing prompt and the Validate prompt.
        /// </summary>
        private bool _settingsChanged = false;

        public frmUserSync()
        {
            InitializeComponent();

            // Apply branded application icon
            try
            {
                // Any failure reading the branded icon is swallowed, so the icon set by
                // InitializeComponent stays.
                if (BrandingController.ApplicationIcon != null)
                {
                    this.Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }

            var userSyncModuleConfig = DalController.UserSyncModuleConfigGet();
            // When nothing is stored, the new config is marked as already upgraded, so Init skips
            // the version update and Validate is not blocked.
            if (userSyncModuleConfig == null)
            {
                userSyncModuleConfig = new UserSyncModuleConfig();
                userSyncModuleConfig.AddOnly = true;
                userSyncModuleConfig.ConfigIsVersionUpgraded = true;
                userSyncModuleConfig.CloudUsersAreVersionUpgraded = true;
            }

            Init(userSyncModuleConfig);
        }

        /// <summary>
        /// Both controls are initialised before the change handlers are attached, so events raised
        /// during their own Init are not counted as edits.
        /// </summary>
        public void Init(UserSyncModuleConfig userSyncModuleConfig)
        {
            this.ModuleConfig = userSyncModuleConfig;

            this.ctrlGroupListView.Init(userSyncModuleConfig);
            this.ctrlUserSyncModuleSettings.Init(userSyncModuleConfig);

            this.ctrlGroupListView.ConfigChanged += new EventHandler(ConfigChanged);
            this.ctrlUserSyncModuleSettings.ConfigChanged += ConfigChanged;
            this.ctrlGroupListView.BackgroundBusyChanged += GroupBackgroundBusyChanged;

            // Save stays disabled until a control reports a change.
            btnSave.Enabled = false;

            // Auto-update older configuration formats
            if (!userSyncModuleConfig.ConfigIsVersionUpgraded)
            {
                try
                {
                    // If the upgrade throws, ConfigIsVersionUpgraded stays false, so Validate
                    // refuses to run until the user saves.
                    UserSyncProcessController.VersionUpdateConfiguration(userSyncModuleConfig);
                }
                catch
                {
                    MessageBox.Show("Error auto-updating User Sync Configuration. Please make any necessary changes to your configuration and then Save it.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Clears any flag set by change events raised while the upgrade ran, so the loaded
            // state counts as unchanged.
            _settingsChanged = false;
        }

        private void ConfigChanged(object sender, EventArgs e)
        {
            _settingsChanged = true;
            UpdateSaveEnabled();
        }

        private void GroupBackgroundBusyChanged(object sender, EventArgs e)
        {
            UpdateSaveEnabled();
        }

        private void UpdateSaveEnabled()
        {
            // Example: with an edit pending while the group control is busy, Save is disabled;
            // when busy turns false, GroupBackgroundBusyChanged re-runs this and Save becomes
            // enabled.
            btnSave.Enabled = _settingsChanged && !this.ctrlGroupListView.IsBackgroundBusy;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveConfiguration();
        }

        private void SaveConfiguration()
        {
            Tuple<bool, string> rtn = null;
            try
            {
               // An exception from either control's validation aborts the save with a message and
               // leaves the pending-edit flag set.
               rtn = ValidateValues();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error validating configuration: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // On invalid input nothing is saved; the message joins the texts from both controls.
            if (rtn.Item1 != true)
            {
                MessageBox.Show(rtn.Item2, "Invalid selections", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // If the user declines the group removals, the save stops without a message and
                // the edits stay pending.
                if (!this.ctrlGroupListView.ConfirmGroupRemovals())
                {
                    return;
                }

                try
                {
                    SaveValues();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error saving configuration: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MessageBox.Show("Configuration has been saved.");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which can still cancel the close when there are unsaved
            // edits.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering Yes lets the close go ahead; any other answer cancels it.
            if (_settingsChanged == false) return;

            DialogResult result = MessageBox.Show("You currently have unsaved changes.  Are you sure you want to exit without saving your changes?", "Unsaved Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes) return;

            e.Cancel = true;
        }

        private Tuple<bool, string> ValidateValues()
        {
            var messages = new System.Text.StringBuilder();
            bool result = true;

            // Both controls are always validated, so the problems from both are reported together
            // in one message.
            var groupValidation = this.ctrlGroupListView.ValidateValues();
            if (!groupValidation.Item1)
            {
                messages.Append(groupValidation.Item2);
                result = false;
            }

            var settingsValidation = this.ctrlUserSyncModuleSettings.ValidateValues();
            if (!settingsValidation.Item1)
            {
                messages.Append(settingsValidation.Item2);
                result = false;
            }

            return new Tuple<bool, string>(result, messages.ToString());
        }

        /// <summary>
        /// Copies the group list and each settings field from the controls into ModuleConfig, marks
        /// it upgraded, then inserts it if storage holds no configuration yet and updates it
        /// otherwise.
        /// </summary>
        private void SaveValues()
        {
            // Update group and user settings tab fields here.
            ModuleConfig.Groups = (List<AclGroupConfig>)this.ctrlGroupListView.RetrieveValues();

            ModuleConfig.IdentityName = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).IdentityName;
            ModuleConfig.ExemptionUserNames = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).ExemptionUserNames;
            ModuleConfig.UseUPN = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).UseUPN;
            ModuleConfig.AddOnly = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).AddOnly;
            ModuleConfig.AdAttributeMappings = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).AdAttributeMappings;
            ModuleConfig.SyncNames = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncNames;
            ModuleConfig.SyncEmail = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncEmail;
            ModuleConfig.SyncPhoneNumber = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncPhoneNumber;
            ModuleConfig.SyncNameId = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncNameId;
            ModuleConfig.SyncIdentityName = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncIdentityName;
            ModuleConfig.SyncEmrUserId = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncEmrUserId;
            ModuleConfig.SyncEmrGroupId = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).SyncEmrGroupId;
            ModuleConfig.UpdateUserName = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).UpdateUserName;
            ModuleConfig.AdSyncNameType = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).AdSyncNameType;
            ModuleConfig.UserNameFormat = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).UserNameFormat;
            ModuleConfig.UserNameDefault = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).UserNameDefault;
            ModuleConfig.NameIdDefault = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).NameIdDefault;
            ModuleConfig.NameIdFormat = ((UserSyncModuleConfig)this.ctrlUserSyncModuleSettings.RetrieveValues()).NameIdFormat;

            // Saving counts as completing the upgrade, even for a configuration whose auto-update
            // failed in Init.
            ModuleConfig.ConfigIsVersionUpgraded = true;


            // Save configuration
            if (DalController.UserSyncModuleConfigGet() == null) DalController.UserSyncModuleConfigInsert(ModuleConfig);
            else DalController.UserSyncModuleConfigUpdate(ModuleConfig);

            // Reached only if the storage call returns; if it throws, SaveConfiguration reports
            // the error and the edits stay pending.
            _settingsChanged = false;
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            // A configuration whose auto-update failed cannot be validated until it is saved.
            if (!ModuleConfig.ConfigIsVersionUpgraded)
            {
                MessageBox.Show("The user sync module configuration must be updated. Please enter any necessary configuration changes and then click Save.");
            }
            else
            {
                if (_settingsChanged)
                {
                    DialogResult result = MessageBox.Show("You currently have unsaved changes. Validation will run against the saved configuration. Would you like to save the configuration before validating?", "Unsaved Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Whatever the answer, and even if this save is invalid or fails, the
                    // validator still opens against what is stored.
                    if (result == DialogResult.Yes)
                        SaveConfiguration();
                }

                // The validator is shown modally, so this form waits until it closes.
                frmAdSyncValidator frm = new frmAdSyncValidator();
                frm.ShowDialog();
            }
        }
    }
}
