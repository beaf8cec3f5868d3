using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Starts the install's service again after an update, the counterpart of
    /// ctrl_ServiceControl_Stop.
    /// </summary>
    public partial class ctrl_ServiceControl_Start : UserControl, ISetupCtrl
    {
        public ctrl_ServiceControl_Start()
        {
            InitializeComponent();
        }
        public bool InitCalled { get; private set; } = false;

        public void Init()
        {
            AppHelper.SetStatusText("Status: Ready to Start the service.");

            if (InitCalled)
                return;
            InitCalled = true;

            var svcStatus = SvcHelper.GetStatus(SetupInfo.WindowsService);

            // When there is nothing to start, the button becomes Verify so a click only rechecks.
            if (svcStatus == CftServiceStatus.NonInstalled)
            {
                AppHelper.SetStatusText("Status: It appears that the service isn't installed.  Click Next to continue.");
                cmdStart.Text = "Verify";
            }
            if (svcStatus == CftServiceStatus.Running)
            {
                AppHelper.SetStatusText("Status: It appears that the service is already running.  Click Next to continue.");
                cmdStart.Text = "Verify";
            }

            AppHelper.UpdateButtonState();
        }

        /// <summary>
        /// The page is shown only when a service is known and is Stopped. Otherwise the wizard
        /// skips it.
        /// </summary>
        public bool CanLoad
        {
            get
            {
                return (SetupInfo.WindowsService != null
                    && SvcHelper.GetStatus(SetupInfo.WindowsService) == CftServiceStatus.Stopped);
            }
        }

        public bool BtnNextVisible { get { return true; } }
        /// <summary>
        /// Next is allowed once the service is Running or not installed.
        /// </summary>
        public bool BtnNextEnabled { get { return SvcHelper.GetStatus(SetupInfo.WindowsService) == CftServiceStatus.Running
                || SvcHelper.GetStatus(SetupInfo.WindowsService) == CftServiceStatus.NonInstalled; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return true; }
        public bool BtnBackClicked() { return true; }

        /// <summary>
        /// "Start Service" sends the start request and switches to Verify; "Verify" reports the
        /// status and may switch back.
        /// </summary>
        private void cmdStart_Click(object sender, EventArgs e)
        {
            var svcStatus = SvcHelper.GetStatus(SetupInfo.WindowsService);

            if (svcStatus == CftServiceStatus.NonInstalled)
            {
                AppHelper.SetStatusText("Status: Click Next to continue.");
                AppHelper.UpdateButtonState();
                cmdStart.Text = "Verify";
                return;
            }

            if (cmdStart.Text == "Start Service")
            {
                cmdStart.Text = "Verify";

                try
                {
                    // Whether the service started is learned through a later Verify.
                    SetupInfo.WindowsService.Start();
                }
                catch (Exception ex)
                {
                    AppHelper.SetStatusText("Status: The start request failed: " + ex.Message);
                    return;
                }

                AppHelper.SetStatusText("Status: Starting service.");
                return;
            }

            if (cmdStart.Text == "Verify")
            {
                if (svcStatus == CftServiceStatus.Running)
                {
                    AppHelper.SetStatusText("Status: The service has started.  Click Next to continue.");
                }
                else if (svcStatus == CftServiceStatus.Stopped)
                {
                    AppHelper.SetStatusText("Status: The service has not started yet.  Click Start Service to try again.");
                    cmdStart.Text = "Start Service";
                }
                else if (svcStatus == CftServiceStatus.StartPending)
                {
                    AppHelper.SetStatusText("Status: The service is starting.  Click Verify to check again.");
                }

                AppHelper.UpdateButtonState();
            }
        }
    }
}
