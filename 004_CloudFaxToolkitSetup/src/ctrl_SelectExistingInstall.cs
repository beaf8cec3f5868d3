/*
 * Lists the installs found by discovery in an ObjectListView and lets the user pick one or browse
 * to another folder, then hands the choice to SetupInfo. Init fills the list from
 * AppHelper.CFTInstalls once. Browsing checks a folder through DiscoveryHelper.Create and adds a
 * valid result to that list. Next is enabled only while a CftInstall is selected, so the selection
 * and click handlers call AppHelper.UpdateButtonState.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_SelectExistingInstall : UserControl, ISetupCtrl
    {
        public ctrl_SelectExistingInstall()
        {
            InitializeComponent();

        }

        public CftInstall SelectedInstall
        {
            get
            {
                // Returns null both when nothing is selected and when the selected object cannot
                // be cast to CftInstall, since the cast failure is swallowed.
                CftInstall result = null;
                try
                {
                    result = (CftInstall)olv.SelectedObject;
                }
                catch{ }

                return result;
            }
        }

        private bool _initCalled = false;
        public void Init()
        {
            if (_initCalled)
                return;
            _initCalled = true;
            
            // The date column shows InstallUTC as its short date and short time in the current
            // culture, joined by one space.
            olvInstallDate.AspectGetter = delegate(object obj)
            {
                return ((CftInstall)obj).InstallUTC.ToShortDateString() 
                    + " " + ((CftInstall)obj).InstallUTC.ToShortTimeString();
            };
            olv.SetObjects(AppHelper.CFTInstalls);
            
            // When there is exactly one install it is preselected, so Next can be enabled without
            // a click.
            if (AppHelper.CFTInstalls.Count == 1)
            {
                olv.SelectedObject = AppHelper.CFTInstalls[0];
            }
            olv.Update();

            
            // Cleared first, so wizard types other than Update and UnInstall leave the description
            // empty.
            lblDesc.Text = "";
            if (SetupInfo.WizardType == WizardType.Update)
            {
                lblDesc.Text = "You have chosen to update or repair an existing installation.  "
                    + "Please select the existing installation to upgrade or repair.  If you do not find "
                    + "it in the list, you can locate it by browsing for an installation folder.";
            }
            if (SetupInfo.WizardType == WizardType.UnInstall)
            {
                lblDesc.Text = "You have chosen to uninstall an existing installation.  "
                    + "Please select the existing installation or browse to and existing installation "
                    + "if it is not listed.";
            }
        }

        public bool InitCalled{ get { return _initCalled; } }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return SelectedInstall != null; } }
        public bool BtnBackVisible { get { return true; } }
        public bool BtnBackEnabled { get { return true; } }

        public bool BtnNextClicked()
        {
            // Next is enabled only while SelectedInstall is non-null, so a null value does not
            // reach SetSetupInfo through this page.
            SetupInfo.SetSetupInfo(SelectedInstall);
            return true;
        }

        public bool BtnBackClicked()
        {
            return true;
        }
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string folderPath;
            using (FolderBrowserDialog fld = new FolderBrowserDialog())
            {
                fld.ShowDialog();
                folderPath = fld.SelectedPath;
            }

            // The path the dialog holds after it closes goes to DiscoveryHelper.Create. A null or
            // invalid result only sets a status message and leaves the list unchanged.
            CftInstall item = DiscoveryHelper.Create(folderPath);

            if (item != null && item.IsValid)
            {
                AppHelper.CFTInstalls.Add(item);
                olv.SetObjects(AppHelper.CFTInstalls);
                olv.Update();
            }
            else
            {
                AppHelper.SetStatusText("Path " + folderPath + " is not a CFT install");
            }
            AppHelper.UpdateButtonState();
        }

        private void dgvInstalls_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            AppHelper.UpdateButtonState();
        }

        private void olv_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppHelper.UpdateButtonState();
        }

        private void olv_Click(object sender, EventArgs e)
        {
            AppHelper.UpdateButtonState();
        }

      
    }
}
