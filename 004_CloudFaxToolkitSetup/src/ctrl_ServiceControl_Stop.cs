/*
 * Wizard page that lets the user stop the CFT Windows service held in SetupInfo.WindowsService
 * before going on. The page is offered only while that service is running or start-pending. Next
 * is enabled only once SvcHelper reports the service stopped or not installed. The caption of
 * cmdStart holds the page state: "Stop Service" sends a stop request and switches to "Verify", and
 * "Verify" reports the status and switches back if the service is still running.
 */
using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_ServiceControl_Stop : UserControl, ISetupCtrl
    {
        public ctrl_ServiceControl_Stop()
        {
            InitializeComponent();

        }
        public bool InitCalled { get; private set; } = false;

        public void Init()
        {
            AppHelper.SetStatusText("Status: Ready to Stop the service.");

            
            if (InitCalled)  // Executed more than once?
                return;  

            InitCalled = true;  // Executed firstTime

            // On the first run only, the status is checked once. For a missing or already stopped
            // service the button becomes Verify, so a click only confirms the state; any other
            // status keeps Stop Service.
            var svcStatus = SvcHelper.GetStatus(SetupInfo.WindowsService);

            if (svcStatus == CftServiceStatus.NonInstalled)
            {
                AppHelper.SetStatusText("Status: It appears that the service isn't installed.  Click Next to continue.");
                cmdStart.Text = "Verify";
            }
            if (svcStatus == CftServiceStatus.Stopped)
            {
                AppHelper.SetStatusText("Status: It appears that the service is already stopped.  Click Next to continue.");
                cmdStart.Text = "Verify";
            }

            AppHelper.UpdateButtonState();
        }

        

        public bool CanLoad
        {
            get
            {
                return (SetupInfo.WindowsService != null 
                    && (SvcHelper.GetStatus (SetupInfo.WindowsService) == CftServiceStatus.Running
                    || SvcHelper.GetStatus(SetupInfo.WindowsService) == CftServiceStatus.StartPending)); // Service Running or Start Pending

            }
        }


        public bool BtnNextVisible { get { return true; } }
        /// <summary>
        /// The status is queried on each read, so the Next button follows the service's current
        /// state.
        /// </summary>
        public bool BtnNextEnabled { get { return SvcHelper.GetStatus(SetupInfo.WindowsService) == CftServiceStatus.Stopped 
                || SvcHelper.GetStatus (SetupInfo.WindowsService) == CftServiceStatus.NonInstalled; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return true; }
        public bool BtnBackClicked() { return true; }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            var svcStatus = SvcHelper.GetStatus(SetupInfo.WindowsService);

            // A missing service skips both branches below and leaves the button on Verify.
            if (svcStatus == CftServiceStatus.NonInstalled)
            {
                AppHelper.SetStatusText("Status: Click Next to continue.");
                AppHelper.UpdateButtonState();
                cmdStart.Text = "Verify";
                return;
            }

            if (cmdStart.Text == "Stop Service")
            {
                cmdStart.Text = "Verify";

                try
                {
                    // Errors from Stop are ignored; the next Verify click shows the outcome.
                    SetupInfo.WindowsService.Stop();
                }
                catch (Exception)
                {
                }

                AppHelper.SetStatusText("Status: Stopping service.");
                return;
            }

            if (cmdStart.Text == "Verify")
            {
                SetupInfo.WindowsService.Refresh();

                // The branches test the status read at the start of this click. Statuses other
                // than Stopped, Running and StopPending leave the caption as it is and only
                // refresh the buttons.
                if (svcStatus == CftServiceStatus.Stopped)
                {
                    AppHelper.SetStatusText("Status: The service has stopped.  Click Next to continue.");

                }
                else if (svcStatus == CftServiceStatus.Running)
                {
                    AppHelper.SetStatusText("Status: The service has not stopped yet.  Click Stop Service to try again.");
                    cmdStart.Text = "Stop Service";
                }
                else if (svcStatus == CftServiceStatus.StopPending)
                {
                    AppHelper.SetStatusText("Status: The service is stopping.  Click Verify to check again.");
                }

                AppHelper.UpdateButtonState();
            }



            return;
        }


    }
}
