using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Models;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncAllowedSender
{
    /// <summary>
    /// Adds or edits one AD group of the allowed-sender sync: the group whose members' emails may
    /// send to a fax line, whether they get feedback, and a note. Save writes the values into the
    /// group given to Init, or into a new one, which Group then returns.
    /// </summary>
    public partial class frmGroupConfigurator : Form
    {
        public GroupConfig Group { get; private set; }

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
        /// A null group opens the dialog for a new one.
        /// </summary>
        public void Init(GroupConfig group)
        {
            Group = group;
            txtDomainName.Text = group?.DomainName;
            txtGroupName.Text = group?.GroupName;
            chkUseFeedback.Checked = group?.UseFeedback ?? false;
            txtNote.Text = group?.Note;
            cmbProduct.Populate(AppConfig.Products.OrderBy(i => i.Name).ToList(), i => i.Name, AppConfig.Products.FirstOrDefault(i => group != null && i.Id == group.ProductId));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Product product = cmbProduct.GetSelected<Product>(null);
            if (string.IsNullOrWhiteSpace(txtGroupName.Text))
            {
                MessageBox.Show("Please enter the AD group name.", "No Group Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (product == null)
            {
                MessageBox.Show("Please select a fax line.", "No Fax Line Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (Group == null) Group = new GroupConfig();
            Group.GroupName = txtGroupName.Text.Trim();
            Group.DomainName = string.IsNullOrWhiteSpace(txtDomainName.Text) ? null : txtDomainName.Text.Trim();
            Group.ProductId = product.Id;
            Group.UseFeedback = chkUseFeedback.Checked;
            Group.Note = txtNote.Text;
            Group.InActiveDirectory = ActiveDirectoryFunctions.GroupExists(Group.DomainName, Group.GroupName);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
