using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Models;
using SuperCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncUser
{
    /// <summary>
    /// Adds or edits one AD group of the user sync: the group, and the ACL its members get on the
    /// account or on one fax line, with the role and whether they sign on through SSO. Group is
    /// set only when the dialog is closed with Save; a group being edited also takes the new
    /// entity and AD state there, as the list that shows it keeps its own object.
    /// </summary>
    public partial class frmGroupConfigurator : Form
    {
        public GuiGroup Group { get; private set; }
        private GuiGroup _editedGroup;

        public frmGroupConfigurator()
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
        /// A null group opens the dialog for a new one: a SendOnly ACL on a fax line.
        /// </summary>
        public void Init(UserSyncModuleConfig userSyncModuleConfig, GuiGroup group)
        {
            _editedGroup = group;
            AclGroupConfig settings = group?.GroupSettings ?? new AclGroupConfig(string.Empty, new LoginACL { ACLType = ACLType.Product, UserRoleLevel = UserRoleLevel.SendOnly });

            txtDomainName.Text = settings.DomainName;
            txtGroupName.Text = settings.GroupName;
            chkSSOEnabled.Checked = settings.SSOEnabled;
            cmbAclType.Populate(new List<ACLType> { ACLType.Account, ACLType.Product }, DisplayWrapper<ACLType>.GetDisplayName, settings.LoginACL.ACLType);
            cmbPermission.Populate(Enum.GetValues(typeof(UserRoleLevel)).Cast<UserRoleLevel>().ToList(), DisplayWrapper<UserRoleLevel>.GetDisplayName, settings.LoginACL.UserRoleLevel);
            cmbProduct.Populate(AppConfig.Products.OrderBy(i => i.Name).ToList(), i => i.Name, AppConfig.Products.FirstOrDefault(i => i.Id == settings.LoginACL.EntityId));
            txtAccount.Text = AppConfig.Account.AccountName;
            UpdateEnabledControls(null, null);
        }

        private void UpdateEnabledControls(object sender, EventArgs e)
        {
            cmbProduct.Enabled = cmbAclType.GetSelected(ACLType.Product) == ACLType.Product;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ACLType aclType = cmbAclType.GetSelected(ACLType.Product);
            Product product = cmbProduct.GetSelected<Product>(null);
            if (string.IsNullOrWhiteSpace(txtGroupName.Text))
            {
                MessageBox.Show("Please enter the AD group name.", "No Group Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (aclType == ACLType.Product && product == null)
            {
                MessageBox.Show("Please select a fax line.", "No Fax Line Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string domainName = string.IsNullOrWhiteSpace(txtDomainName.Text) ? null : txtDomainName.Text.Trim();
            var settings = new AclGroupConfig(txtGroupName.Text.Trim(), new LoginACL
            {
                ACLType = aclType,
                EntityId = aclType == ACLType.Product ? product.Id : AppConfig.Account.AccountId,
                UserRoleLevel = cmbPermission.GetSelected(UserRoleLevel.SendOnly)
            }, chkSSOEnabled.Checked);
            settings.DomainName = domainName;

            bool inActiveDirectory = ActiveDirectoryFunctions.GroupExists(domainName, settings.GroupName);
            Group = aclType == ACLType.Product
                ? new GuiGroup(settings, product, inActiveDirectory)
                : new GuiGroup(settings, AppConfig.Account, inActiveDirectory);
            if (_editedGroup != null)
            {
                _editedGroup.Entity = Group.Entity;
                _editedGroup.InActiveDirectory = inActiveDirectory;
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
