/*
 * A wizard step that installs the program files. A BackgroundWorker, started by the Start button,
 * unzips the package into the temp folder, copies the selected folder groups into the base folder,
 * copies the running setup executable into a Setup subfolder, and then rewrites appSettings values
 * in each copied .config file. The worker sends its messages to the status log through
 * ProgressChanged. RunWorkerCompleted reads the Result and Error to decide whether Next is
 * allowed. Init runs on each visit and rebuilds the replacement map from SetupInfo.
 */
namespace CloudFaxToolkit.Setup
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml;

	public partial class ctrl_DeployFiles : UserControl, ISetupCtrl
	{
		/// <summary>
		/// Becomes true only when the worker finishes with no error and a null Result. It gates
		/// both Next and Back.
		/// </summary>
		private bool _hasCopied = false;
		/// <summary>
		/// Maps the XPath of an appSettings entry to the text written into that entry's value
		/// attribute.
		/// </summary>
		private Dictionary<string, string> Replacements = new Dictionary<string, string>();
		public bool BtnBackVisible { get; private set; } = true;
		public bool BtnBackEnabled { get; private set; } = true;

		public ctrl_DeployFiles()
		{
			InitializeComponent();
		}

		public bool InitCalled { get; private set; }
		/// <summary>
		/// Runs on every load, as AppHelper calls Init each time. The replacement values are
		/// read from SetupInfo on every visit, so later changes to SetupInfo are seen here.
		/// </summary>
		public void Init()
		{
			InitCalled = true;
			// LogFolder falls back to LogPath when it is null. "{folder}" stays literal here and
			// is replaced per config file in AppConfigCopy.
			this.Replacements = new Dictionary<string, string>()
			{
				{ "//configuration/appSettings/add[(@key='LogFolder')]", SetupInfo.LogFolder ?? SetupInfo.LogPath },
				{ "//configuration/appSettings/add[(@key='LogFileName')]", "CFT-{folder}.log" },
				{ "//configuration/appSettings/add[(@key='DalType')]", SetupInfo.DalType },
				{ "//configuration/appSettings/add[(@key='NodeName')]", SetupInfo.NodeName },
				{ "//configuration/appSettings/add[(@key='ConnStr')]", SetupInfo.CryptConnStr },
			};

			AppHelper.SetStatusText("Status: Ready to copy binaries.");
			if (!SetupInfo.ClientInstall && !SetupInfo.ServerInstall)
			{
				string message = "No Client or Server install was selected.";
				txtStatus.AppendText(message);
				AppHelper.SetStatusText(message);
				this.cmdStart.Enabled = false;
				this._hasCopied = false;
			}
			else if (!bkworker.IsBusy)
			{
				this.cmdStart.Enabled = true;
			}
		}

		public bool CanLoad => true;
		public bool BtnNextVisible => true;
		public bool BtnNextEnabled => _hasCopied;
		/// <summary>
		/// After asking the worker to cancel, this pumps messages until the worker is no longer
		/// busy. The pumping lets the worker's progress and completion events reach the UI thread
		/// in the meantime.
		/// </summary>
		public bool BtnBackClicked()
		{
			if (bkworker.IsBusy)
			{
				bkworker.CancelAsync();
			}

			System.Threading.SpinWait.SpinUntil(() => { Application.DoEvents(); return !bkworker.IsBusy; });
			Application.DoEvents();
			AppHelper.UpdateButtonState();

			return true;
		}
		public bool BtnNextClicked()
		{
			return this._hasCopied;
		}

		/// <summary>
		/// By convention a null e.Result means success, and any string is a stop or failure message
		/// for RunWorkerCompleted. Exceptions that are not caught here, for example from
		/// GetBinariesFileCount or AppConfigCopy, arrive there as e.Error and open the fatal error
		/// step.
		/// </summary>
		private void bkworker_DoWork(object sender, DoWorkEventArgs e)
		{
			int progress = 0;
			if (FileHelper.EnsureBaseDirectory())
			{
				bkworker.ReportProgress(progress, "Directory Created: " + SetupInfo.BaseFolder);
			}

			// The temp folder is cleared only before a fresh unzip. Once files are unzipped, a
			// second Start reuses them while the temp folder of the chosen base folder holds them.
			if (!FileHelper.HaveUnzipped || !Directory.Exists(SetupInfo.TempFolder))
			{
				if (FileHelper.DeleteTempDirectory())
				{
					bkworker.ReportProgress(progress, "Deleting temp folder: " + SetupInfo.TempFolder);
				}
			}

			if (e.Cancel)
			{
				e.Result = "Canceled";
				return;
			}

			// Unzip the binaries
			if (!FileHelper.HaveUnzipped || !Directory.Exists(SetupInfo.TempFolder))
			{
				try
				{
					FileHelper.Unzip();
				}
				catch (Exception ux)
				{
					e.Result = ("Unzip failed: " + ux.ToString());
					return;
				}

				progress = 5;
				bkworker.ReportProgress(progress, "Unzip completed");
			}

			if (e.Cancel)
			{
				e.Result = "Canceled";
				return;
			}

			// The common folders are always included, followed by the client and server folders
			// for the components selected.
			List<string> folders = new List<string>(SetupInfo.CommonFolders);
			if (SetupInfo.ClientInstall) { folders.AddRange(SetupInfo.ClientFolders); }
			if (SetupInfo.ServerInstall) { folders.AddRange(SetupInfo.ServerFolders); }

			// Check target directory
			bkworker.ReportProgress(progress, "Checking Directory " + SetupInfo.BaseFolder);

			bool haveMoreFiles = false;
			try
			{
				haveMoreFiles = CheckDestinationBinaries(folders, ref progress);
			}
			catch (Exception ux)
			{
				e.Result = ("Check directory failed: " + ux.ToString());
				return;
			}
			
			// A fresh install refuses to write into folders that already hold files. Other wizard
			// types go on and overwrite them.
			if (haveMoreFiles && SetupInfo.WizardType == WizardType.Install)
			{
				e.Result = "Stopping: There are files in the base folder.";
				return;
			}
			else if (e.Cancel)
			{
				e.Result = "Canceled";
				return;
			}

			// Count the files
			int totalFileCount = this.GetBinariesFileCount(folders);
            bkworker.ReportProgress(progress, $"We will copy {totalFileCount:N0} files");

			if (e.Cancel)
			{
				e.Result = "Canceled";
				return;
			}

            CopySetupProgram("Setup");
            CopyBinaryFile(folders, totalFileCount);
			if (e.Cancel)
			{
				e.Result = "Canceled";
				return;
			}

			bkworker.ReportProgress(95, "Binary copy complete!");


			// Replacements
			AppConfigCopy(folders);
			bkworker.ReportProgress(100, "Config copy complete!");
		}

		/// <summary>
		/// Creates the base folder and each target folder when they are missing. It returns true at
		/// the first file found anywhere beneath any target folder. Subfolders alone do not count,
		/// so a folder that holds only empty subfolders returns false. Folders are created even
		/// when the result is true.
		/// </summary>
		private bool CheckDestinationBinaries(List<string> folderNames, ref int progress)
		{
			DirectoryInfo baseDir = new DirectoryInfo(SetupInfo.BaseFolder);
			if (!baseDir.Exists)
			{
				baseDir.Create();

                bkworker.ReportProgress(progress, "Base Directory doesn't exist.  Creating directory");
            }

            foreach (string folder in folderNames)
			{
				string targetPath = Path.Combine(SetupInfo.BaseFolder, folder);
                DirectoryInfo di = new DirectoryInfo(targetPath);
				if (di.Exists)
				{
					bkworker.ReportProgress(progress, $"Folder found: {di.Name}.");
				}
				else
				{
					di.Create();
                    bkworker.ReportProgress(progress, $"Folder created: {di.Name}.");
                }

                IEnumerable<FileSystemInfo> lis = di.EnumerateFileSystemInfos("*", SearchOption.AllDirectories);
                foreach (FileSystemInfo fsi in lis)
				{
					if (fsi is FileInfo)
					{
						return true;
					}
                    else if (fsi is DirectoryInfo)
					{
						bkworker.ReportProgress(progress, $"Folder found: {fsi.Name}.");
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Counts only the files directly inside each extracted folder, not those in its
		/// subfolders. A folder missing from the temp folder throws.
		/// </summary>
		private int GetBinariesFileCount(List<string> folderNames)
		{
			int fileCount = 0;
			foreach (string folder in folderNames)
			{
				string fromPath = Path.Combine(SetupInfo.TempFolder, folder);
				if (!Directory.Exists(fromPath))
				{
					throw new Exception("Unable to find folder: " + fromPath);
				}

				List<string> files = Directory.GetFiles(fromPath).ToList();
				int count = files.Count;
				fileCount += count;
			}

			return fileCount;
		}

		/// <summary>
		/// Copies the running executable into BaseFolder\&lt;folderName&gt; and overwrites any
		/// existing file. The copy is skipped when setup already runs from that path. The
		/// comparison ignores case, because copying a file onto itself fails.
		/// </summary>
		private void CopySetupProgram(string folderName)
		{
			string source = System.Windows.Forms.Application.ExecutablePath;

			string targetPath = Path.Combine(SetupInfo.BaseFolder, folderName);
			if (!Directory.Exists(targetPath))
			{
				Directory.CreateDirectory(targetPath);
			}

			targetPath = Path.Combine(targetPath, Path.GetFileName(source));
			if (source.ToLower() == targetPath.ToLower())
			{
				// Do nothing, cant copy the same file over itself
			}
            else
			File.Copy(source, targetPath, true);
		}

		/// <summary>
		/// Mirrors each extracted folder into the folder of the same name under the base folder.
		/// </summary>
		private void CopyBinaryFile(List<string> folderNames, int totalFileCount)
		{
			totalFileCount++;

			int fileCount = 0;
			foreach (string folder in folderNames)
			{
				string fromPath = Path.Combine(SetupInfo.TempFolder, folder);
				string targetPath = Path.Combine(SetupInfo.BaseFolder, folder);

                CopyFilesRecursively(fromPath, targetPath);
            }
		}

        /// <summary>
        /// The directory tree is created first so that every File.Copy target folder exists. Target
        /// paths are made by string replacement of the source prefix. For example, with C:\t\Svc
        /// mapped to C:\Base\Svc, the file C:\t\Svc\bin\a.dll is copied to C:\Base\Svc\bin\a.dll.
        /// Progress is always reported as 50.
        /// </summary>
        private void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            bkworker.ReportProgress(50, "Copying all files in: " + targetPath);

            foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));
            }

            foreach (string newPath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
            {
                string x = newPath.Replace(sourcePath, targetPath);
				bkworker.ReportProgress(50, "Copying file to: " + x);
                File.Copy(newPath, x, true);
            }
        }

        /// <summary>
        /// Only *.config files directly inside each target folder are edited. Entries whose XPath
        /// matches no node are skipped. A null replacement value makes Contains throw, which
        /// reaches the worker's completion as an error.
        /// </summary>
        private void AppConfigCopy(List<string> folderNames)
		{
			foreach (string folder in folderNames)
			{
				string folderPath = Path.Combine(SetupInfo.BaseFolder, folder);
				string[] configFiles = Directory.GetFiles(folderPath, "*.config");
				foreach (string x in configFiles)
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(x);

					foreach (KeyValuePair<string, string> kvp in Replacements)
					{
						string xpath = kvp.Key;
						string value = kvp.Value;
						if (value.Contains("{folder}"))
						{
							var lis = new DirectoryInfo(Path.GetDirectoryName(x));
							// This yields the name of the config file's own folder. For example,
							// C:\Base\Server\app.config gives "Server", so the log name becomes
							// "CFT-Server.log".
							var folderStr = lis.FullName.Replace(lis.Parent.FullName, "").Replace("\\", "").Replace("/", "");

							value = value.Replace("{folder}", folderStr);
						}

						XmlNode node = doc.SelectSingleNode(xpath);
						if (node != null)
						{
							node.Attributes.GetNamedItem("value").Value = value;
						}
					}

					doc.Save(x);
				}
			}
		}

        #region Background Worker

        /// <summary>
        /// Runs on the UI thread. Only string messages are logged, and the same text is also shown
        /// in the status bar.
        /// </summary>
        private void bkworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (e.UserState != null && e.UserState is string)
			{
				txtStatus.AppendText((string)e.UserState + Environment.NewLine);
				AppHelper.SetStatusText(e.UserState.ToString());
			}
		}
		private void bkworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this._hasCopied = (e.Error == null && e.Result == null);
			if (e.Error != null)
			{
				txtStatus.AppendText(e.Error.ToString());
				AppHelper.SetStatusText(e.Error.ToString());

				AppHelper.SetErrorControl(e.Error, messageBoxHistory: txtStatus.Text);
			}
			else if (e.Result != null && e.Result is string)
			{
				string result = (string)e.Result;
				txtStatus.AppendText(result + Environment.NewLine);
				AppHelper.SetStatusText(e.Result.ToString());

				// A cancel or a "Stopping" result re-enables Start for another try. Other failure
				// strings leave Start disabled and Next off.
				if (result == "Canceled" || result.StartsWith("Stopping"))
				{
					this._hasCopied = false;
					this.cmdStart.Enabled = true;
				}
			}

			// After a successful copy Back stays disabled. After any other outcome it is enabled
			// again.
			BtnBackEnabled = !_hasCopied;
			AppHelper.UpdateButtonState();
		}

		/// <summary>
		/// Refuses to start while any process found by the lookup runs from the base folder, and
		/// lists their file paths. If the lookup throws, the exception is swallowed and the run
		/// starts anyway.
		/// </summary>
		private void cmdStart_Click(object sender, EventArgs e)
		{
			try
			{
				var p = SvcHelper.GetRunningProcessesContainingStartDirectory(SetupInfo.BaseFolder);
				if (p.Success)
				{
					if (p.Result.Count > 0)
					{
						string msg = "Please close the following processes before trying again: ";
						foreach(var pp in p.Result)
						{
							msg += "\r\n " + pp.MainModule.FileName;
						}
						MessageBox.Show(msg);
						return;
					}
				}
			}
			catch
			{
			}

			if (!bkworker.IsBusy)
			{
				txtStatus.Text = string.Empty;
				bkworker.RunWorkerAsync();
				cmdStart.Enabled = false;

				AppHelper.SetStatusText("Status: Running...");
			}


            // Back is disabled even when the worker was already busy and no new run started.
            BtnBackEnabled = false;
            AppHelper.UpdateButtonState();
		}

        #endregion
    }
}
