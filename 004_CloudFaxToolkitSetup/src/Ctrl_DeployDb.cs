/*
 * Runs the database step of a setup wizard: when Start is pressed, it creates, upgrades or checks
 * the application database on a BackgroundWorker and writes each step into a read-only log. DoWork
 * picks one branch from SetupInfo.WizardType and SetupInfo.DbInstallType: a new SQL Server
 * database, an existing SQL Server database, a new SQLite file, or an upgrade of either of the
 * two; uninstall leaves the database alone. The helpers share the "Db" folder under
 * SetupInfo.TempFolder. They unzip the package through FileHelper when that folder is missing or
 * FileHelper.HaveUnzipped is false, then run version-numbered scripts in numeric order. Messages
 * travel through ReportProgress to the UI thread, and the completion handler sets the flag that
 * BtnNextEnabled reads before it asks AppHelper to refresh the wizard buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// The ISetupCtrl members return fixed values, except BtnNextEnabled, which follows
    /// _deployDone; Back is always hidden and disabled on this page.
    /// </summary>
    public class ctrl_DeployDb : UserControl,ISetupCtrl
    {
        private Label label2;
        private Label label5;
        private Label label1;
        /// <summary>
        /// Disabled as soon as a run starts; nothing in this class enables it again, so a started
        /// run cannot be repeated from this control.
        /// </summary>
        private Button cmdStart;
        /// <summary>
        /// Cleared at each start, then filled one line per progress message; on failure its whole
        /// text is also handed to AppHelper.SetErrorControl.
        /// </summary>
        private TextBox txtStatus;
        /// <summary>
        /// Started from the UI thread, so its ProgressChanged and RunWorkerCompleted handlers run
        /// back on that thread and may touch controls, while DoWork must not.
        /// </summary>
        private BackgroundWorker bkworker;
        private IContainer components = null;

        /// <summary>
        /// Becomes true on the first Init and is never reset in this class.
        /// </summary>
        public bool InitCalled { get; private set; } = false;
        public ctrl_DeployDb()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Refreshes the status bar text on every call; only the first call changes InitCalled.
        /// </summary>
        public void Init()
        {
            AppHelper.SetStatusText("Status: Database Final setup and check.");

            if (!InitCalled)
            {
                InitCalled = true;          
            }
        }
        public bool CanLoad
        {
            get
            {
                return true;
            }
        }
        public bool BtnNextVisible
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// False until a worker run has completed, so Next stays disabled until Start has been
        /// pressed and the run has finished.
        /// </summary>
        public bool BtnNextEnabled
        {
            get
            {
                return _deployDone;
            }
        }
        public bool BtnBackVisible
        {
            get
            {
                return false;
            }
        }
        public bool BtnBackEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Both handlers always return true, so this page never blocks the wizard from moving on.
        /// </summary>
        public bool BtnNextClicked()
        {
            return true;
        }
        public bool BtnBackClicked()
        {
            return true;
        }


        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!bkworker.IsBusy)
            {
                txtStatus.Text = string.Empty;
                bkworker.RunWorkerAsync();
                cmdStart.Enabled = false;
                AppHelper.SetStatusText("Running...");
            }
        }
        /// <summary>
        /// The IsBusy guard ignores clicks during a run; calling RunWorkerAsync on a busy worker
        /// would throw InvalidOperationException.
        /// </summary>
        private void cmdStart_Click(object sender, EventArgs e)
        {
            if (!bkworker.IsBusy)
            {
                // Clears the log first so that it holds only this run's messages.
                txtStatus.Text = string.Empty;
                bkworker.RunWorkerAsync();
                cmdStart.Enabled = false;
                AppHelper.SetStatusText("Status: Running...");


            }
        }

        /// <summary>
        /// Runs on a worker thread and reports only through ReportProgress and e.Result, where
        /// "Failed" marks failure. Some success paths leave e.Result null, and the completion
        /// handler then adds no closing line. For example, an Install on Sql_Existing whose version
        /// matches ends with e.Result null.
        /// </summary>
        private void bkworker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (SetupInfo.WizardType == WizardType.UnInstall)
            {
                // Uninstall runs no database action at all and only reports success.
                bkworker.ReportProgress(100, "Success: Uninstall does not remove or modify databases.");

                e.Result = "Success";
            }
            else if (SetupInfo.WizardType == WizardType.Install && SetupInfo.DbInstallType == DbInstallType.Sql_New)
            {
                // New SQL Server database: CreateNewMSSqlDb does every check, the script run and
                // the final verification.
                bkworker.ReportProgress(100, "Starting deploy/verification of SQL Db.");


                if (CreateNewMSSqlDb())
                {
                    bkworker.ReportProgress(100, "Success: Completed deploy/verification of SQL Db.");

                    e.Result = "Success";
                }
                else
                {
                    bkworker.ReportProgress(100, "Failed deploy/verification of SQL Db.");

                    e.Result = "Failed";
                }
            }
            else if (SetupInfo.WizardType == WizardType.Install && SetupInfo.DbInstallType == DbInstallType.Sql_Existing)
            {
                // Existing SQL Server database on install: the schema must already be present and
                // DatabaseVersionInt must equal the installer's. No scripts run, and on success
                // e.Result stays null.
                bkworker.ReportProgress(50, "Starting deploy/verification of SQL Db.");

                if (!CheckMSSqlDbSchema())
                {
                    bkworker.ReportProgress(100, "Failed deploy/verification of SQL Db.");

                    e.Result = "Failed";
                    return;
                }

             
                try
                {
                    // An exception from reading the version is caught below and turns into a
                    // "Failed" result with its message.
                    var existing = SqlHelper.GetDbVersion(SetupInfo.ConnStr);
                    var proposed = SetupInfo.InstallerVersion;
                    if (existing.DatabaseVersionInt != proposed.DatabaseVersionInt)
                    {
                        bkworker.ReportProgress(100, "Database version " + existing.AssemblyVersion.ToString() + " and installer version " + proposed.AssemblyVersion.ToString() + " are not compatible.");
                        e.Result = "Failed";
                        return;
                    }

                }
                catch (Exception dbCheckError)
                {
                    bkworker.ReportProgress(100, "Failed to check DB version. " + dbCheckError.Message);
                    e.Result = "Failed";
                }
            }
            else if (SetupInfo.WizardType == WizardType.Install && SetupInfo.DbInstallType == DbInstallType.File)
            {
                bkworker.ReportProgress(10, "Starting deploy/verification of File Db at " + SetupInfo.File_Db + ".");


                if (CreateNewSQLiteDb())
                {
                    bkworker.ReportProgress(100, "Success: Completed deploy/verification of File Db at " + SetupInfo.File_Db + ".");

                    e.Result = "Success";
                }
                else
                {
                    bkworker.ReportProgress(100, "Failed deploy/verification of File Db at " + SetupInfo.File_Db + ".");

                    e.Result = "Failed";
                }
            }
            else if (SetupInfo.WizardType == WizardType.Update && SetupInfo.DbInstallType == DbInstallType.Sql_Existing)
            {
                // SQL Server update: the schema must exist before anything runs, the upgrade
                // scripts run only when the versions differ, and afterwards the schema and version
                // are checked again.
                bkworker.ReportProgress(50, "Starting deploy/verification of SQL Db.");
                if (!CheckMSSqlDbSchema())
                {
                    bkworker.ReportProgress(100, "Failed deploy/verification of SQL Db.");

                    e.Result = "Failed";
                    return;
                }
                try
                {
                    var existing = SqlHelper.GetDbVersion(SetupInfo.ConnStr);
                    var proposed = SetupInfo.InstallerVersion;
                    // Equal versions end the run here with e.Result null. When GetDbVersion
                    // throws, the empty catch lets control fall through to the upgrade step.
                    if (existing.DatabaseVersionInt == proposed.DatabaseVersionInt)
                    {
                        bkworker.ReportProgress(100, "Database and installer versions are the same.  No DB upgrade needed.");
                        return;
                    }
                }
                catch (Exception)
                {
                }
                
                bkworker.ReportProgress(50, "Starting deploy of SQL Db upgrade.");


                // DeployUpgradeMSSqlDbSchema runs only scripts whose file version is above the
                // version the database reports.
                if (!DeployUpgradeMSSqlDbSchema())
                {
                    bkworker.ReportProgress(100, "Failed deploy/verification of SQL Db upgrade.");

                    e.Result = "Failed";
                }
                else
                {
                    bkworker.ReportProgress(50, "Starting deploy/verification of SQL Db.");

                    if (!CheckMSSqlDbSchema())
                    {
                        bkworker.ReportProgress(100, "Failed deploy/verification of SQL Db.");

                        e.Result = "Failed";
                        return;
                    }
                    try
                    {
                        var existing = SqlHelper.GetDbVersion(SetupInfo.ConnStr);
                        var proposed = SetupInfo.InstallerVersion;
                        // After the upgrade the versions must match exactly. If the newest script
                        // leaves the database below the installer's DatabaseVersionInt, the run
                        // fails here.
                        if (existing.DatabaseVersionInt != proposed.DatabaseVersionInt)
                        {
                            bkworker.ReportProgress(100, "Database version " + existing.AssemblyVersion.ToString() + " and installer version " + proposed.AssemblyVersion.ToString() + " are not compatible.");
                            e.Result = "Failed";
                            return;
                        }
                    }
                    catch (Exception dbCheckError)
                    {
                        bkworker.ReportProgress(100, "Failed to check DB version. " + dbCheckError.Message);
                        e.Result = "Failed";
                    }
                   
                }
            }
            else if (SetupInfo.WizardType == WizardType.Update && SetupInfo.DbInstallType == DbInstallType.File)
            {
                try
                {
                    // SQLite update: equal versions stop with no work, and a database newer than
                    // the installer is refused before any script runs. If reading the version
                    // throws, the bare catch sends control on to the upgrade.
                    var existing = SqlLiteHelper.GetDbVersion(SetupInfo.ConnStr);
                    var proposed = SetupInfo.InstallerVersion;
                    if (existing.DatabaseVersionInt == proposed.DatabaseVersionInt)
                    {
                        bkworker.ReportProgress(100, "Database and installer versions are the same.  No DB upgrade needed.");
                        return;
                    }
                    if (existing.DatabaseVersionInt > proposed.DatabaseVersionInt)
                    {
                        bkworker.ReportProgress(100, "Database version " + existing.AssemblyVersion.ToString() + 
                            " and installer version " + proposed.AssemblyVersion.ToString() + 
                            " are not compatible.  Database version is newer than installer.");
                        e.Result = "Failed";
                        return;
                    }
                }
                catch 
                {
                }
                bkworker.ReportProgress(50, "Starting deploy of SQLite Db upgrade.");
                // RunUpgradeSQLiteScripts stops at the first script that fails; scripts that
                // already ran stay applied.
                if (!RunUpgradeSQLiteScripts())
                {
                    bkworker.ReportProgress(100, "Failed deploy/verification of SQLite Db upgrade.");

                    e.Result = "Failed";
                }
                else
                {
                    try
                    {
                        var existing = SqlLiteHelper.GetDbVersion(SetupInfo.ConnStr);
                        var proposed = SetupInfo.InstallerVersion;
                        // As in the SQL Server update, the file must end at exactly the
                        // installer's version.
                        if (existing.DatabaseVersionInt != proposed.DatabaseVersionInt)
                        {
                            bkworker.ReportProgress(100, "Database version " + existing.AssemblyVersion.ToString() + " and installer version " + proposed.AssemblyVersion.ToString() + " are not compatible.");
                            e.Result = "Failed";
                            return;
                        }
                    }
                    catch (Exception dbCheckError)
                    {
                        bkworker.ReportProgress(100, "Failed to check DB version. " + dbCheckError.Message);
                        e.Result = "Failed";
                    }

                }
            }
            else
            {
                // Reached by any combination not handled above, such as Update with Sql_New or
                // Install with a type not listed.
                bkworker.ReportProgress(100, "Failed deploy/verification of Database.  No valid actions were run.");
                e.Result = "Failed";
            }
        }
        /// <summary>
        /// Only string UserState values are shown, and the percentage is ignored. That is why the
        /// numbers passed to ReportProgress across this class do not need to rise steadily.
        /// </summary>
        private void bkworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null && e.UserState is string)
            {

                txtStatus.AppendText((string)e.UserState + Environment.NewLine);
                // The status bar always shows the latest message, while the log keeps them all.
                AppHelper.SetStatusText(e.UserState.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread once DoWork has returned or thrown.
        /// </summary>
        private void bkworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // _deployDone, and so BtnNextEnabled, depends only on whether DoWork threw; a "Failed"
            // result is shown by the branch below but does not change this flag.
            _deployDone = e.Error == null;
            // Covers both a thrown exception and a "Failed" result. For the latter, a generic
            // Exception is built so SetErrorControl always receives an Exception.
            if ((e.Error != null) || (e.Result is string && (string)e.Result == "Failed"))
            {
                Exception err;
                if (e.Error == null)
                {
                    err = new Exception("An error has occured");
                }
                else
                {
                    err = e.Error;
                }
                txtStatus.AppendText(err.ToString());
                AppHelper.SetStatusText(err.ToString());
                // The full log text goes along with the error so that every step that ran is
                // reported with it.
                AppHelper.SetErrorControl(err, txtStatus.Text);
            }
            else if (e.Result != null && e.Result is string)
            {
                // A string result such as "Success" becomes the closing log line; a null result
                // skips this branch.
                txtStatus.AppendText((string)e.Result + Environment.NewLine);
                AppHelper.SetStatusText(e.Result.ToString());
            }
            // Must come after _deployDone is set, so that the refreshed Next button reads the new
            // value.
            AppHelper.UpdateButtonState();
        }

        /// <summary>
        /// Written only by the completion handler and read through BtnNextEnabled.
        /// </summary>
        bool _deployDone = false;
        /// <summary>
        /// Tests the connection in SetupInfo.ConnStr with the SQLite helper when DalType is "File"
        /// or the install type is File, and with the SQL Server helper otherwise. A null result
        /// from TestConnection counts as success, and any failure becomes false plus a log line
        /// rather than an exception.
        /// </summary>
        private bool CheckAnyConnection()
        {
            try
            {
                bkworker.ReportProgress(20, "Testing Connection.");
                Exception connErr = null;
                if (SetupInfo.DalType == "File" || SetupInfo.DbInstallType == DbInstallType.File)
                {
                    connErr = SqlLiteHelper.TestConnection(SetupInfo.ConnStr);
                }
                else
                {
                    connErr = SqlHelper.TestConnection(SetupInfo.ConnStr);
                }

                if (connErr == null)
                {
                    bkworker.ReportProgress(20, "SQL Connection Verified.  DB exists.");
                    return true;
                }
                else
                {
                    bkworker.ReportProgress(90, "Database Connection Error: " + connErr.Message);
                    return false;
                }

            }
            catch (Exception err)
            {
                bkworker.ReportProgress(90, "Error during validation:  " + err.Message + ".  Verification Failed.");
                return false;
            }
        }

        /// <summary>
        /// The schema counts as present when the table list holds both FaxInfoInbound and
        /// FaxInfoOutbound; no other table is checked. The connection is tested first.
        /// </summary>
        private bool CheckMSSqlDbSchema()
        {
            if (!CheckAnyConnection())
            {
                //Could not connect, or file not found.
                return false;
            }
            var tables = new List<string>() { };
            try
            {
                tables = SqlHelper.GetTableNames(SetupInfo.ConnStr);
                // An empty list and a list lacking either table both fall through to the "missing"
                // message below.
                if (tables.Count > 0)
                {
                    if (tables.Contains("FaxInfoInbound") && tables.Contains("FaxInfoOutbound"))
                    {
                        bkworker.ReportProgress(90, "Expected SQL schema exists.  Verification Complete.");
                        return true;
                    }
                }
                
                bkworker.ReportProgress(90, "Expected SQL schema is missing.  Verification Failed.");
                return false;

            }
            catch (Exception err)
            {
                bkworker.ReportProgress(90, "Error during validation:  " + err.Message + ".  Verification Failed.");
                return false;
            }
        }

        /// <summary>
        /// Empty means GetTableNames returns no names at all. Any table, even an unrelated one,
        /// fails the check, so the create scripts never run over a database that already has
        /// tables.
        /// </summary>
        private bool CheckMSSqlDbEmpty()
        {
            if (!CheckAnyConnection())
            {
                //Could not connect, or file not found.
                return false;
            }
            
            try
            {
                var tables = SqlHelper.GetTableNames(SetupInfo.ConnStr);
                if (tables.Count != 0)
                {
                    bkworker.ReportProgress(90, "SQL DB contains tables.  Deploy Failed.");
                    return false;
                }
            }
            catch (Exception err)
            {
                bkworker.ReportProgress(90, "Error during validation:  " + err.Message + ".  Verification Failed.");
                return false;
            }

                //New Empty Db Success.
                return true;

        }

     

        /// <summary>
        /// Order: connection test, empty check (which tests the connection again), create scripts,
        /// then schema verification (a third connection test). Each step writes its own failure
        /// message, so the comments here only mark which step stopped.
        /// </summary>
        private bool CreateNewMSSqlDb()
        {
            if (!CheckAnyConnection())
            {
                //Could not connect, or file not found.
                return false;
            }
            if (!CheckMSSqlDbEmpty())
            {
                //Db was not empty.
                return false;
            }
            if (!DeployNewMSSqlDbSchema())
            {
                //Deploy Error
                return false;
            }
            //Verify Schema.
            return CheckMSSqlDbSchema();
        }
        /// <summary>
        /// Upgrade path for SQL Server: same extraction as a new deploy, but only .sql files whose
        /// version is above the database's current version are run.
        /// </summary>
        private bool DeployUpgradeMSSqlDbSchema()
        {
            string scriptFolder = Path.Combine(SetupInfo.TempFolder, "Db");
            // Extraction happens when the folder is missing or nothing has been unzipped yet. It
            // ensures the base folder, deletes the old temp folder, then unzips. An Unzip
            // exception returns false without a log line of its own.
            if (!Directory.Exists(scriptFolder) || !FileHelper.HaveUnzipped)
            {
                //We need to extract.
                if (FileHelper.EnsureBaseDirectory())
                {
                    bkworker.ReportProgress(5, "Directory Created: " + SetupInfo.BaseFolder);
                }
                if (FileHelper.DeleteTempDirectory())
                {
                    bkworker.ReportProgress(10, "Deleting temp folder: " + SetupInfo.TempFolder);
                }
                try
                {
                    FileHelper.Unzip();
                }
                catch
                {
                    return false;
                }
                bkworker.ReportProgress(20, "Unzip completed");

            }
            //Get create scripts.
            var createScriptFiles = Directory.GetFiles(scriptFolder).ToList();
            //Only sql files.
            createScriptFiles = createScriptFiles.Where(i => Path.GetExtension(i).ToLower() == ".sql").ToList();
            //Only files above current db version
            createScriptFiles = createScriptFiles.Where(i => {
                // IsOverCurrentDbVersionMsSQL queries the database once per file. A name it cannot
                // parse is dropped here, which also keeps ScriptVersion in the ordering below from
                // throwing on it.
                string fileName = Path.GetFileName(i);
                return IsOverCurrentDbVersionMsSQL(fileName);
            }).ToList();
            //numeric version order.
            createScriptFiles = createScriptFiles.OrderBy(ScriptVersion).ThenBy(i => i.ToLower()).ToList();


            // Reached even when no script qualifies; an empty list runs nothing and returns true.
            bkworker.ReportProgress(30, "Sql Create Script found.  Loading.");
            foreach (string script in createScriptFiles)
            {
                if (!RunMSSqlDbScript(script))
                {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// New SQL Server schema: every .sql file runs, with no version filter. A file whose name
        /// does not start with two dot-separated integers makes ScriptVersion throw, and that
        /// exception leaves DoWork and arrives as e.Error in the completion handler.
        /// </summary>
        private bool DeployNewMSSqlDbSchema()
        {
            string scriptFolder = Path.Combine(SetupInfo.TempFolder, "Db");
            if (!Directory.Exists(scriptFolder) || !FileHelper.HaveUnzipped)
            {
                //We need to extract.
                if (FileHelper.EnsureBaseDirectory())
                {
                    bkworker.ReportProgress(5, "Directory Created: " + SetupInfo.BaseFolder);
                }
                if (FileHelper.DeleteTempDirectory())
                {
                    bkworker.ReportProgress(10, "Deleting temp folder: " + SetupInfo.TempFolder);
                }
                try
                {
                    FileHelper.Unzip();
                }
                catch
                {
                    return false;
                }
                bkworker.ReportProgress(20, "Unzip completed");

            }
            //Get create scripts.
            var createScriptFiles = Directory.GetFiles(scriptFolder).ToList();
            //Only sql files.
            createScriptFiles = createScriptFiles.Where(i => Path.GetExtension(i).ToLower() == ".sql").ToList();
            //numeric version order.
            createScriptFiles = createScriptFiles.OrderBy(ScriptVersion).ThenBy(i => i.ToLower()).ToList();


            bkworker.ReportProgress(30, "Sql Create Script found.  Loading.");
            foreach (string script in createScriptFiles)
            {
                if (!RunMSSqlDbScript(script))
                {
                    return false;
                }
            }


            //New Empty Db Success.
            return true;
        }
        /// <summary>
        /// Splits a script into batches and sends each one separately through SqlHelper.RunBatch,
        /// stopping at the first failure. This method does not undo batches that already ran.
        /// </summary>
        private bool RunMSSqlDbScript(string file)
        {
            // Read or split errors are reported inside this method; errors from running a batch
            // are reported per batch below.
            bkworker.ReportProgress(50, "Running MS Sql Script: " + file);
            List<string> statements = null;
            try
            {
                var script = File.ReadAllText(file);
                var sep = "GO";
                // String.Split with a string separator matches ordinally, so it cuts at every
                // occurrence of upper-case GO anywhere in the text, not only on lines of its own,
                // and drops empty pieces. For example, "SELECT 1\r\nGO\r\nSELECT 2" gives two
                // batches.
                statements = script.Split(new List<string> { sep }.ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList();

                //Remove all "SET XX ON" statements
                statements = statements.Select(i => i.Replace("SET ANSI_NULLS ON", "")).ToList();
                // These SET ... ON texts are blanked inside each batch, not removed as whole
                // batches; a batch left with only whitespace is dropped after trimming.
                statements = statements.Select(i => i.Replace("SET QUOTED_IDENTIFIER ON", "")).ToList();
                statements = statements.Select(i => i.Replace("SET ANSI_PADDING ON", "")).ToList();
                //Removes blank lines
                statements = statements.Select(i => i.Trim()).ToList();
                statements.RemoveAll(i => i == "");
                //REmove comment blocks.
                statements.RemoveAll(i => i.StartsWith("/**") && i.EndsWith("**/"));
            }
            catch (Exception err)
            {
                bkworker.ReportProgress(90, "***Error Deploying Schema:  " + err.Message + ".  Setup Failed.");
                return false;
            }

            // Every batch writes either a success line or an error line, so the log shows how far
            // the script got.
            foreach (string statement in statements)
            {
                try
                {
                    var success = SqlHelper.RunBatch(SetupInfo.ConnStr, statement);
                    if (!success)
                    {
                        bkworker.ReportProgress(90, "   ***An Error ocurred while running: " + (statement.Replace("\r\n", "").Truncate(70)) + ".  Setup Failed.");
                        return false;
                    }
                    else
                    {
                        bkworker.ReportProgress(40, "   Success: " + (statement.Replace("\r\n", "").Truncate(70)) + ".");
                    }

                }
                catch (Exception err)
                {
                    bkworker.ReportProgress(90, "   ***An Error ocurred while running: " + (statement.Replace("\r\n", "").Truncate(70)) + " . Error: " + err.Message + " Setup Failed.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Example: "2.5.sql" gives the parts "2" and "5" and so 20005. It is picked when
        /// DatabaseVersionInt is 20004 but not when it is 20005, since the test is strictly
        /// greater. Any exception, from the database or from parsing, returns false and skips the
        /// file.
        /// </summary>
        private bool IsOverCurrentDbVersionMsSQL(string fileName)
        {
            try
            {
              
                bool selectMe = false;

                int dbVersion = SqlHelper.GetDbVersion(SetupInfo.ConnStr).DatabaseVersionInt;

                // Only the last extension is stripped, so "2.5.sql" becomes "2.5". In "2.5.1" the
                // third part is ignored.
                string fileNameNoExtCmnSp = Path.GetFileNameWithoutExtension(fileName);
                var sParts = fileNameNoExtCmnSp.Split('.');

                int fileVersion = 10000 * int.Parse(sParts[0]) + int.Parse(sParts[1]);

                if (fileVersion > dbVersion)
                {
                    selectMe = true;
                }

                return selectMe;


            }
            catch
            {
                //ERROR.
                return false;
            }
        }




        //SqlLite.
        private bool CreateNewSQLiteDb()
        {
            //Every check.
            if (File.Exists(SetupInfo.File_Db))
            {
                // A new SQLite deploy never overwrites: an existing file at SetupInfo.File_Db
                // fails the run before anything is copied.
                bkworker.ReportProgress(90, "The SQLite DB file already exists.  Cannot deploy a new file. Deploy Failed.");
                return false;
            }
            // Then the steps run in order: copy the template to File_Db, test the connection to
            // it, and run every .sqlite script on the copy.
            if (!CopyNewSQLiteFile() )
            {
                //Could not connect, or file not found.
                return false;
            }
            if (!CheckAnyConnection())
            {
                //Could not connect, or file not found.
                return false;
            }
            if (!RunAllSQLiteScripts())
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Returns true early when the target exists; CreateNewSQLiteDb calls it only after ruling
        /// that case out.
        /// </summary>
        private bool CopyNewSQLiteFile()
        {
            if (File.Exists(SetupInfo.File_Db))
            {
                bkworker.ReportProgress(90, "File Exists.  Verification Complete.");
                return true;
            }

            bkworker.ReportProgress(50, "Searching for template DB file.");
            string dbTemplateFolder = Path.Combine(SetupInfo.TempFolder, "Db");
            // The template is taken from the same extracted "Db" folder as the scripts, under the
            // name "NewDb.sqllite".
            string dbTemplateFilePath = Path.Combine(dbTemplateFolder, "NewDb.sqllite");
           

            // The template sits in the same "Db" folder as the scripts.
            if (!Directory.Exists(dbTemplateFolder) || !FileHelper.HaveUnzipped)
            {
                //We need to extract.
                if (FileHelper.EnsureBaseDirectory())
                {
                    bkworker.ReportProgress(5, "Directory Created: " + SetupInfo.BaseFolder);
                }
                if (FileHelper.DeleteTempDirectory())
                {
                    bkworker.ReportProgress(10, "Deleting temp folder: " + SetupInfo.TempFolder);
                }
                try
                {
                    FileHelper.Unzip();
                }
                catch
                {
                    return false;
                }
                bkworker.ReportProgress(20, "Unzip completed");

            }

            //Database template*
            if (!File.Exists(dbTemplateFilePath))
            {
                bkworker.ReportProgress(90, "Cannot find the template DB file.  Deploy Failed.");
                return false;
            }

            // File.Copy does not create missing folders, so the destination folder is created
            // first.
            if (!Directory.Exists(Path.GetDirectoryName(SetupInfo.File_Db)))
            {
                bkworker.ReportProgress(70, "Creating destination Directory.");
                Directory.CreateDirectory(Path.GetDirectoryName(SetupInfo.File_Db));
            }
            if (!File.Exists(SetupInfo.File_Db))
            {
                bkworker.ReportProgress(70, "Copying template DB File.");
                // File.Copy without the overwrite flag throws if the target exists; the check
                // above prevents that. Exceptions from CreateDirectory or Copy are not caught here
                // and reach the completion handler as e.Error.
                File.Copy(dbTemplateFilePath, SetupInfo.File_Db);
            }


            // A final existence check decides the result after the copy.
            if (File.Exists(SetupInfo.File_Db))
            {
                bkworker.ReportProgress(90, "DB File Exists.  Verification Complete.");
                return true;
            }
            else
            {
                bkworker.ReportProgress(90, "DB File Does not exist.  Verification Failed.");
                return false;
            }
        }

        /// <summary>
        /// Runs every .sqlite script except names containing "newdb", in version order, on a
        /// freshly copied file. A name that is not version-shaped makes ScriptVersion throw.
        /// </summary>
        private bool RunAllSQLiteScripts()
        {
            string scriptFolder = Path.Combine(SetupInfo.TempFolder, "Db");
            if (!Directory.Exists(scriptFolder) || !FileHelper.HaveUnzipped)
            {
                //We need to extract.
                if (FileHelper.EnsureBaseDirectory())
                {
                    bkworker.ReportProgress(5, "Directory Created: " + SetupInfo.BaseFolder);
                }
                if (FileHelper.DeleteTempDirectory())
                {
                    bkworker.ReportProgress(10, "Deleting temp folder: " + SetupInfo.TempFolder);
                }
                try
                {
                    FileHelper.Unzip();
                }
                catch
                {
                    return false;
                }
                bkworker.ReportProgress(20, "Unzip completed");

            }
            //Get create scripts.
            var createScriptFiles = Directory.GetFiles(scriptFolder).ToList();
            //Only sqlite files.
            createScriptFiles = createScriptFiles.Where(i => Path.GetExtension(i).ToLower() == ".sqlite").ToList();
            //Files named "newdb" hold the full database template.  Do not run these.
            createScriptFiles = createScriptFiles.Where(i => !Path.GetFileName(i).ToLower().Contains("newdb")).ToList();
            //numeric version order.
            createScriptFiles = createScriptFiles.OrderBy(ScriptVersion).ThenBy(i => i.ToLower()).ToList();


            bkworker.ReportProgress(30, "Sql Create Script found.  Loading.");
            foreach (string script in createScriptFiles)
            {
                if (!RunSqlLiteScript(script))
                {
                    return false;
                }
            }


            //New Empty Db Success.
            return true;
        }

        /// <summary>
        /// SQLite upgrade: extraction as elsewhere, then only .sqlite scripts above the file's
        /// current version are run.
        /// </summary>
        private bool RunUpgradeSQLiteScripts()
        {
            string scriptFolder = Path.Combine(SetupInfo.TempFolder, "Db");
            if (!Directory.Exists(scriptFolder) || !FileHelper.HaveUnzipped)
            {
                //We need to extract.
                if (FileHelper.EnsureBaseDirectory())
                {
                    bkworker.ReportProgress(5, "Directory Created: " + SetupInfo.BaseFolder);
                }
                // When HaveUnzipped is already true and only the folder is missing, the temp
                // folder is kept rather than deleted before unzipping again.
                if (!FileHelper.HaveUnzipped)
                {
                    if (FileHelper.DeleteTempDirectory())
                    {
                        bkworker.ReportProgress(10, "Deleting temp folder: " + SetupInfo.TempFolder);
                    }
                }
                try
                {
                    FileHelper.Unzip();
                }
                catch
                {
                    return false;
                }
                bkworker.ReportProgress(20, "Unzip completed");

            }
            //Get create scripts.
            var createScriptFiles = Directory.GetFiles(scriptFolder).ToList();
            //Only sqlite files.
            createScriptFiles = createScriptFiles.Where(i => Path.GetExtension(i).ToLower() == ".sqlite").ToList();
            //Files named "newdb" hold the full database template.  Do not run these.
            createScriptFiles = createScriptFiles.Where(i => !Path.GetFileName(i).ToLower().Contains("newdb")).ToList();
            //Only files above current db version
            createScriptFiles = createScriptFiles.Where(i => {
                string fileName = Path.GetFileName(i);
                // IsOverCurrentDbVersion reads the SQLite version once per file; names it cannot
                // parse are dropped, so they never reach ScriptVersion.
                return IsOverCurrentDbVersion(fileName);
            }).ToList();
            //numeric version order.
            createScriptFiles = createScriptFiles.OrderBy(ScriptVersion).ThenBy(i => i.ToLower()).ToList();


            bkworker.ReportProgress(30, "Sql Create Script found.  Loading.");
            foreach (string script in createScriptFiles)
            {
                if (!RunSqlLiteScript(script))
                {
                    return false;
                }
            }


            return true;
        }
        /// <summary>
        /// The version a script's name gives, packed as IsOverCurrentDbVersion packs it: "3.12.sqlite"
        /// gives 30012, so 3.12 runs after 3.9.
        /// </summary>
        private static int ScriptVersion(string file)
        {
            // A name with fewer than two parts, or parts that are not integers, throws here;
            // ThenBy only breaks ties between equal versions.
            var sParts = Path.GetFileNameWithoutExtension(file).Split('.');
            return 10000 * int.Parse(sParts[0]) + int.Parse(sParts[1]);
        }
        /// <summary>
        /// Same packing and strict comparison as IsOverCurrentDbVersionMsSQL, but it reads the
        /// version from the SQLite database. Any failure returns false, and the file is skipped.
        /// </summary>
        private bool IsOverCurrentDbVersion(string fileName)
        {
            try
            {
                bool selectMe = false;

                int dbVersion = SqlLiteHelper.GetDbVersion(SetupInfo.ConnStr).DatabaseVersionInt;

                string fileNameNoExtCmnSp= Path.GetFileNameWithoutExtension(fileName);
                var sParts = fileNameNoExtCmnSp.Split('.');

                int fileVersion = 10000 * int.Parse(sParts[0]) + int.Parse(sParts[1]);

                if (fileVersion > dbVersion)
                {
                    selectMe = true;
                }

                return selectMe;


            }
            catch
            {
                //ERROR.
                return false;
            }
        }
      
        /// <summary>
        /// Unlike the SQL Server path, the whole file is sent as one batch, with no splitting or
        /// filtering.
        /// </summary>
        private bool RunSqlLiteScript(string file)
        {


            // The read sits outside the try, so a file that cannot be read throws out of DoWork
            // and shows up as e.Error.
            var script = File.ReadAllText(file);

            try
            {
                var success = SqlLiteHelper.RunBatch(SetupInfo.ConnStr, script);
                if (!success)
                {
                    bkworker.ReportProgress(90, "An Error ocurred while running: " + (script.Replace("\r\n", "").Truncate(70)) + ".  Setup Failed.");
                    return false;
                }
                else
                {
                    bkworker.ReportProgress(40, "Success: " + (script.Replace("\r\n", "").Truncate(70)) + ".");
                }

            }
            catch (Exception err)
            {
                bkworker.ReportProgress(90, "An Error ocurred while running: " + (script.Replace("\r\n", "").Truncate(70)) + " . Error: " + err.Message + " Setup Failed.");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Disposes the designer container when one exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the page. cmdStart.Click is wired to cmdStart_Click, and WorkerReportsProgress
        /// is on, which ReportProgress needs; with it off, ReportProgress throws
        /// InvalidOperationException.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.label5 = new Label();
            this.label1 = new Label();
            this.cmdStart = new Button();
            this.txtStatus = new TextBox();
            this.bkworker = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(45, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(503, 23);
            this.label2.TabIndex = 38;
            this.label2.Text = "Click Start to begin any needed database deploy operations.  Hit Next when the process completes.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(27, 23);
            this.label5.Name = "label5";
            this.label5.Size = new Size(252, 20);
            this.label5.TabIndex = 37;
            this.label5.Text = "Create and Validate Database";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(45, 129);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Status Log:";
            // 
            // cmdStart
            // 
            this.cmdStart.Location = new Point(48, 86);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new Size(90, 29);
            this.cmdStart.TabIndex = 35;
            this.cmdStart.Text = "Start";
            this.cmdStart.UseVisualStyleBackColor = true;
            this.cmdStart.Click += new EventHandler(this.cmdStart_Click);
            // 
            // txtStatus
            // 
            this.txtStatus.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.txtStatus.BackColor = SystemColors.ControlLightLight;
            this.txtStatus.Cursor = Cursors.Default;
            this.txtStatus.Location = new Point(48, 145);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = ScrollBars.Vertical;
            this.txtStatus.Size = new Size(475, 129);
            this.txtStatus.TabIndex = 34;
            // 
            // bkworker
            // 
            this.bkworker.WorkerReportsProgress = true;
            this.bkworker.WorkerSupportsCancellation = true;
            this.bkworker.DoWork += new DoWorkEventHandler(this.bkworker_DoWork);
            this.bkworker.ProgressChanged += new ProgressChangedEventHandler(this.bkworker_ProgressChanged);
            this.bkworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkworker_RunWorkerCompleted);
            // 
            // ctrl_DeployDb
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.txtStatus);
            this.Name = "ctrl_DeployDb";
            this.Size = new Size(561, 342);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
       
    }
}
