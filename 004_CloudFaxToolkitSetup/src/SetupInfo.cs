/*
 * Holds the setup wizard's shared state in static fields that every wizard page reads and writes,
 * so choices made on one page (folders, database type, connection strings, node name) reach later
 * pages and the install steps. The static constructor seeds NodeName from the machine's host name.
 * SetSetupInfo overwrites most fields from an existing install record and picks DbInstallType from
 * its DAL type. TempFolder and DependencyFolder are worked out from BaseFolder on each read, so
 * they follow later changes to it. The service properties look up the Windows service by the
 * stored name, and turn lookup failures into null or NonInstalled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceProcess;


namespace CloudFaxToolkit.Setup
{
    public static class SetupInfo
    {
        /// <summary>
        /// SetSetupInfo sets these from the install's HasGui and HasService. The database-type page
        /// shows its new-SQL option only while ServerInstall is true.
        /// </summary>
        public static bool ClientInstall = false;
        public static bool ServerInstall = false;
        public static string BaseFolder = @"C:\CFT";
        public static string LogFolder = @"C:\CFT\Log";
        /// <summary>
        /// SetSetupInfo loads this separately from LogFolder, so the two can hold different values.
        /// </summary>
        public static string LogPath = @"C:\CFT\Log";
        public static WizardType WizardType { get; set; } = WizardType.Install;

        //Folders to copy the required files
        public static List<string> Folders = new List<string> { "Dashboard", "Gui", "Db", "Service", "Dependencies" };
        /// <summary>
        /// DependencyFolder reads element 0 of this list, so the list must not be empty.
        /// </summary>
        public static List<string> CommonFolders = new List<string> { "Dependencies" };
        public static List<string> ClientFolders = new List<string> { "Dashboard", "Gui"};
        public static List<string> ServerFolders = new List<string> { "Service" };
               
        //Node name is used to match log entries across nodes.
        public static string NodeName = "";
        /// <summary>
        /// Stays None until the database-type page or SetSetupInfo picks File, Sql_New or
        /// Sql_Existing. The file-database page loads only when this is File.
        /// </summary>
        public static DbInstallType DbInstallType = DbInstallType.None;
        
        //DAL
        public static string DalType = "SQL";
        /// <summary>
        /// The install-folder page replaces this with &lt;base&gt;\Db\CFT.db each time its Next
        /// succeeds.
        /// </summary>
        public static string File_Db = @"C:\CFT\Db";

        //MS SQL Server DAL Settings
        public static bool Sql_TrustedConnection = true;
        public static bool Sql_PersistSecurity = true;
        public static string Sql_User = "";
        public static string Sql_Pass = "";
        public static string Sql_ServerName = "";
        public static string Sql_DatabaseName = "";

        //DAL Connection String
        public static string ConnStr = "";
        /// <summary>
        /// The file-database page writes the same data source string here and into ConnStr. For SQL
        /// installs, SetSetupInfo keeps the stored string here and may rewrite the password in
        /// ConnStr.
        /// </summary>
        public static string CryptConnStr = "";

        public const string CFT_SERVICE_BASE_NAME = "CloudFax Toolkit Enterprise";
        /// <summary>
        /// Empty until WindowsServiceName is set, which SetSetupInfo does from the install record.
        /// </summary>
        private static string _winServiceName = "";



        public static CftVersion ExistingVersion = null;
        private static CftVersion _installerVersion = null;
        /// <summary>
        /// Built once from the running assembly's version, then cached for later reads.
        /// </summary>
        public static CftVersion InstallerVersion
        {
            get
            {
                if (_installerVersion == null)
                {
                    _installerVersion = new CftVersion(Assembly.GetExecutingAssembly().GetName().Version);
                }
                return _installerVersion;
            }
        }

        static SetupInfo()
        {
            // If the host-name lookup fails, NodeName stays empty. The install-folder page then
            // keeps Next disabled until a name is typed.
            try { NodeName = System.Net.Dns.GetHostName(); }
            catch { }
        }

        public static RegistryInstall ToRegistryInstall()
        {
            DateTime dt = DateTime.UtcNow;
            dt = dt.Date;
            string dateStr = dt.ToShortDateString();
            // Only BasePath is copied into the record.
            RegistryInstall install = new RegistryInstall();
            install.BasePath = SetupInfo.BaseFolder;
            return install;
        }

        /// <summary>
        /// Loads the settings of an existing install. CryptConnStr keeps the stored value; ConnStr
        /// gets it with its SQL password un-jumbled, as the connection needs it.
        /// </summary>
        public static void SetSetupInfo(CftInstall install)
        {
            SetupInfo.BaseFolder = install.BasePath;
            SetupInfo.LogFolder = install.LogFolder;
            SetupInfo.ClientInstall = install.HasGui;
            SetupInfo.ServerInstall = install.HasService;
            SetupInfo.CryptConnStr = install.ConnectionString;
            SetupInfo.ConnStr = install.ConnectionString;
            SetupInfo.DalType = install.DalType.ToString();
            SetupInfo.NodeName = install.NodeName;
            SetupInfo.LogPath = install.LogPath;
            // Needs an exact, case-sensitive "File". Any other DAL type is treated as an existing
            // SQL database.
            if (SetupInfo.DalType == "File")
            {
                SetupInfo.DbInstallType = DbInstallType.File;
            }
            else
            {
                SetupInfo.DbInstallType = DbInstallType.Sql_Existing;
                // The string is parsed only to reach the password. With no password, such as a
                // trusted connection, ConnStr stays exactly as stored.
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(install.ConnectionString);
                if (!string.IsNullOrEmpty(builder.Password))
                {
                    builder.Password = builder.Password.Jumble();
                    SetupInfo.ConnStr = builder.ConnectionString;
                }
            }

            SetupInfo.WindowsServiceName = install.ServiceName;

            // The service version wins. The client version is used only when the service version
            // is null.
            SetupInfo.ExistingVersion = install.ServiceVersion == null ? install.ClientVersion : install.ServiceVersion;
        }

        /// <summary>
        /// Example: a BaseFolder of C:\CFT gives C:\CFT\_Extract here, and
        /// C:\CFT\_Extract\Dependencies for DependencyFolder.
        /// </summary>
        public static string TempFolder
        {
            get { return Path.Combine(SetupInfo.BaseFolder, "_Extract"); }
        }

        public static string DependencyFolder
        {
            get { return Path.Combine(TempFolder, CommonFolders[0]); }
        }

        public static string WindowsServiceName
        {
            get { return _winServiceName; }
            set { _winServiceName = value; }
        }

        /// <summary>
        /// Each read calls SvcHelper.FindService again. Any exception it throws is swallowed, and
        /// null is returned.
        /// </summary>
        public static ServiceController WindowsService
        {
            get
            {
                ServiceController service = null;
                try
                {
                    service = SvcHelper.FindService(_winServiceName, "", true);
                }
                catch
                {
                    service = null;
                }
                return service;
            }
        }

        /// <summary>
        /// The using block disposes the controller after its status is read. An exception from the
        /// lookup or from GetStatus is reported as NonInstalled.
        /// </summary>
        public static CftServiceStatus WindowsServiceStatus
        {
            get
            {
                try
                {
                    using (ServiceController service = SetupInfo.WindowsService)
                    {
                        return SvcHelper.GetStatus(service);
                    }
                }
                catch
                {
                    return CftServiceStatus.NonInstalled;
                }

            }
        }
    }
}
