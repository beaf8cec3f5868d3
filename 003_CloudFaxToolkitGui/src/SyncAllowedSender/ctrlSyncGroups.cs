/*
 * Shows the module config's group list in an ObjectListView and lets the user add, edit or delete
 * groups from buttons, a double-click or a right-click menu. Init stores the config, starts a
 * background pass that checks each group against Active Directory, and fills the list. Each change
 * edits the config's own Groups list in place and raises ConfigChanged. RetrieveValues hands back
 * that same list.
 */
using CloudFaxToolkit.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncAllowedSender
{
    public partial class ctrlSyncGroups : UserControl, IValidateControl
    {
        #region Fields
        /// <summary>
        /// Reads through assmc on every access, so it throws NullReferenceException until Init has
        /// run.
        /// </summary>
        List<GroupConfig> _groups { get { return assmc.Groups; } }
        AllowedSenderSyncModuleConfig assmc = null;
        /// <summary>
        /// MouseDown stores its event args and time here so that MouseUp can tell whether a quick
        /// right click happened.
        /// </summary>
        MouseEventArgs evt = null;
        DateTime dtm = DateTime.Now;
        #endregion

        #region Constructor
        public ctrlSyncGroups()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        public event EventHandler ConfigChanged;
        #endregion

        #region Functions

        public void Init(AllowedSenderSyncModuleConfig moduleConfig)
        {
            assmc = moduleConfig;

            // Starts the directory check before the first fill, so the list first shows the stored
            // InActiveDirectory values. Calling Init again while the worker is busy throws
            // InvalidOperationException. Add and Delete wait for the worker, which loops over _groups.
            btnAddGroup.Enabled = btnDeleteGroup.Enabled = false;
            bgWGroups.RunWorkerAsync();

            ReloadOlv();
        }

        private void UpdateAfterChanges(object sender, EventArgs e)
        {
            ValuesChanged(sender, e);
            // Raises ConfigChanged first, then redraws the list from the objects it already holds.
            olv.BuildList();
        }

        private void ReloadOlv()
        {
            // Clearing before SetObjects makes the list match _groups after an add or remove.
            olv.ClearObjects();
            olv.SetObjects(_groups);
        }
        #endregion

        #region UI Events

        private void olv_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A right button released within 500 ms of the press opens the menu. For example,
                // a release after 300 ms shows it and one after 600 ms does nothing. The catch
                // swallows any exception thrown here.
                if (evt.Button == System.Windows.Forms.MouseButtons.Right && new TimeSpan(System.DateTime.Now.Ticks - dtm.Ticks).TotalMilliseconds < 500)
                {
                    // With a row selected the menu offers Edit and Delete; with none it offers
                    // only Add.
                    if (olv.SelectedObject != null)
                    {
                        ctx.Items.Clear();
                        ctx.Items.Add("Edit");
                        ctx.Items.Add("Delete");
                        ctx.Show(olv, e.Location);
                    }
                    if (olv.SelectedObject == null)
                    {
                        ctx.Items.Clear();
                        ctx.Items.Add("Add");
                        ctx.Show(olv, e.Location);
                    }
                }
            }
            catch { }
        }

        private void olv_MouseDown(object sender, MouseEventArgs e)
        {
            evt = e;
            dtm = DateTime.Now;
        }

        private void olv_DoubleClick(object sender, EventArgs e)
        {
            if (olv.SelectedObject != null)
            {
                EditSelectedGroup(sender, e);
            }
        }

        private void ctx_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicks are ignored while the worker runs, because changing _groups during its
            // foreach would make the enumeration throw InvalidOperationException.
            if (bgWGroups.IsBusy) return;
            // Matches on item text, so these strings must equal the ones added in olv_MouseUp.
            switch (e.ClickedItem.Text)
            {
                case "Delete":
                    DeleteSelectedGroup(sender, e);
                    ValuesChanged(sender, e);
                    break;

                case "Edit":
                    EditSelectedGroup(sender, e);
                    ValuesChanged(sender, e);
                    break;

                case "Add":
                    AddNewGroup(sender, e);
                    ValuesChanged(sender, e);
                    break;
            }
        }

        private void DeleteSelectedGroup(object sender, EventArgs e)
        {
            // With no selection nothing happens and no change event is raised.
            if (olv.SelectedItem == null)
                return;

            GroupConfig g = olv.SelectedItem.RowObject as GroupConfig;
            // Removes the object from the module config's own list, so the config loses the group
            // at once.
            _groups.Remove(g);

            ValuesChanged(sender, e);
            ReloadOlv();
        }

        private void EditSelectedGroup(object sender, EventArgs e)
        {
            if (olv.SelectedItem == null)
                return;

            GroupConfig g = olv.SelectedItem.RowObject as GroupConfig;

            frmGroupConfigurator dlg = new frmGroupConfigurator();
            dlg.Init(g);
            // The dialog is modal and owned by this control.
            var res = dlg.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                g = dlg.Group;
                ValuesChanged(sender, e);
            }
            // The list is reloaded even when the dialog is cancelled.
            ReloadOlv();
        }

        private void AddNewGroup(object sender, EventArgs e)
        {
            frmGroupConfigurator dlg = new frmGroupConfigurator();
            dlg.Init(null);
            var res = dlg.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                GroupConfig g = dlg.Group;
                // An OK result with a null Group adds nothing.
                if (g != null)
                {
                    _groups.Add(g);
                    ReloadOlv();
                    ValuesChanged(sender, e);
                }
            }
        }

        private void bgWGroups_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and makes one directory lookup per group, writing the
            // result straight onto the shared GroupConfig objects.
            foreach (var c in _groups)
            {
                c.InActiveDirectory =
                    ActiveDirectoryFunctions.GroupExists(c.DomainName, c.GroupName);
            }

        }
        /// <summary>
        /// Runs back on the UI thread, so the list can safely be rebuilt here to show the directory
        /// results. Add Group and Delete Group are enabled only at this point.
        /// </summary>
        private void bgWGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ReloadOlv();

            btnAddGroup.Enabled = btnDeleteGroup.Enabled = true;
        }
        #endregion

        public Tuple<bool, string> ValidateValues()
        {
            // Always reports success with an empty message.
            return new Tuple<bool, string>(true, string.Empty);
        }

        public object RetrieveValues()
        {
            // Returns the live list, not a copy.
            return _groups;
        }

        public void ValuesChanged(object sender, EventArgs e)
        {
            // Does nothing when there are no subscribers.
            ConfigChanged?.Invoke(sender, e);
        }
    }
}
