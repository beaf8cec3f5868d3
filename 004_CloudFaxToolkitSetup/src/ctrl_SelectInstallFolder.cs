/*
 * Wizard page that collects the base folder, the log folder and the node name. Next is enabled
 * only when the base folder exists on disk and the node name is not empty. Text changes and focus
 * leaving refresh the wizard buttons, so this rule is checked again as the user types. On Next,
 * the base folder is saved and a missing log folder is created. Then the log folder, the node name
 * and a default file-database path under the base folder are saved.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_SelectInstallFolder : UserControl, ISetupCtrl
    {
        #region ISetupCtrl Members
        private bool _initCalled = false;
        public ctrl_SelectInstallFolder()
        {
            InitializeComponent();
        }
        public void Init()
        {
            AppHelper.SetStatusText("Select Installation Folders.", null, null);
            if (_initCalled) { return; }
            _initCalled = true;
            // The node name is filled once from SetupInfo, which holds the host name by default.
            // The base and log boxes start empty.
            txtNodeName.Text = SetupInfo.NodeName;
        }

        public bool InitCalled
        {
            get { return _initCalled; }
        }

        public bool CanLoad
        {
            get { return true ; }
        }

        public bool BtnNextVisible
        {
            get { return true; }
        }

        public bool BtnNextEnabled
        {
            get
            {
                bool b = true;
                // The log folder is not checked here, because BtnNextClicked creates it when
                // missing.
                if (!Directory.Exists(txtBaseFolder.Text)) { b = false; }
                if (string.IsNullOrEmpty(txtNodeName.Text)) { b = false; }
                return b;
            }
        }

        public bool BtnBackVisible
        {
            get { return true; }
        }

        public bool BtnBackEnabled
        {
            get { return true; }
        }

        public bool BtnNextClicked()
        {   
            // Checks the same rule that enables the Next button.
            if (BtnNextEnabled)
            {
                SetupInfo.BaseFolder = txtBaseFolder.Text;
                // An empty log folder box also ends in the catch below, because no directory can
                // be created from an empty path.
                if (!Directory.Exists(txtLogFolder.Text))
                {
                    // This also creates missing parent folders. An invalid path is caught here, after
                    // BaseFolder is saved but before the rest.
                    try
                    {
                        Directory.CreateDirectory(txtLogFolder.Text);
                    }
                    catch (Exception)
                    {
                        AppHelper.SetStatusText("Status:  There is an error.  Please check that your selected folders exist.", null, null);
                        return false;
                    }
                }
                SetupInfo.LogFolder = txtLogFolder.Text;
                SetupInfo.NodeName = txtNodeName.Text;
                // Example: a base of C:\CFT gives C:\CFT\Db\CFT.db, which the file-database page
                // then shows.
                SetupInfo.File_Db = Path.Combine(Path.Combine(txtBaseFolder.Text, "Db"), "CFT.db");
                return true;
            }
            else
            {
                AppHelper.SetStatusText("Status:  There is an error.  Please check that your selected folders exist.", null, null);
                return false;
            }
        }

        public bool BtnBackClicked()
        {
            return (true);
        }
        #endregion

        private void cmdBase_Click(object sender, EventArgs e)
        {
            // If the typed folder does not exist, the dialog opens at its last selected path,
            // which starts as c:\.
            if (Directory.Exists(txtBaseFolder.Text)) { fldr.SelectedPath = txtBaseFolder.Text; }
            DialogResult result = fldr.ShowDialog();

            if (result == DialogResult.OK)
            {
                txtBaseFolder.Text = fldr.SelectedPath;
                SetupInfo.BaseFolder = txtBaseFolder.Text;
                // Choosing a base folder resets the log folder to <base>\Log and replaces any log
                // folder picked earlier.
                txtLogFolder.Text = Path.Combine(txtBaseFolder.Text, "Log");
            }
            AppHelper.UpdateButtonState();
        }

        private void cmdLog_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(txtLogFolder.Text)) { fldr.SelectedPath = txtLogFolder.Text; }
            DialogResult result = fldr.ShowDialog();

            if (result == DialogResult.OK)
            {
                txtLogFolder.Text = fldr.SelectedPath;
                SetupInfo.LogFolder = txtLogFolder.Text;
            }
            AppHelper.UpdateButtonState();
        }

        private void Any_TextChanged(object sender, EventArgs e)
        {
            AppHelper.UpdateButtonState();
        }

        private void Any_Leave(object sender, EventArgs e)
        {
            AppHelper.UpdateButtonState();
        }
    }
}
