using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Runs each redistributable installer that the binaries carry in their Dependencies folder
    /// (SetupInfo.DependencyFolder), one after another, waiting for each to end. Next is enabled
    /// once a run has completed.
    /// </summary>
    public partial class ctrl_Install_Redistributables : UserControl, ISetupCtrl
    {
        private bool _runDone = false;

        public ctrl_Install_Redistributables()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Status: Ready to install the redistributables.");

            if (_initCalled)
                return;
            _initCalled = true;
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return _runDone; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return _runDone; }
        public bool BtnBackClicked() { return true; }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            if (!bkworker.IsBusy)
            {
                txtStatus.Text = string.Empty;
                bkworker.RunWorkerAsync();
                cmdStart.Enabled = false;
                AppHelper.SetStatusText("Status: Running...");
            }
        }

        private void bkworker_DoWork(object sender, DoWorkEventArgs e)
        {
            string folder = SetupInfo.DependencyFolder;
            // Installers are the programs and packages directly in the folder, run in name order.
            var installers = Directory.Exists(folder)
                ? Directory.GetFiles(folder).Where(i => Path.GetExtension(i).ToLower() == ".exe" || Path.GetExtension(i).ToLower() == ".msi")
                    .OrderBy(i => i.ToLower()).ToList()
                : new System.Collections.Generic.List<string>();

            if (installers.Count == 0)
            {
                e.Result = "No redistributables found in " + folder + ".  Nothing to install.";
                return;
            }

            foreach (string installer in installers)
            {
                bkworker.ReportProgress(50, "Installing: " + Path.GetFileName(installer));
                // The shell opens each file with its registered handler, so a .msi package runs
                // through the Windows installer.
                using (Process process = Process.Start(new ProcessStartInfo(installer) { UseShellExecute = true, WorkingDirectory = folder }))
                {
                    process.WaitForExit();
                    bkworker.ReportProgress(50, Path.GetFileName(installer) + " ended with exit code " + process.ExitCode + ".");
                }
            }
            e.Result = "Redistributables installed.";
        }

        private void bkworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is string)
            {
                txtStatus.AppendText((string)e.UserState + Environment.NewLine);
                AppHelper.SetStatusText((string)e.UserState);
            }
        }

        private void bkworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An installer that can't be started sends the wizard to the fatal-error step, as the
            // file deploy step does.
            _runDone = e.Error == null;
            if (e.Error != null)
            {
                txtStatus.AppendText(e.Error.ToString());
                AppHelper.SetErrorControl(e.Error, txtStatus.Text);
            }
            else
            {
                txtStatus.AppendText((string)e.Result + Environment.NewLine);
                AppHelper.SetStatusText((string)e.Result);
            }
            AppHelper.UpdateButtonState();
        }
    }
}
