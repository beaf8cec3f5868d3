/*
 * Finishes UnInstall: on its first Init it logs the removal, then loads every registered install,
 * drops the ones whose BasePath matches SetupInfo.BaseFolder and writes the list back, reporting
 * success or the error in the log and the status bar. All wizard buttons are hidden, so Finish,
 * which exits the application, is the only way out.
 */
using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Last step of UnInstall: drops the install's registry record, so discovery no longer lists
    /// it, and closes the wizard on Finish.
    /// </summary>
    public partial class ctrl_End_UnInstall : UserControl, ISetupCtrl
    {
        public ctrl_End_UnInstall()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            // The registry update runs once, however often the wizard loads this step.
            if (_initCalled)
                return;
            _initCalled = true;

            lblTitle.Text = "UnInstall Complete";
            txtStatus.AppendText("CloudFax Toolkit was removed from " + SetupInfo.BaseFolder + "." + Environment.NewLine);

            try
            {
                var installs = RegistryHelper.GetAllRegistryInstalls();
                // The comparison ignores case, so C:\CFT matches c:\cft, and every matching entry
                // is removed, duplicates included.
                installs.RemoveAll(i => i.BasePath.ToLower() == SetupInfo.BaseFolder.ToLower());
                RegistryHelper.PutAllRegistryInstalls(installs);
                txtStatus.AppendText("The installation was removed from the registry." + Environment.NewLine);
                AppHelper.SetStatusText("Status: UnInstall is complete.  Click Finish to close.");
            }
            catch (Exception ex)
            {
                // A registry failure is only reported, in red on the status bar, and the step
                // still ends normally.
                txtStatus.AppendText("The installation could not be removed from the registry: " + ex.Message + Environment.NewLine);
                AppHelper.SetStatusText("Status: The installation could not be removed from the registry: " + ex.Message, System.Drawing.Color.Red);
            }
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return false; } }
        public bool BtnNextEnabled { get { return false; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return false; }
        public bool BtnBackClicked() { return false; }

        private void cmdFinish_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
