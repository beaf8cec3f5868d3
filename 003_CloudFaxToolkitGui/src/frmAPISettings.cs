using System;
using System.Windows.Forms;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// The basic settings the configurator needs before it can start: the cloud API's endpoint,
    /// encoding and admin login. OK copies them onto the config given to Init, which config then
    /// holds with its other settings unchanged.
    /// </summary>
    public partial class frmAPISettings : Form
    {
        public Config config;

        public frmAPISettings()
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
        /// A null config starts from the brand's default endpoint and encoding.
        /// </summary>
        public void Init(Config config)
        {
            this.config = config ?? new Config(BrandingController.EndpointUrl, BrandingController.EndpointEncoding);
            txtApiUrl.Text = this.config.WfApiEndpointUrl;
            cmbApiEncoding.SelectedItem = this.config.WfAPIEncoding;
            txtApiUser.Text = this.config.WfApiUser;
            txtApiPassword.Text = this.config.WfApiPassword;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtApiUrl.Text) || cmbApiEncoding.SelectedItem == null || string.IsNullOrWhiteSpace(txtApiUser.Text) || string.IsNullOrEmpty(txtApiPassword.Text))
            {
                MessageBox.Show("Complete all required fields", "Missing Required Fields", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            config.WfApiEndpointUrl = txtApiUrl.Text.Trim();
            config.WfAPIEncoding = cmbApiEncoding.SelectedItem.ToString();
            config.WfApiUser = txtApiUser.Text.Trim();
            config.WfApiPassword = txtApiPassword.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
