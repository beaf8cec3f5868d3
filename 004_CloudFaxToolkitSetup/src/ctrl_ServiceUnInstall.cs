using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Removes the install's Windows service (sc.exe delete): the one discovery matched to the
    /// install's Service folder. Shown when the install holds the service and one was matched; a
    /// service of the same name that runs another install's folder is left alone.
    /// </summary>
    public partial class ctrl_ServiceUnInstall : UserControl, ISetupCtrl
    {
        private bool _attempted = false;

        public ctrl_ServiceUnInstall()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Status: Ready to remove the service.");

            if (_initCalled)
                return;
            _initCalled = true;
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return SetupInfo.ServerInstall && !string.IsNullOrEmpty(SetupInfo.WindowsServiceName); } }
        public bool BtnNextVisible { get { return true; } }
        /// <summary>
        /// Next follows an attempt, whatever its result; the log tells what happened.
        /// </summary>
        public bool BtnNextEnabled { get { return _attempted; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return true; }
        public bool BtnBackClicked() { return true; }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            string serviceName = SetupInfo.WindowsServiceName;

            txtStatus.Text = string.Empty;
            Log("Removing service '" + serviceName + "'.");
            CftResult<bool> result = null;
            this.RunWithLoadingCursor(() => result = SvcHelper.ServiceDelete(serviceName));
            if (result.Success)
            {
                Log("Success: The service was removed.");
            }
            else
            {
                Log("Failed to remove the service: " + result.Exception.Message);
            }
            _attempted = true;
            AppHelper.UpdateButtonState();
        }

        private void Log(string text)
        {
            txtStatus.AppendText(text + Environment.NewLine);
            AppHelper.SetStatusText(text);
        }
    }
}
