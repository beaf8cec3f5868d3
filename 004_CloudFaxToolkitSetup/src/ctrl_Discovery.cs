/*
 * Runs a one-time background scan for existing CloudFax Toolkit Enterprise installs and shows its
 * progress as a wizard page. Init starts bkw_Discovery. Its DoWork gathers candidate base paths
 * from the registry and from matching Windows services, drops duplicates, and keeps each path that
 * DiscoveryHelper.Create turns into a valid CftInstall. RunWorkerCompleted marks discovery
 * complete, which enables Next, and BtnNextClicked hands the list to AppHelper.CFTInstalls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;

namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_Discovery : UserControl, ISetupCtrl
    {
        public ctrl_Discovery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only in RunWorkerCompleted, on an error or a string result. BtnNextEnabled returns
        /// it, so Next stays disabled until the scan ends.
        /// </summary>
        private bool _discoveryComplete = false;
        List<CftInstall> _allCftInstalls = new List<CftInstall>();
        private bool _initCalled = false;
        public void Init()
        {
            // The status text is set on every visit to the page, before the guard, so returning to
            // the page still shows this message.
            AppHelper.SetStatusText("Discovering Existing CloudFax Toolkit Installations.");

            if (_initCalled)
                return;

            // If the worker is already busy, _initCalled stays false and a later Init call tries
            // again.
            if (!bkw_Discovery.IsBusy)
            {
                bkw_Discovery.RunWorkerAsync();
                _initCalled = true;
            }
        }


        public bool InitCalled
        {
            get { return _initCalled; }
        }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return _discoveryComplete; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked()
        {
            AppHelper.CFTInstalls = _allCftInstalls;
            return true;
        }

        public bool BtnBackClicked()
        {
            return true;
        }

        #region Background Worker

        private void bkw_Discovery_DoWork(object sender, DoWorkEventArgs e)
        {
            var allGuidPaths = new List<string>();

            // Each ReportProgress string reaches bkw_Discovery_ProgressChanged on the UI thread,
            // which appends it to txtStatus and the status bar.
            bkw_Discovery.ReportProgress(0, "Getting Registry Information");
            try
            {
                var regPaths = GetInstallPathsFromRegistry();
                allGuidPaths.AddRange(regPaths);
                bkw_Discovery.ReportProgress(10, String.Format("Found {0} registry keys to search.", regPaths.Count));
            }
            catch (Exception err)
            {
                // A failure here ends DoWork before any services are searched. The wrapped
                // exception arrives as e.Error in RunWorkerCompleted.
                throw new Exception("Failed to get Registry Information", err);
            }

            bkw_Discovery.ReportProgress(15, "Searching through Windows Services.");
            try
            {
                var svcPaths = GetInstallPathsFromServices();
                allGuidPaths.AddRange(svcPaths);
                bkw_Discovery.ReportProgress(10, String.Format("Found {0} service instances to search.", svcPaths.Count));
            }
            catch (Exception err)
            {
                throw new Exception("Failed to get Service Information", err);
            }

            // With no candidates, the method returns early with the same "Success" result, so the
            // page still completes with an empty list.
            if (allGuidPaths.Count == 0)
            {
                bkw_Discovery.ReportProgress(10, "Install Discovery Complete.");
                bkw_Discovery.ReportProgress(10, "Found no CFT Installations.");
                e.Result = "Success";
                return;
            }

            // To only validate unique paths in case there are multiple duplicates.  Case insensitive.
            allGuidPaths = allGuidPaths.GroupBy(i => i.ToLower()).Select(i => i.First()).ToList();

            // Null results and items whose IsValid is false are dropped, so the list holds only
            // valid installs.
            foreach (var path in allGuidPaths)
            {
                var item = DiscoveryHelper.Create(path);
                if (item != null && item.IsValid)
                    _allCftInstalls.Add(item);
            }

            bkw_Discovery.ReportProgress(0, String.Format("Found {0} installs on this machine.", _allCftInstalls.Count));

            e.Result = "Success";
        }

        private void bkw_Discovery_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null && e.UserState is string)
            {
                txtStatus.AppendText(e.UserState + Environment.NewLine);
                AppHelper.SetStatusText(e.UserState.ToString());
            }
        }

        private void bkw_Discovery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork, including the wrapped registry or service failures,
            // arrives here and is shown in full.
            if (e.Error != null)
            {
                txtStatus.AppendText(e.Error.ToString());
                AppHelper.SetStatusText(e.Error.ToString());
                // Even though we didn't discover anything, we have completed the discovery task. 
                _discoveryComplete = true;
            }
            else if (e.Result != null && e.Result is string)
            {
                txtStatus.AppendText(e.Result + Environment.NewLine);
                AppHelper.SetStatusText(e.Result.ToString());
                _discoveryComplete = true;
            }
            // Runs in every outcome. If there is no error and Result is not a string,
            // _discoveryComplete stays false and Next stays disabled.
            AppHelper.UpdateButtonState();
        }

        #endregion

        #region Helpers

        private List<string> GetInstallPathsFromRegistry()
        {
            return RegistryHelper.GetAllRegistryInstalls().Where(i => i.IsValidBasePath)
                .Select(i => i.BasePath).ToList();
        }

        private List<string> GetInstallPathsFromServices()
        {
            List<string> results = new List<string>();

            List<ServiceController> svcs = null;
            try
            {
                // A lookup failure counts as finding no services, so it never reaches DoWork's
                // catch.
                svcs = SvcHelper.FindAllServices("CloudFax Toolkit Enterprise");
            }
            catch
            {
                return results;
            }

            if (svcs == null || svcs.Count == 0)
                return results;

            foreach (var sc in svcs)
            {
                try
                {
                    var svcPath = RegistryHelper.ReadKey("ImagePath", String.Format(@"SYSTEM\CurrentControlSet\Services\{0}", sc.ServiceName));
                    // Example: a quoted ImagePath like "C:\App\svc.exe" -x loses its leading quote
                    // and is cut at the next quote to C:\App\svc.exe. GetDirectoryName then gives
                    // C:\App.
                    if (svcPath.StartsWith("\""))
                        svcPath = svcPath.Substring(1).Split('"')[0];
                    svcPath = Path.GetDirectoryName(svcPath);

                    // When the executable's folder ends with the first entry of
                    // SetupInfo.ServerFolders (compared case-insensitively), the base path becomes
                    // that folder's parent.
                    if (svcPath.ToLower().EndsWith(SetupInfo.ServerFolders[0].ToLower()))
                    {
                        svcPath = Directory.GetParent(svcPath).FullName;
                    }
                    
                    // Only directories that exist are returned. An exception for one service skips
                    // just that service.
                    if (Directory.Exists(svcPath))
                    {
                        results.Add(svcPath);
                    }
                }
                catch { }
            }
            return results;
        }

        #endregion
    }
}
