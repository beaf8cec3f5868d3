/*
 * A wizard page that installs the service under a user-given account. A click checks that both
 * fields are filled, clears the log, then runs InstallService under the loading cursor.
 * InstallService checks the credentials through SvcHelper and creates the service only if they
 * pass. On success it stores the service name in SetupInfo. Each step is written to the page log
 * and the status bar.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Registers the installed service with Windows (sc.exe create, started automatically) under
    /// the account the user gives, once SvcHelper has checked its credentials. Shown for server
    /// installs only.
    /// </summary>
    public partial class ctrl_ServiceInstall : UserControl, ISetupCtrl
    {
        /// <summary>
        /// Set by the first click that passes the field check and never cleared, so Next stays
        /// enabled after that.
        /// </summary>
        private bool _attempted = false;

        public ctrl_ServiceInstall()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Status: Ready to install the service.");

            // The status text above is reset on every call; only the first call gets past this
            // point.
            if (_initCalled)
                return;
            _initCalled = true;
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return SetupInfo.ServerInstall; } }
        public bool BtnNextVisible { get { return true; } }
        /// <summary>
        /// Next follows an attempt, whatever its result; the log tells what happened.
        /// </summary>
        public bool BtnNextEnabled { get { return _attempted; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return true; }
        public bool BtnBackClicked() { return true; }

        /// <summary>
        /// The executable the service runs: the service program in the base folder's service folder.
        /// </summary>
        private static string ServiceExecutablePath
        {
            // Uses the first entry of ServerFolders as the service folder under BaseFolder.
            get { return Path.Combine(Path.Combine(SetupInfo.BaseFolder, SetupInfo.ServerFolders[0]), "CloudFaxToolkit.Service.exe"); }
        }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed, so a password made only of spaces passes this check
            // and is sent as typed.
            if (txtUser.Text.Trim().Length == 0 || txtPass.Text.Length == 0)
            {
                MessageBox.Show("Please set the user name and password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppHelper.SetStatusText("Please set the user name and password.");
                return;
            }

            txtStatus.Text = string.Empty;
            this.RunWithLoadingCursor(() => InstallService(txtUser.Text.Trim(), txtPass.Text));
            // Set once InstallService returns, whether it succeeded or not.
            _attempted = true;
            AppHelper.UpdateButtonState();
        }

        private void InstallService(string userName, string password)
        {
            Log("Checking the credentials of " + userName + ".");
            bool credsOk;
            try
            {
                credsOk = SvcHelper.CheckUserCreds(userName, password);
            }
            catch (Exception ex)
            {
                // A failed check stops here, so ServiceCreate is never reached.
                Log("Could not check the credentials: " + ex.Message);
                return;
            }
            if (!credsOk)
            {
                Log("The user name or password is not valid.  The service was not installed.");
                return;
            }

            string serviceName = SetupInfo.CFT_SERVICE_BASE_NAME;
            Log("Creating service '" + serviceName + "' for " + ServiceExecutablePath + ".");
            // The base name is passed as both the first and third arguments.
            var result = SvcHelper.ServiceCreate(serviceName, ServiceExecutablePath, serviceName, userName, password);
            if (result.Success)
            {
                // Only a successful create records the name; ctrl_ServiceUnInstall's CanLoad
                // requires this value to be set.
                SetupInfo.WindowsServiceName = serviceName;
                Log("Success: The service was installed.");
            }
            else
            {
                Log("Failed to install the service: " + result.Exception.Message);
            }
        }

        private void Log(string text)
        {
            txtStatus.AppendText(text + Environment.NewLine);
            AppHelper.SetStatusText(text);
        }
    }
}
