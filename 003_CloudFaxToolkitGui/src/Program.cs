/*
 * Starts the configuration GUI. Main shows a splash screen, runs the AppConfig startup steps one
 * to six in order, loads the cloud object cache and then opens the main frmCFT window. Each step
 * reports its outcome through the splash Status text and the log. A failure either ends Main early
 * or, for a missing configuration, bad credentials or a non-admin login, offers EditBasicConfig,
 * which saves the edited settings and reruns steps two to six, terminating the process if any of
 * them fails. The static splash field and its expiration time are shared by all three methods.
 */
using System;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using System.Threading;
using SuperCommon;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Gui
{
    static class Program
    {
        /// <summary>
        /// Created by ShowSplashScreen and written to by Main and EditBasicConfig, so it must exist
        /// before any status update.
        /// </summary>
        static frmSplashScreen frmSplashScreen;
        /// <summary>
        /// Earliest moment the splash may close, three seconds after it was first shown.
        /// </summary>
        static DateTime splashScreenExpiration;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before any form is created, which here
            // means before the splash screen.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppConfig.ApplicationType = Common.ApplicationType.ConfigGui;

            AppConfig.Logger.WriteLine("CloudFaxToolkit GUI started");

            AppConfig.Logger.WriteLine("Loading Reseller Config");
            // The splash must be shown before step one, because every later branch writes to
            // frmSplashScreen.Status.
            ShowSplashScreen();

            AppConfig.Logger.WriteLine("Loading App Config");

            if (AppConfig.Step1_InitDalController())
                frmSplashScreen.Status = "Status: Successfully Connected to Database.";
            else
            {
                frmSplashScreen.Status = "Status: Failed to connect to the Database.  Please check the connection information in the Application Configuration file.";
                AppConfig.Logger.WriteLine("Failed to connect to the Database.  Please check the connection information in the Application Configuration file.", LogSeverity.Error);
                MessageBox.Show("Failed to connect to the Database.  Please check the connection information in the Application Configuration file.  The application will exit.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Returning here ends startup; the main window is never run.
                Application.Exit();
                return;
            }

            if (AppConfig.Step2_InitDalConfig())
                frmSplashScreen.Status = "Status: Successfully read basic configuration from Database.";
            else
            {
                frmSplashScreen.Status = "Status: Failed to Read basic configuration from Database.";
                // A failed config read is only a warning: the user may still create a
                // configuration in the check below.
                AppConfig.Logger.WriteLine("Failed to Read basic configuration from Database.  User can create one now.", LogSeverity.Warning);
            }

            // A missing API password is treated as a first run. Choosing Yes opens the settings
            // editor, which either returns with a working configuration or terminates the process.
            if (AppConfig.DalConfig.WfApiPassword == null)
            {
                if (MessageBox.Show("It appears this may be a first run or you may have a new configuration.  Would you like to continue to setup the basic configuration?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    AppConfig.Logger.WriteLine("Failed to Read a valid configuration from Database.  User chose not to continue. Exiting application.", LogSeverity.Warning);
                    frmSplashScreen.Status = "Status: Failed to Read a valid configuration from Database.  Exiting Application";
                    Application.Exit();
                    return;
                }
                else
                {
                    frmSplashScreen.Status = "Status: Creating/Editing basic configuration.";
                    AppConfig.Logger.WriteLine("Failed to Read basic configuration from Database.  User chose to continue configuration.", LogSeverity.Warning);
                    EditBasicConfig();
                }
            }


            // Steps three and four have no recovery path: failing to initialize or reach the API
            // ends startup.
            if (AppConfig.Step3_InitApi())
                frmSplashScreen.Status = "Status: Successfully initialized the API.";
            else
            {
                AppConfig.Logger.WriteLine("Failed to initialize the API. Exiting application.", LogSeverity.Warning);
                frmSplashScreen.Status = "Status:  Exiting Application";
                Application.Exit();
                return;
            }

            if (AppConfig.Step4_CheckApi())
                frmSplashScreen.Status = "Status: Checked the API status.  It is available and reachable.";
            else
            {
                frmSplashScreen.Status = "Status: The API appears to be offline.  Exiting Application";
                AppConfig.Logger.WriteLine("The API is offline.  Exiting application.", LogSeverity.Warning);
                MessageBox.Show("The API appears to be offline right now.  Please try again later.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                return;
            }

            // Bad credentials and a non-admin login both offer the same editor. EditBasicConfig
            // reruns step six as well, so a successful return means all checks passed.
            if (AppConfig.Step5_CheckApiAuth())
                frmSplashScreen.Status = "Status: Login to API succeeded.";
            else
            {
                frmSplashScreen.Status = "Status: The API check found invalid credentials.";
                AppConfig.Logger.WriteLine("The credentials are invalid.  Offer to edit.ing application.", LogSeverity.Warning);

                if (MessageBox.Show("The API credentials are invalid.  Would you like to reconfigure?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    AppConfig.Logger.WriteLine("Invalid API credentials. User chose not to continue. Exiting application.", LogSeverity.Warning);
                    frmSplashScreen.Status = "Status: Invalid API credentials.  Exiting Application";
                    Application.Exit();
                    return;
                }
                else
                {
                    frmSplashScreen.Status = "Status: Creating/Editing basic configuration.";
                    AppConfig.Logger.WriteLine("Invalid API credentials..  User chose to continue configuration.", LogSeverity.Warning);
                    EditBasicConfig();
                }
            }

            // The login must hold the Admin role level for the Login ACL type.
            if (AppConfig.Step6_CheckApiUserRoleLevel(ACLType.Login, UserRoleLevel.Admin))
                frmSplashScreen.Status = "Status: API Login as Admin succeeded.";
            else
            {
                frmSplashScreen.Status = "Status: The API check found that the user is not an Admin.";
                AppConfig.Logger.WriteLine("The User Role Level is not Admin.  Offer to edit Configuration.", LogSeverity.Warning);

                if (MessageBox.Show("The API check found that the user is not an Admin.  Would you like to reconfigure?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    AppConfig.Logger.WriteLine("The User Role Level is not Admin. User chose not to continue. Exiting application.", LogSeverity.Warning);
                    frmSplashScreen.Status = "Status: The API check found that the user is not an Admin.  Exiting Application";
                    Application.Exit();
                    return;
                }
                else
                {
                    frmSplashScreen.Status = "Status: Creating/Editing basic configuration.";
                    AppConfig.Logger.WriteLine("The API check found that the user is not an Admin.  User chose to continue configuration.", LogSeverity.Warning);
                    EditBasicConfig();
                }
            }

            // cfg is read after any editing above, so it reflects any configuration saved by
            // EditBasicConfig.
            var cfg = AppConfig.DalConfig;
            bool initCacheOnLoad = true;

            if (initCacheOnLoad)
            {
                // The loop below polls IsLoaded and pumps messages with DoEvents, so the splash
                // keeps repainting and shows each LoadStatus while the cache fills.
                AppConfig.AppCache.Init(true);
                try
                {
                    frmSplashScreen.Cursor = Cursors.WaitCursor;
                    while (!AppConfig.AppCache.IsLoaded)
                    {
                        frmSplashScreen.Status = "Status: " + AppConfig.AppCache.LoadStatus;
                        Application.DoEvents();
                    }
                    // A load error is shown but is not fatal; the DalController cache updates for
                    // products, logins and cover pages run only when loading finished without an
                    // error.
                    if (!string.IsNullOrEmpty(AppConfig.AppCache.LoadError))
                    {
                        MessageBox.Show("Cache loading produced the following error: " + AppConfig.AppCache.LoadError + "  Cloud objects such as products, logins, and coversheets may not have cached.");
                    }
                    else
                    {
                        DalController.ProductCacheUpdate(AppConfig.Products);
                        DalController.LoginInfoCacheUpdate(AppConfig.Logins);
                        DalController.FaxCoverPageCacheUpdate(AppConfig.CoverPages);
                    }
                }
                catch (Exception ex)
                {
                    // An exception during cache loading ends Main without opening the main window;
                    // the finally block still restores the cursor.
                    MessageBox.Show("Error: " + CloudFaxToolkit.WebApi.Common.FCException.GetExceptionString(ex));
                    return;
                }
                finally
                {
                    frmSplashScreen.Cursor = Cursors.Default;
                }
            }
            else
            {
                AppConfig.AppCache.Init(DalController.ProductGetAll(), DalController.LoginInfoGetAll(), DalController.FaxCoverPageGetAll());
            }



            // When no configuration object was loaded, the splash is closed before the question.
            // No ends the program, and Yes carries on to the main window.
            if (cfg == null)
            {
                DismissSplashScreen();
                if (MessageBox.Show("A configuration has been detected, but cannot be understood. If you choose to continue, your current configuration will be replaced with a new one. If you would like to see the current configuration, please make sure that you are logged in as the Windows user that was used to initally use this program and that you have read and write access on this programs files. Would you like to continue?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    Application.Exit();
                    return;
                }
            }


            // Marks startup as complete in AppConfig just before the main window runs.
            AppConfig._initDone = true;

            DismissSplashScreen();
            AppConfig.Logger.WriteLine("Launching the main application window");
            // Application.Run blocks until frmCFT closes; its message loop is the only one Main
            // starts.
            Application.Run(new frmCFT());
        }

        static void ShowSplashScreen()
        {
            AppConfig.Logger.WriteLine("Launching Splash Screen");
            frmSplashScreen = new frmSplashScreen();
            // Init must run before Show so that the branding is in place when the form first
            // paints; DoEvents lets it paint before the blocking startup work.
            frmSplashScreen.Init();
            frmSplashScreen.Show();
            Application.DoEvents();
            // The three seconds count from after the first paint.
            splashScreenExpiration = DateTime.Now.AddSeconds(3);
        }

        static void DismissSplashScreen()
        {
            // Sleeps for whatever remains of the three seconds. If the splash is dismissed 1.2 s
            // after showing, timespan is about 1800 ms; after more than 3 s it is negative and
            // there is no wait.
            var timespan = (splashScreenExpiration - DateTime.Now).TotalMilliseconds;
            if (timespan > 0)
            {
                Thread.Sleep((int)timespan);
            }
            if (frmSplashScreen != null)
            {
                frmSplashScreen.Close();
                frmSplashScreen.Dispose();
            }
        }

        private static void EditBasicConfig()
        {
            // The settings dialog opens modally on the current DalConfig. On OK its config is
            // inserted when the database has none yet, and updated otherwise.
            frmAPISettings frmEdit = new frmAPISettings();
            frmEdit.Init(CloudFaxToolkit.Common.AppConfig.DalConfig);
            DialogResult res = frmEdit.ShowDialog();
            if (res == DialogResult.OK)
            {
                var newConfig = frmEdit.config;
                if (DalController.ConfigGet() == null)
                    DalController.ConfigInsert(newConfig);
                else
                    DalController.ConfigUpdate(newConfig);

                // DalConfig is cleared before step two runs again below.
                AppConfig.DalConfig = null;
            }
            // The dialog is disposed only after its config has been read.
            frmEdit.Dispose();

            //Reload new config and retest
            if(AppConfig.Step2_InitDalConfig()
                && AppConfig.Step3_InitApi()
                && AppConfig.Step4_CheckApi()
                && AppConfig.Step5_CheckApiAuth()
                && AppConfig.Step6_CheckApiUserRoleLevel(ACLType.Login, UserRoleLevel.Admin))
            {
                // Reached only when steps two to six all succeed. They run even after Cancel, and
                // && stops at the first step that fails.
                return;
            }
            else
            {
                frmSplashScreen.Status = "Status: Failed to initialize. Exiting Application";
                Application.Exit();
                // Environment.Exit is needed because Main would otherwise carry on to its next
                // step after this method returns; it ends the process with exit code 0.
                Environment.Exit(0);
            }
        }
    }
}
