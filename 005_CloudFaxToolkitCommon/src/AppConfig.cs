/*
 * Holds the process-wide application settings and drives start-up. Init runs seven steps in a
 * fixed order under a lock. It builds the data-access layer from the DalType and ConnStr app
 * settings, loads the database config, points the SDK's REST interfaces at that config's endpoint,
 * then pings the API, authenticates the admin credentials, checks their role and checks the
 * license. Later steps read DalConfig, which depends on the DAL that step one sets up.
 * Database-backed settings are loaded lazily into static fields and stay cached until FlushCache
 * clears them. App-settings values such as DalType and AppMode are not cleared by it.
 */
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using MailKit.Net.Smtp;
using MimeKit;
using SuperCommon;
using CloudFaxToolkit.WebApi.Common;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common
{

    /// <summary>
    /// All members are static, so every caller in the process shares one logger, one cache and one
    /// set of loaded settings.
    /// </summary>
    public static class AppConfig
    {
        public const string MODNAME = "AppConfig";
        public static ILogger Logger;
        /// <summary>
        /// Becomes true only after every Init step has passed. It is read outside Init's lock as a
        /// fast path before the lock is taken.
        /// </summary>
        public static bool _initDone = false;
        /// <summary>
        /// Lock object used only by Init.
        /// </summary>
        private static object _sync = new object { };
        #region Config
        /// <summary>
        /// These cached fields use null (or no value) to mean not yet loaded; each matching
        /// property loads its field on first read, and FlushCache resets the database-backed ones
        /// to null.
        /// </summary>
        private static DAL.Config _dalConfig = null;
        private static List<DropFolderConfig> _dropFolderConfigs = null;
        private static List<Device> _devices = null;
        private static SmtpClientConfig _smtpClientConfig = null;
        private static DalType? _dalType = null;
        private static string _connStr = null;
        private static string _nodeName = null;
        private static ApplicationMode? _AppMode = null;

        /// <summary>
        /// Stays null until Step2_InitDalConfig or FlushCache assigns it, so Account, Products,
        /// Logins and CoverPages throw NullReferenceException before then.
        /// </summary>
        public static AppCache AppCache { get; set; } = null;

        /// <summary>
        /// Runs before the first use of any member. It sets the process-wide ServicePointManager
        /// protocol to SystemDefault, leaving the TLS choice to the operating system, and creates
        /// the logger so that Init's steps can log.
        /// </summary>
        static AppConfig()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            InitLogger();
        }

        /// <summary>
        /// Disposes any earlier logger before replacing it, and reports failure as false instead of
        /// throwing; the static constructor ignores that result.
        /// </summary>
        private static bool InitLogger()
        {
            if(Logger != null)
            {
                Logger.Dispose();
            }
            try
            {
                Logger = LogHelper.GetLogger(SELVILOR.SDK.Common.Config.LogType);
                Logger.Init();
                Logger.WriteLine("New " + SELVILOR.SDK.Common.Config.LogType.ToString() + " logger has been created and initialized.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Double-checked locking: the first check skips the lock once init is done, and the second
        /// check, inside the lock, stops two threads that both saw false from running the steps
        /// twice. Steps 1 to 3 report failure, including exceptions, by returning false, which
        /// leaves _initDone false so a later call retries everything. Steps 4 to 7 throw
        /// FCException with Critical status instead.
        /// </summary>
        public static bool Init(ApplicationType applicationType = ApplicationType.Service)
        {
            if(_initDone)
            {
                return true;
            }
            else
            {
                lock (_sync)
                {
                    if (_initDone)
                    {
                        return true;
                    }


                    bool b = false;
                    ApplicationType = applicationType;
                    try
                    {
                        b = Step1_InitDalController();
                    }
                    catch
                    {
                        b = false;
                    }
                    if(!b)
                    {
                        return b;
                    }
                    try
                    {
                        b = Step2_InitDalConfig();
                    }
                    catch
                    {
                        b = false;
                    }
                    if (!b)
                    {
                        return b;
                    }
                    try
                    {

                        b = Step3_InitApi();
                    }
                    catch
                    {
                        b = false;
                    }
                    if (!b)
                    {
                        return b;
                    }

                    // From here on b is already true; each check that fails throws, so a caller
                    // must catch FCException to handle an unreachable API, rejected credentials, a
                    // missing role or a bad license.
                    if (!Step4_CheckApi())
                    {
                        FCException rx = new FCException("Shutting down application. The API is unavailable.", StatusType.Critical, "Shutting down application. The API is unavailable." );
                        throw rx;
                    }
                    if (!Step5_CheckApiAuth())
                    {
                        FCException rx = new FCException("Shutting down application. User credentials are invalid.", StatusType.Critical, "Shutting down application. The user Credentials are invalid.");
                        throw rx;
                    }

                    if (!Step6_CheckApiUserRoleLevel())
                    {
                        FCException rx = new FCException("Shutting down application. User is nto an Admin.", StatusType.Critical, "Shutting down application. The user Credentials are invalid.");
                        throw rx;
                    }

                    if (!Step7_CheckLicenseKey())
                    {
                        FCException rx = new FCException("Shutting down application. License key is invalid.", StatusType.Critical, "Shutting down application. License key is invalid.");
                        throw rx;
                    }

                    
                    _initDone = true;
                    Logger.WriteLine("AppConfig.Init() complete.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
                    return b;
                }
            }
        }

        /// <summary>
        /// Builds the DAL chosen by DalType over ConnString, initialises LogController and then
        /// DalController with this node's name, and returns whether DalIsUp reports the DAL as up.
        /// A DalType other than SQL or File leaves rPO null when it reaches DalController.Init.
        /// </summary>
        public static bool Step1_InitDalController()
        {
            IDal rPO = null;
            switch (DalType)
            {
                case DalType.SQL:
                    rPO = new DalSql(ConnString);
                    break;
                case DalType.File:
                    rPO = new DAL.DalFileNew(ConnString);
                    break;
            }

            LogController.Init(NodeName, Logger);
            DalController.Init(rPO, NodeName);
            bool dalUp = DalController.DalIsUp();

            Logger.WriteLine($"Dal Controller ({DalType}) has been initialized.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
            if (dalUp)
            {
                Logger.WriteLine($"Dal Controller ({DalType}) is Up.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
            }
            else
            {
                Logger.WriteLine($"Dal Controller ({DalType}) is Down.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
            }
            return DalController.DalIsUp();
        }
        public static bool Step2_InitDalConfig()
        {
            if(!DalController.DalIsUp())
            {
                Logger.WriteLine("Error Reading App Config from DB.  The Dal Controller is Down.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
                return false;
            }
            else
            {
                // Read only for its side effect: the getter loads the stored config, or inserts a
                // branded default when none is stored.
                DAL.Config notused = DalConfig;
                
                // Replaces any existing cache; unlike FlushCache, this path does not call Init on
                // the new AppCache.
                AppCache = new AppCache();
                return true;
            }
        }
        /// <summary>
        /// Builds one URL template that every SDK interface shares. For example, endpoint E and
        /// encoding X give "E/REST/{0}/X", where {0} is a String.Format placeholder left unfilled
        /// here. An empty endpoint or encoding, or any exception while reading DalConfig, returns
        /// false before any interface is touched.
        /// </summary>
        public static bool Step3_InitApi()
        {
            string urlTemplate = "";
            try
            {
                if (string.IsNullOrEmpty(DalConfig.WfApiEndpointUrl))
                    throw new Exception("WfApiEndpointUrl IsNullOrEmpty");

                if (string.IsNullOrEmpty(DalConfig.WfAPIEncoding))
                    throw new Exception("WfAPIEncoding IsNullOrEmpty");
                urlTemplate = DalConfig.WfApiEndpointUrl + "/REST/{0}/" + DalConfig.WfAPIEncoding;

            }
            catch(Exception rx)
            {
                Logger.WriteLine("Error Initializing the Api. DalConfig is not available or invalid: " + rx.Message, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
                return false;
            }

            // Every interface gets the same template and the app type CFT; only FaxInterface and
            // FaxManagementInterfaceRaw also get an AppSource.
            SELVILOR.SDK.Fax.FaxInterface.RestUrlTemplate = urlTemplate;
            SELVILOR.SDK.Mgt.ContactInterface.RestUrlTemplate = urlTemplate;
            SELVILOR.SDK.Mgt.SecurityInterface.RestUrlTemplate = urlTemplate;
            SELVILOR.SDK.Mgt.ProfileInterface.RestUrlTemplate = urlTemplate;
            SELVILOR.SDK.Mgt.SetupInterface.RestUrlTemplate = urlTemplate;
            SELVILOR.SDK.Mgt.DocumentInterface.RestUrlTemplate = urlTemplate;
            SELVILOR.SDK.Mgt.Internal.FaxManagementInterfaceRaw.AppSource = DalConfig.AppSource;
            SELVILOR.SDK.Mgt.Internal.FaxManagementInterfaceRaw.RestUrlTemplate = urlTemplate;

            SELVILOR.SDK.Fax.FaxInterface.AppSource = DalConfig.AppSource;
            var appType = SELVILOR.SDK.Models.AppType.CFT;
            SELVILOR.SDK.Fax.FaxInterface.AppType = appType;
            SELVILOR.SDK.Mgt.ContactInterface.AppType = appType;
            SELVILOR.SDK.Mgt.SecurityInterface.AppType = appType;
            SELVILOR.SDK.Mgt.ProfileInterface.AppType = appType;
            SELVILOR.SDK.Mgt.SetupInterface.AppType = appType;
            SELVILOR.SDK.Mgt.DocumentInterface.AppType = appType;

            SELVILOR.SDK.Mgt.Internal.FaxManagementInterfaceRaw.AppType = appType;
            SELVILOR.SDK.Mgt.Internal.FaxManagementInterfaceRaw.AppSource = DalConfig.AppSource;
            SELVILOR.SDK.Mgt.Internal.FaxManagementInterfaceRaw.RestUrlTemplate = urlTemplate;

            // In RfConnect mode, the stored RfConnect AppSource overrides the value just given to
            // FaxManagementInterfaceRaw and FaxInterface, so this block must stay after those
            // assignments. If no RfConnectConfig is stored, the DalConfig AppSource stays. A read
            // failure fails the whole step.
            try
            {
                if (AppMode == ApplicationMode.RfConnect)
                {
                    RfConnectConfig rfConnectConfig = DalController.RfConnectConfigGet();
                    if (rfConnectConfig != null)
                    {
                        SELVILOR.SDK.Mgt.Internal.FaxManagementInterfaceRaw.AppSource = rfConnectConfig.AppSource;
                        SELVILOR.SDK.Fax.FaxInterface.AppSource = rfConnectConfig.AppSource;
                    }
                }
            }
            catch (Exception rx)
            {
                Logger.WriteLine("Error Initializing the Api. RfConnectConfig is not available or invalid: " + rx.Message, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
                return false;
            }

            // Wrapped so that a logging failure cannot turn an already configured API into a
            // failed step.
            try
            {
                Logger.WriteLine("App.Config had been read.  URL template is: " + urlTemplate, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
            }
            catch
            {

            }

            return true;
        }
        /// <summary>
        /// Sends a ping with the text "test" and returns only the result's Success flag.
        /// </summary>
        public static bool Step4_CheckApi()
        {
            var result = FaxInterface.Ping("test");
            return result.Success;
        }
        /// <summary>
        /// Authenticates with the WfApiUser and WfApiPassword from DalConfig; any failure detail in
        /// the result is dropped.
        /// </summary>
        public static bool Step5_CheckApiAuth()
        {

            var result = FaxInterface.Authenticate(AdminUser, AdminPass);
            return result.Success;
        }
        /// <summary>
        /// Fetches login info for the same credentials and passes only if some ACL entry has
        /// exactly the given type and exactly the given role level. With the defaults, that means
        /// an Admin entry at SysAdmin. An unsuccessful lookup, or any exception such as a null
        /// result or AclList, gives false.
        /// </summary>
        public static bool Step6_CheckApiUserRoleLevel(ACLType type = ACLType.Admin, UserRoleLevel minLevel = UserRoleLevel.SysAdmin)
        {
            try
            {
                var login = SELVILOR.SDK.Mgt.SecurityInterface.GetLoginInfo(AdminUser, AdminPass);
                if (login.Success)
                {
                    var acl = login.Result.AclList.Where(i => i.ACLType == type && i.UserRoleLevel == minLevel).FirstOrDefault();
                    if (acl != null)
                        return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Passes the DalConfig API credentials to LicenseChecker and returns its verdict
        /// unchanged.
        /// </summary>
        public static bool Step7_CheckLicenseKey()
        {
            bool retVal = LicenseChecker.LicenseIsGood(DalConfig.WfApiUser, DalConfig.WfApiPassword);
            return retVal;
        }

        /// <summary>
        /// Optionally rebuilds AppCache with Init(true), and optionally nulls the database-backed
        /// config fields so that their properties reload on the next read. DalType, ConnString,
        /// NodeName and AppMode are not touched and keep their first-read values.
        /// </summary>
        public static void FlushCache(bool fluahAppCache = true, bool flushConfigs = true)
        {
            if(fluahAppCache)
            {
                AppCache = new AppCache();
                AppCache.Init(true);
            }
            if (flushConfigs)
            {
                _dalConfig = null;
                _devices = null;
                _dropFolderConfigs = null;
                _smtpClientConfig = null;
            }
            
            Logger.WriteLine("Cache has been flushed.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
        }

        public static AccountInfo Account { get { return AppCache.Account; } }
        public static List<Product> Products { get { return AppCache.Products; } }
        public static List<LoginInfo> Logins { get { return AppCache.Logins; } }
        public static List<FaxCoverPage> CoverPages { get { return AppCache.CoverPages; } }

        /// <summary>
        /// The admin credentials are the API credentials stored in the database config, so reading
        /// them may trigger DalConfig's lazy load.
        /// </summary>
        public static string AdminUser { get { return DalConfig.WfApiUser; } }
        public static string AdminPass { get { return DalConfig.WfApiPassword; } }

        /// <summary>
        /// On first read, initialises branding, loads the config through DalController and, if none
        /// is stored, builds one from the branding endpoint and encoding and inserts it. Any
        /// exception yields an empty Config, which stays cached until FlushCache or the setter
        /// replaces it.
        /// </summary>
        public static DAL.Config DalConfig
        {
            get
            {
                if (_dalConfig == null)
                {
                    try
                    {
                        // Order matters here.  Must init BrandingController BEFORE calling BrandingController.EndpointUrl below
                        BrandingController.Init(BrandName);
                        _dalConfig = DalController.ConfigGet();
                        if (_dalConfig == null)
                        {
                            _dalConfig = new DAL.Config(BrandingController.EndpointUrl, BrandingController.EndpointEncoding);
                            DalController.ConfigInsert(_dalConfig);
                        }
                    }
                    catch
                    {
                        _dalConfig = new DAL.Config();
                    }
                }
                return _dalConfig;
            }
            set
            {
                _dalConfig = value;
            }
        }

        /// <summary>
        /// A failed read caches an empty list, so the DAL is not queried again until FlushCache or
        /// the setter. A null result, by contrast, leaves the field null, so the DAL is queried
        /// again on every read.
        /// </summary>
        public static List<DropFolderConfig> DropFolderConfigs
        {
            get
            {
                if (_dropFolderConfigs == null)
                {
                    try
                    {
                        _dropFolderConfigs = DalController.DropFolderConfigGetAll();
                    }
                    catch
                    {
                        _dropFolderConfigs = new List<DropFolderConfig>();
                    }
                }
                return _dropFolderConfigs;
            }
            set
            {
                _dropFolderConfigs = value;
            }
        }

        /// <summary>
        /// Follows the same caching rules as DropFolderConfigs.
        /// </summary>
        public static List<Device> Devices
        {
            get
            {
                if (_devices == null)
                {
                    try
                    {
                        _devices = DalController.DeviceGetAll();
                    }
                    catch
                    {
                        _devices = new List<Device>();
                    }
                }
                return _devices;
            }
            set
            {
                _devices = value;
            }
        }

        /// <summary>
        /// Follows the same caching rules; a failed read caches a default SmtpClientConfig.
        /// </summary>
        public static SmtpClientConfig SmtpClientConfig
        {
            get
            {
                if (_smtpClientConfig == null)
                {
                    try
                    {
                        _smtpClientConfig = DalController.SmtpClientConfigGet();
                    }
                    catch
                    {
                        _smtpClientConfig = new SmtpClientConfig();
                    }
                }
                return _smtpClientConfig;
            }
            set
            {
                _smtpClientConfig = value;
            }
        }

        /// <summary>
        /// Parses the DalType app setting case-insensitively. A missing key passes null to
        /// Enum.Parse and an unknown name fails to parse; both throw and fall back to File.
        /// </summary>
        public static DalType DalType
        {
            get
            {
                if (!_dalType.HasValue)
                {
                    try
                    {
                        _dalType = (DalType)Enum.Parse(typeof(DalType), ConfigurationManager.AppSettings["DalType"], true);
                    }
                    catch
                    {
                        _dalType = DalType.File;
                    }
                }
                return _dalType.Value;
            }
        }

        /// <summary>
        /// The AppSettings indexer returns null for a missing key without throwing, so the field
        /// then stays null and the setting is read again on every access.
        /// </summary>
        public static string ConnString
        {
            get
            {
                if (_connStr == null)
                {
                    try
                    {
                        _connStr = ConfigurationManager.AppSettings["ConnStr"];
                    }
                    catch
                    {
                        _connStr = null;
                    }
                }
                return _connStr;
            }
        }
        /// <summary>
        /// A missing NodeName key yields null rather than an exception, so the host-name fallback
        /// applies only if reading the app settings throws.
        /// </summary>
        public static string NodeName
        {
            get
            {
                if (_nodeName == null)
                {
                    try
                    {
                        _nodeName = ConfigurationManager.AppSettings["NodeName"];
                    }
                    catch
                    {
                        _nodeName = SELVILOR.SDK.Common.Config.LocalHostName;
                    }
                }
                return _nodeName;
            }
        }

        public static ApplicationType ApplicationType { get; set; }

        /// <summary>
        /// Unlike DalType, this parse is case-sensitive: a value of "rfconnect" fails and falls
        /// back to CFT.
        /// </summary>
        public static ApplicationMode AppMode
        {
            get
            {
                if (!_AppMode.HasValue)
                {
                    try
                    {
                        _AppMode = (ApplicationMode)Enum.Parse(typeof(ApplicationMode), ConfigurationManager.AppSettings["AppMode"]);
                    }
                    catch
                    {
                        _AppMode = ApplicationMode.CFT;
                    }
                }
                return _AppMode.Value;
            }
        }

        /// <summary>
        /// Recomputed on every read from the executing assembly's company attribute. A
        /// case-insensitive substring test, checked in order, picks one of four brand names; no
        /// match returns the same name as the second check. An assembly without the attribute
        /// throws NullReferenceException, which inside DalConfig's getter ends in the empty-Config
        /// fallback.
        /// </summary>
        public static string BrandName
        {
            get
            {
                var att = (System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyCompanyAttribute));
                var val = att.Company;
                if (val.ToLower().Contains("allania"))
                    return "AllaniaConnect";
                else if (val.ToLower().Contains("prirenia"))
                    return "PrireNia";
                else if (val.ToLower().Contains("ralvirix"))
                    return "Ralvirix";
                else if (val.ToLower().Contains("bramevik"))
                    return "brameVik";
                else
                    return "PrireNia";
            }
        }


    }
}
