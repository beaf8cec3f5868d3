/*
 * Static, lazily cached access to application settings and local machine facts. Most getters read
 * appSettings once and keep the result in a private static field. The field's sentinel value
 * (null, an empty string, or an empty nullable) means "not yet read", so a setting that resolves
 * to that sentinel is read again on every access. Parse failures fall back to defaults, while
 * missing strings stay null. There is no locking, so concurrent first reads may each read the
 * setting.
 */
using CloudFaxToolkit.WebApi.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace CloudFaxToolkit.WebApi.Config
{
    public static class Config
    {
        #region Members

        /// <summary>
        /// An empty string marks an unread host, process or user name; null marks an unread
        /// version.
        /// </summary>
        private static String _localHostName = "", _processName = "", _windowsUserName = "", _appVersion = null;
        private static LogVerbocity? _logVerbocity = null;
        private static LogType? _logType = null;
        private static String _logFolder = "";

        #endregion

        #region CftService Specific
        private static String _nodeName = null;
        #endregion

        #region ConfigConstants

        public static string NodeName
        {
            get
            {
                // AppSettings returns null for a missing key rather than throwing, so the
                // host-name fallback runs only when reading the settings itself fails. A missing
                // NodeName key yields null and is looked up again next time.
                if (_nodeName == null)
                {
                    try
                    {
                        _nodeName = System.Configuration.ConfigurationManager.AppSettings["NodeName"];
                    }
                    catch (Exception e)
                    {
                        _nodeName = Config.LocalHostName;
                    }
                }

                return _nodeName;
            }
        }
        #endregion

        #region General StoreAndForward

        private static DalType? _dalType = null;

        public static DalType DalType
        {
            get
            {
                if (!_dalType.HasValue)
                {
                    try
                    {
                        // Parsing ignores case, e.g. "cftsqldb" gives CftSqlDb. A missing key
                        // passes null to Enum.Parse, which throws, and an unknown name throws as
                        // well; both cases land on the CftSqlDb default, which is then cached.
                        _dalType = (DalType)Enum.Parse(typeof(DalType), System.Configuration.ConfigurationManager.AppSettings["DalType"], true);
                    }
                    catch (Exception e)
                    {
                        _dalType = DalType.CftSqlDb; //default
                    }
                }

                return _dalType.Value;
            }
        }

        private static string _connStr = null;

        public static string ConnString
        {
            get
            {
                // There is no default: a missing ConnStr key returns null and is read again on
                // each access until it appears.
                if (_connStr == null)
                {
                    try
                    {
                        _connStr = System.Configuration.ConfigurationManager.AppSettings["ConnStr"];
                    }
                    catch (Exception e)
                    {
                        _connStr = null; //no default, must be set in config
                    }
                }

                return _connStr;
            }
        }

        public static LogVerbocity LogVerbocity
        {
            get
            {
                if (!_logVerbocity.HasValue)
                {
                    try
                    {
                        // The setting key is spelled LogVerbosity, unlike the property; a missing
                        // or unrecognised value falls back to Verbose.
                        _logVerbocity = (LogVerbocity)Enum.Parse(typeof(LogVerbocity), System.Configuration.ConfigurationManager.AppSettings["LogVerbosity"], true);
                    }
                    catch (Exception e)
                    {
                        _logVerbocity = LogVerbocity.Verbose; //default
                    }
                }

                return _logVerbocity.Value;
            }
        }

        public static LogType LogType
        {
            get
            {
                if (!_logType.HasValue)
                {
                    try
                    {
                        _logType = (LogType)Enum.Parse(typeof(LogType), System.Configuration.ConfigurationManager.AppSettings["LogType"], true);
                    }
                    catch (Exception e)
                    {
                        _logType = LogType.Trace; //default
                    }
                }

                return _logType.Value;
            }

            // Assigning replaces the cached value, so later reads ignore the config file.
            set
            {
                _logType = value;
            }
        }

        public static String LogFolder
        {
            get
            {
                // The lookup chain is the LogFolder key, then the LogPath key, then the fixed
                // local path.
                if (String.IsNullOrEmpty(_logFolder))
                {
                    try
                    {
                        _logFolder = System.Configuration.ConfigurationManager.AppSettings["LogFolder"];
                    }
                    catch (Exception e)
                    {

                    }
                }

                if (String.IsNullOrEmpty(_logFolder))
                {
                    try
                    {
                        _logFolder = System.Configuration.ConfigurationManager.AppSettings["LogPath"];
                    }
                    catch (Exception e)
                    {

                    }
                }

                if (String.IsNullOrEmpty(_logFolder))
                {
                    _logFolder = @"c:\CloudFaxToolkitLog";
                }

                return _logFolder;
            }

            // The getter's cache test is IsNullOrEmpty, so assigning null or "" here makes the
            // next read resolve the whole chain again.
            set
            {
                _logFolder = value;
            }
        }

        private static string _logFileName = null;

        public static string LogFileName
        {
            get
            {
                // Like ConnString, a missing key keeps returning null and is read again each time.
                if (_logFileName == null)
                {
                    try
                    {
                        _logFileName = System.Configuration.ConfigurationManager.AppSettings["LogFileName"];
                    }
                    catch (Exception e)
                    {
                        _logFileName = null; //no default, must be set in config
                    }


                }

                return _logFileName;
            }
        }

        #endregion

        #region Local

        public static String LocalHostName
        {
            get
            {
                // Resolved once through Dns.GetHostName and then cached.
                if (_localHostName == "")
                {
                    _localHostName = Dns.GetHostName();
                }

                return _localHostName;
            }
        }

        public static IPAddress[] LocalIpAddresses
        {
            get
            {
                // Not cached: each access does a fresh DNS lookup of the host name and copies the
                // results into a new array.
                String hostName = LocalHostName;
                List<IPAddress> ipAddrList = new List<IPAddress>();
                foreach (IPAddress ipAddr in Dns.GetHostAddresses(hostName))
                {
                    ipAddrList.Add(ipAddr);

                }

                return ipAddrList.ToArray();
            }
        }

        public static List<IPAddress> LocalIpAddressesV4
        {
            get
            {
                String hostName = LocalHostName;
                List<IPAddress> ipAddrList = new List<IPAddress>();
                foreach (IPAddress ipAddr in Dns.GetHostAddresses(hostName))
                {
                    // InterNetwork means IPv4, so IPv6 addresses are skipped.
                    if (ipAddr.AddressFamily == AddressFamily.InterNetwork)
                        ipAddrList.Add(ipAddr);

                }

                return ipAddrList;
            }
        }

        public static IPAddress LocalIpAddressV4
        {
            get
            {
                try
                {
                    // An empty IPv4 list makes the index throw, and that exception is turned into
                    // a null result.
                    return LocalIpAddressesV4[0];
                }
                catch (Exception e)
                {
                    return null;
                }
            }

        }

        public static CloudFaxToolkit.WebApi.Common.OSVersion LocalOSVersion
        {
            get
            {
                // The substring tests run in order and the first match wins, so server years are
                // tested before client names. Example: "Microsoft Windows 7 Professional" contains
                // none of the years, nor XP or Vista, then matches "Windows 7" and returns Win7. A
                // name matching none of them gives Unknown.
                String name = SuperCommon.OSVersionInfo.Name;

                if (name.Contains("2000"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win2KServer;
                }
                else if (name.Contains("2003"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win2003Server;
                }
                else if (name.Contains("2008"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win2008Server;
                }
                else if (name.Contains("2012"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win2012Server;
                }
                else if (name.Contains("2016"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win2016Server;
                }
                else if (name.Contains("XP"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.WinXP;
                }
                else if (name.Contains("Vista"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.WinVista;
                }
                else if (name.Contains("Windows 7"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win7;
                }
                else if (name.Contains("Windows 8"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win8;
                }
                else if (name.Contains("Windows 10"))
                {
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Win10;
                }
                else
                    return CloudFaxToolkit.WebApi.Common.OSVersion.Unknown;
            }
        }

        public static String ProcessName
        {
            get
            {
                if (_processName == "")
                {
                    // Read once from the running process and then cached.
                    _processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                }

                return _processName;
            }
        }

        public static String WindowsUserName
        {
            get
            {
                if (_windowsUserName == "")
                {
                    _windowsUserName = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                }

                return _windowsUserName;
            }
        }

        #endregion

        #region App


        public static String AppVersion
        {
            get
            {
                if (_appVersion == null)
                {
                    try
                    {
                        // Derives a timestamp from the entry assembly version: Build counts days
                        // and Revision counts two-second units after the base date. Example: Build
                        // 31 with Revision 1800 adds 31 days and 3600 seconds, which formats as
                        // "2000.0201.0100".
                        Version v = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        DateTime dt = new DateTime(2000, 1, 1).Add(new TimeSpan(
                            TimeSpan.TicksPerDay * v.Build +
                            TimeSpan.TicksPerSecond * 2 * v.Revision));

                        _appVersion = dt.ToString("yyyy.MMdd.HHmm");
                    }
                    catch (Exception e)
                    {
                        // Any failure caches this fixed text; since it is non-null, the version is
                        // never computed again.
                        _appVersion = "Error determining version.";
                    }
                }

                return _appVersion;
            }
        }

        #endregion
    }
}
