/*
 * Shows the sync module's configured groups in an ObjectListView and lets the user add, edit and
 * delete them. Init stores the config and starts a background worker that rebuilds the rows from
 * the config's group list; the completion handler then binds them to the list. Add, edit and
 * delete change only _guiGroups and raise ConfigChanged, while RetrieveValues builds the value to
 * save by merging the original configs, the displayed subset and the current row settings. Buttons
 * and context menu items are re-enabled from the selection count on each selection change and menu
 * opening, and Add and Delete stay disabled while the worker runs.
 */
using BrightIdeasSoftware;
using CloudFaxToolkit.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncUser
{
    public partial class ctrlGroupListView : System.Windows.Forms.UserControl, CloudFaxToolkit.Common.IValidateControl
    {
        #region Controlled Member Data

        /// <summary>
        /// Set by Init and passed to every frmGroupConfigurator, so Init has to run before Add or
        /// Edit is used.
        /// </summary>
        private CloudFaxToolkit.Common.UserSyncModuleConfig userSyncModuleConfig;
        /// <summary>
        /// Set to true after each add, edit or delete.
        /// </summary>
        private bool _needUpdate = false;
        /// <summary>
        /// Assigned the config's own Groups reference in Init, not a copy; its count is the
        /// baseline that ConfirmGroupRemovals compares against.
        /// </summary>
        private List<AclGroupConfig> _aclGroups = new List<AclGroupConfig>();

        #endregion //Controlled Member Data

        /// <summary>
        /// Row objects bound to the list; the worker clears and refills it, and Add and Delete
        /// change it in place.
        /// </summary>
        private List<GuiGroup> _guiGroups = new List<GuiGroup>();

        private List<SELVILOR.SDK.Models.Product> _products = new List<SELVILOR.SDK.Models.Product>();
        private List<GroupPrincipal> _activeDirectoryGroups = new List<System.DirectoryServices.AccountManagement.GroupPrincipal>();
        private List<string> _exemptionUsers = new List<string>();

        // Tracks the configs currently displayed in the list (kept in sync with _guiGroups),
        // so that removals can be detected when merging into the larger user sync config.
        private readonly List<AclGroupConfig> _displayedConfigs = new List<AclGroupConfig>();

        /// <summary>
        /// True while the background worker is populating the group list.
        /// </summary>
        public bool IsBackgroundBusy => bgWGroups.IsBusy;

        public ctrlGroupListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the Group lister with appropriate configurations
        /// </summary>
        /// <param name="userSyncModuleConfig"></param>
        public void Init(CloudFaxToolkit.Common.UserSyncModuleConfig userSyncModuleConfig)
        {
            this.userSyncModuleConfig = userSyncModuleConfig;
            _exemptionUsers = this.userSyncModuleConfig.ExemptionUserNames;
            _aclGroups = this.userSyncModuleConfig.Groups;
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so Init must not
            // be called again while a load is still running.
            bgWGroups.RunWorkerAsync();
            RaiseBackgroundBusyChanged();
            // Called after the worker starts, so IsBusy is already true and Add and Delete come up
            // disabled.
            UpdateGroupButtons();
        }
        private void RaiseBackgroundBusyChanged()
        {
            BackgroundBusyChanged?.Invoke(this, EventArgs.Empty);
        }
        private void UpdateAfterChanges(object sender, EventArgs e)
        {
            ValuesChanged(sender, e);
            olvGroupList.BuildList();
            UpdateGroupButtons();
        }
        private void UpdateGroupButtons()
        {
            // Edit needs exactly one selection; Delete allows one or more; Add is available
            // unless a background load is running.
            if (olvGroupList.SelectedItems.Count == 0 || olvGroupList.Items.Count == 0)
            {
                // No selection or an empty list leaves only Add usable.
                tsmAddGroup.Enabled = true;
                tsmDeleteGroup.Enabled = false;
                tsmEditGroup.Enabled = false;
                btnAddGroup.Enabled = true;
                btnDeleteGroup.Enabled = false;
                btnEditGroup.Enabled = false;
            }
            else if (olvGroupList.SelectedItems.Count == 1)
            {
                tsmAddGroup.Enabled = true;
                tsmDeleteGroup.Enabled = true;
                tsmEditGroup.Enabled = true;
                btnAddGroup.Enabled = true;
                btnDeleteGroup.Enabled = true;
                btnEditGroup.Enabled = true;
            }
            else
            {
                // Two or more rows selected, for example three: Delete acts on all of them, but
                // Edit stays off because it opens a single row.
                tsmAddGroup.Enabled = true;
                tsmDeleteGroup.Enabled = true;
                tsmEditGroup.Enabled = false;
                btnAddGroup.Enabled = true;
                btnDeleteGroup.Enabled = true;
                btnEditGroup.Enabled = false;
            }
            // Add and Delete wait for the background load, which clears and refills _guiGroups.
            if (bgWGroups.IsBusy)
            {
                // Each chained assignment sets both the menu item and the matching button.
                tsmAddGroup.Enabled = btnAddGroup.Enabled = false;
                tsmDeleteGroup.Enabled = btnDeleteGroup.Enabled = false;
            }
        }
        private void RefreshGroupList()
        {
            // Rebinds the view to _guiGroups, so in-place changes to that list appear only after
            // this call.
            olvGroupList.ClearObjects();
            olvGroupList.SetObjects(_guiGroups);
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (!bgWGroups.IsBusy)
            {
                // Disables Add at once; UpdateGroupButtons below also disables Delete because
                // IsBusy is already true.
                btnAddGroup.Enabled = false;
                bgWGroups.RunWorkerAsync();
                UpdateGroupButtons();
                RaiseBackgroundBusyChanged();
            }
        }
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            frmGroupConfigurator configurator = new frmGroupConfigurator();
            // A null group tells the configurator to create a new one.
            configurator.Init(this.userSyncModuleConfig, null);
            configurator.ShowDialog(this);
            // Read regardless of how the dialog closed; a null Group means nothing is added.
            var group = configurator.Group;
            if (group != null)
            {
                _guiGroups.Add(group);
                _needUpdate = true;
                RefreshGroupList();
                ValuesChanged(sender, e);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (olvGroupList.SelectedItem == null)
            {
                return;
            }
            GuiGroup group = olvGroupList.SelectedItem.RowObject as GuiGroup;
            frmGroupConfigurator configurator = new frmGroupConfigurator();
            configurator.Init(this.userSyncModuleConfig, group);
            var result = configurator.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                // Only the settings are copied back; the same GuiGroup object stays in _guiGroups
                // and in the list.
                group.GroupSettings = configurator.Group.GroupSettings;
                _needUpdate = true;
                ValuesChanged(sender, e);
            }
            // Rebinds even when the dialog was cancelled.
            RefreshGroupList();
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // get selected items from olv and remove
            if (olvGroupList.SelectedItems.Count > 0)
            {
                // ToList takes a snapshot of the selection before any row is removed from
                // _guiGroups.
                foreach (GuiGroup groupToDelete in olvGroupList.SelectedObjects.OfType<GuiGroup>().ToList())
                {
                    _guiGroups.Remove(groupToDelete);
                }
                RefreshGroupList();
                _needUpdate = true;
                ValuesChanged(sender, e);
            }
            else
            {
                MessageBox.Show("Please select a group to delete.");
            }
        }

        private void olvGroupList_SelectionChanged(object sender, EventArgs e)
        {
            UpdateGroupButtons();
        }

        private void ctxGroups_Opening(object sender, CancelEventArgs e)
        {
            // Update the context menu whenever open for proper state            
            UpdateGroupButtons();
        }

        /// <summary>
        /// Runs on a worker thread and rewrites _guiGroups and _displayedConfigs, which is why Add
        /// and Delete are disabled while it is busy.
        /// </summary>
        private void bgWGroups_DoWork(object sender, DoWorkEventArgs e)
        {
            // get wf sdk products to track ACL groups
            List<SELVILOR.SDK.Models.Product> products = new List<SELVILOR.SDK.Models.Product>();
            try
            {
                // If this throws, products stays empty, so product rows below get a null product.
                products = CloudFaxToolkit.Common.AppConfig.Products;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error when grabbing WF products: " + ex.Message);
            }

            // Both lists are cleared and filled together so _displayedConfigs holds exactly the
            // configs behind the current rows.
            _guiGroups.Clear();
            _displayedConfigs.Clear();

            foreach (var config in _aclGroups)
            {
                // Checked once per config; the result feeds the In Active Directory checkbox
                // column.
                bool doesGroupExist = ActiveDirectoryFunctions.GroupExists(config.DomainName, config.GroupName);

                switch (config.LoginACL.ACLType)
                {
                    case SELVILOR.SDK.Models.ACLType.Account:
                        // Account entries for another account are not shown but remain in
                        // _aclGroups; with five configs of which one belongs to another account,
                        // four rows appear.
                        if (config.LoginACL.EntityId == CloudFaxToolkit.Common.AppConfig.Account.AccountId)
                        {
                            GuiGroup group = new GuiGroup(config, CloudFaxToolkit.Common.AppConfig.Account, doesGroupExist);
                            _guiGroups.Add(group);
                            _displayedConfigs.Add(config);
                        }
                        break;

                    case SELVILOR.SDK.Models.ACLType.Product:
                        // SingleOrDefault gives null when no product matches and throws
                        // InvalidOperationException if two products share the Id.
                        SELVILOR.SDK.Models.Product product = products.SingleOrDefault(i => i.Id == config.LoginACL.EntityId
                                                                                                && (config.LoginACL.ACLType == SELVILOR.SDK.Models.ACLType.Product));
                        GuiGroup productGroup = new GuiGroup(config, product, doesGroupExist);
                        _guiGroups.Add(productGroup);
                        _displayedConfigs.Add(config);
                        break;

                    // Configs with any other ACL type get no row and are left out of
                    // _displayedConfigs.
                    default:
                        break;
                }
            }
        }

        private void bgWGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once DoWork has finished, so the list is bound only to a
            // complete refill.
            RefreshGroupList();
            // UpdateGroupButtons now sees IsBusy as false and restores Delete by selection.
            btnAddGroup.Enabled = true;
            UpdateGroupButtons();
            RaiseBackgroundBusyChanged();
        }

        #region IValidateControl implementation

        /// <summary>
        /// Actually this control does no need value validation at this time.
        /// </summary>
        /// <returns></returns>
        public Tuple<bool, string> ValidateValues()
        {
            // Always reports valid with an empty message.
            return new Tuple<bool, string>(true, string.Empty);
        }

        public object RetrieveValues()
        {
            // Returns a newly merged list rather than the rows themselves.
            return BuildMergedGroups();
        }

        /// <summary>Raised when the group configuration is modified.</summary>
        public event EventHandler ConfigChanged;
        /// <summary>
        /// Raised when a load starts and when it completes, so listeners can read IsBackgroundBusy.
        /// </summary>
        public event EventHandler BackgroundBusyChanged;

        public void ValuesChanged(object sender, EventArgs e)
        {
            // Forwards the original sender and arguments unchanged.
            ConfigChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Builds the value that <see cref="RetrieveValues"/> returns.
        /// </summary>
        private List<AclGroupConfig> BuildMergedGroups()
        {
            // Receives the full original list, the subset that was displayed, and the current
            // settings of each row.
            return AdSyncGroupMerge.Merge(_aclGroups, _displayedConfigs, _guiGroups.Select(i => i.GroupSettings));
        }

        /// <summary>
        /// Returns true when the pending save would not shrink the number of groups in the
        /// configuration, or when the user confirms the removal of groups.
        /// </summary>
        public bool ConfirmGroupRemovals()
        {
            // A null group list counts as zero, so any result then passes the check below.
            int before = _aclGroups?.Count ?? 0;
            int after = BuildMergedGroups().Count;
            if (after >= before)
            {
                return true;
            }

            // With six groups before and four after, removed is 2 and the prompt shows (6 -> 4);
            // an equal or larger count returns true without asking.
            int removed = before - after;
            var result = MessageBox.Show(
                $"Saving will remove {removed} group(s) from the configuration ({before} -> {after}). Do you want to continue?",
                "Confirm Group Removal",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);
            return result == DialogResult.Yes;
        }
        #endregion


    }
}
