/*
 * Deletes the install's folders when the user clicks Start. It first refuses to run while any
 * process is found running from the base folder. The folder list is built from SetupInfo's install
 * flags. Each folder that exists is deleted recursively, and a failure is logged for that folder
 * alone without stopping the rest. Next opens after one attempt, whatever its outcome, and Start
 * is disabled so the cleanup runs once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Removes what the file deploy step put into the base folder: the setup copy, the common,
    /// client and server folders of the install and the extract folder. The database and the logs
    /// stay, as the database step says of uninstalls; the base folder goes only when it is left
    /// empty.
    /// </summary>
    public partial class ctrl_UninstallCleanup : UserControl, ISetupCtrl
    {
        private bool _cleanupDone = false;

        public ctrl_UninstallCleanup()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Status: Ready to remove the installed files.");

            if (_initCalled)
                return;
            _initCalled = true;
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return _cleanupDone; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return _cleanupDone; }
        public bool BtnBackClicked() { return true; }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            // Files held by running programs can't be removed, so the same check as the file
            // deploy step runs first.
            var p = SvcHelper.GetRunningProcessesContainingStartDirectory(SetupInfo.BaseFolder);
            // When the process lookup itself fails (Success is false), the check is passed over
            // and cleanup goes ahead.
            if (p.Success && p.Result.Count > 0)
            {
                string msg = "Please close the following processes before trying again: ";
                foreach (var pp in p.Result)
                {
                    msg += "\r\n " + pp.MainModule.FileName;
                }
                MessageBox.Show(msg);
                return;
            }

            txtStatus.Text = string.Empty;
            bool failed = false;
            this.RunWithLoadingCursor(() => failed = !RemoveInstalledFiles());
            Log(failed ? "Cleanup finished with errors.  The folders named above are left in place." : "Success: Cleanup complete.");

            // This is set even when there were errors, so the user can move on; the log names the
            // folders that were left behind.
            _cleanupDone = true;
            cmdStart.Enabled = false;
            AppHelper.UpdateButtonState();
        }

        private bool RemoveInstalledFiles()
        {
            // For example, a server-only install with base folder C:\X yields C:\X\Setup, then
            // C:\X\ plus each common folder, then C:\X\ plus each server folder, and last
            // TempFolder, which is added as given rather than joined to the base folder.
            List<string> folders = new List<string> { "Setup" };
            folders.AddRange(SetupInfo.CommonFolders);
            if (SetupInfo.ClientInstall) { folders.AddRange(SetupInfo.ClientFolders); }
            if (SetupInfo.ServerInstall) { folders.AddRange(SetupInfo.ServerFolders); }

            List<string> paths = folders.Select(i => Path.Combine(SetupInfo.BaseFolder, i)).ToList();
            paths.Add(SetupInfo.TempFolder);

            bool ok = true;
            foreach (string path in paths)
            {
                // A folder that was never created is skipped without a message and does not count
                // as an error.
                if (!Directory.Exists(path))
                    continue;
                try
                {
                    Directory.Delete(path, true);
                    Log("Removed: " + path);
                }
                catch (Exception ex)
                {
                    Log("Could not remove " + path + ": " + ex.Message);
                    ok = false;
                }
            }

            // The base folder goes only when nothing at all is left in it, such as the kept
            // database or logs. The delete is non-recursive, and its outcome does not change the
            // returned result.
            if (Directory.Exists(SetupInfo.BaseFolder) && !Directory.EnumerateFileSystemEntries(SetupInfo.BaseFolder).Any())
            {
                Directory.Delete(SetupInfo.BaseFolder);
                Log("Removed: " + SetupInfo.BaseFolder);
            }
            return ok;
        }

        private void Log(string text)
        {
            txtStatus.AppendText(text + Environment.NewLine);
            AppHelper.SetStatusText(text);
        }
    }
}
