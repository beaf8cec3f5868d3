/*
 * Splash window shown during startup. The caller constructs it, calls Init to load branding into
 * the labels and logo, and then writes progress text through Status while the window stays open.
 */
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;

namespace CloudFaxToolkit.Gui
{
    public partial class frmSplashScreen : Form
    {
        public frmSplashScreen()
        {
            InitializeComponent();
            try
            {
                // Any failure reading the branded icon is ignored, which keeps the icon set by
                // InitializeComponent.
                if (BrandingController.ApplicationIcon != null)
                    this.Icon = BrandingController.ApplicationIcon;
            }
            catch
            {
            }
        }

        public void Init()
        {
            BrandingController.Init(AppConfig.BrandName);
            PopulateValues();
        }

        public string Status
        {
            get { return lblStatus.Text; }
            set { lblStatus.Text = value; }
        }

        private void PopulateValues()
        {
            picResellerLogo.Image = BrandingController.CompanyLogo;
            picResellerLogo.SizeMode = PictureBoxSizeMode.Zoom;

            // The two name labels keep their designer text unless an application name is
            // configured; company name and phone are overwritten even when empty.
            if (!string.IsNullOrEmpty(BrandingController.CompanyConfig.ApplicationName))
            {
                lblConfiguratorName.Text = BrandingController.CompanyConfig.ApplicationName + " Configurator";
                lblApplicationName.Text = BrandingController.CompanyConfig.ApplicationName;
            }

            lblCompanyName.Text = BrandingController.CompanyConfig.CompanyName;
            lblCompanyPhoneNumber.Text = BrandingController.CompanyConfig.CompanyPhone;
        }

    }
}
