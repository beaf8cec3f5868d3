/*
 * Closes out an Install or Update wizard. On its first Init, it reports where the toolkit was
 * installed and adds the current install to the list kept in the registry. After that, the only
 * way out is Finish, which exits the application. Next and Back stay hidden and disabled, and
 * their click handlers return false.
 */
using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Last step of Install and Update: records the install in the registry, where discovery
    /// finds it again, and closes the wizard on Finish.
    /// </summary>
    public partial class ctrl_End_Install : UserControl, ISetupCtrl
    {
        public ctrl_End_Install()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            // The guard stops a second visit to this step from writing to the registry again and
            // from repeating the status text.
            if (_initCalled)
                return;
            _initCalled = true;

            lblTitle.Text = SetupInfo.WizardType == WizardType.Update ? "Update Complete" : "Installation Complete";
            txtStatus.AppendText("CloudFax Toolkit " + SetupInfo.InstallerVersion.AssemblyVersion + " is installed in " + SetupInfo.BaseFolder + "." + Environment.NewLine);

            try
            {
                // The rewrite keeps one entry per base folder, the newest, so an update only
                // refreshes its install time.
                var installs = RegistryHelper.GetAllRegistryInstalls();
                installs.Add(SetupInfo.ToRegistryInstall());
                RegistryHelper.PutAllRegistryInstalls(installs);
                txtStatus.AppendText("The installation was recorded in the registry." + Environment.NewLine);
                AppHelper.SetStatusText("Status: Setup is complete.  Click Finish to close.");
            }
            catch (Exception ex)
            {
                // If the registry write fails, the message goes to the log and, in red, to the
                // status bar. The step stays on screen and Finish still exits.
                txtStatus.AppendText("The installation could not be recorded in the registry: " + ex.Message + Environment.NewLine);
                AppHelper.SetStatusText("Status: The installation could not be recorded in the registry: " + ex.Message, System.Drawing.Color.Red);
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
