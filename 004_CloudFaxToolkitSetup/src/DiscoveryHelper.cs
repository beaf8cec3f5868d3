using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;

namespace CloudFaxToolkit.Setup
{
    public static class DiscoveryHelper
    {
        /// <summary>
        /// Builds the full description from disk, then replaces the discovered creation time with
        /// the one stored in the registry.
        /// </summary>
        public static CftInstall Create(RegistryInstall install)
        {
            // create and discover all the aspects / parts
            var cftInstall = Create(install.BasePath);
            cftInstall.InstallUTC = install.InstallUTC;

            return cftInstall;
        }

        public static CftInstall Create(string basePath)
        {
            var cftInstall = new CftInstall
            {
                BasePath = basePath
            };

            // Returns a path-only object without reading versions or config when neither role
            // folder exists.
            if (!cftInstall.IsValid)
            {
                return cftInstall;
            }

            // use xml parsing and reflection loading to prove out details
            DiscoverClientInfo(cftInstall);
            // Runs after client discovery, so service config values overwrite client ones and the
            // service exe time replaces the client's.
            DiscoverServiceInfo(cftInstall);

            return cftInstall;
        }

        public static bool CheckAnyConnectionString(string connStr, string dalType)
        {
            var result = false;

            if (string.IsNullOrEmpty(connStr))
                return result;

            // Only "File" (SQLite) and "SQL" are tested; any other DAL type reports false.
            switch (dalType)
            {
                case "File":
                    var exceptionTest = SqlLiteHelper.TestConnection(connStr);
                    result = exceptionTest == null;
                    break;
                case "SQL":
                    var exceptionTestOther = SqlHelper.TestConnection(connStr);
                    result = exceptionTestOther ==  null;
                    break;
            }

            return result;
        }

        public static void VerifyInstall(CftInstall install)
        {
            
        }

        // xpath expression for the app settings we care about discovering
        private static readonly Dictionary<string, Action<CftInstall, string>> _xmlConfigPath = new Dictionary<string, Action<CftInstall, string>>()
        {
            {
                "//configuration/appSettings/add[(@key='LogFolder')]",
                (install, i) => install.LogFolder = i
            },
            {
                "//configuration/appSettings/add[(@key='LogPath')]",
                (install, i) => install.LogPath = i
            },
            {
                "//configuration/appSettings/add[(@key='NodeName')]",
                (install, i) => install.NodeName = i
            },
            {
                "//configuration/appSettings/add[(@key='DalType')]",
                (install, i) => install.DalType = i
            },
            {
                "//configuration/appSettings/add[(@key='ConnStr')]",
                (install, i) => install.ConnectionString = i
            }
        };

        private static void DiscoverServiceInfo(CftInstall install)
        {
            if (install.HasService)
            {
                // Service
                String serviceFolderPath = Path.Combine(install.BasePath, SetupInfo.ServerFolders[0]);
                var dirInfo = new DirectoryInfo(serviceFolderPath);
                var fileInfos = dirInfo.GetFiles();
                
                // First throws if the folder has no ".exe" file; the first such file decides the
                // version. A name that only holds ".exe" (X.exe.config) is not a program.
                var fileInfo = fileInfos.First(i => i.Name.EndsWith(".exe"));

                install.ServiceVersion = GetVersion(fileInfo);
                install.InstallUTC = fileInfo.CreationTimeUtc;

                // As in discovery's own service search, a service list that can't be read counts as
                // no services; the install is still described from its files.
                List<System.ServiceProcess.ServiceController> serviceControllers;
                try { serviceControllers = SvcHelper.FindAllServices("CloudFax Toolkit Enterprise", ""); }
                catch { serviceControllers = new List<System.ServiceProcess.ServiceController>(); }
                
                // Locate service instance we are using - key part is it's the right image path
                foreach (var serviceController in serviceControllers)
                {
                    var imagePath =
                        RegistryHelper.ReadKey("ImagePath", "SYSTEM\\CurrentControlSet\\Services\\" + serviceController.ServiceName);
                    // Matches the service whose registered image path contains this install's
                    // service folder, so installs in different folders are told apart.
                    var succeeded = imagePath.Contains(serviceFolderPath);
                    if (succeeded)
                    {
                        install.ServiceName = serviceController.ServiceName;
                        break;
                    }
                }
                // All controllers are disposed, including the one that matched; only its name is
                // kept.
                serviceControllers.ForEach(i=>i.Dispose());

                // xml settings edit support
                FileInfo configPath = fileInfos.FirstOrDefault(i => i.Name.EndsWith(".exe.config"));
                if (configPath == null)
                {
                    return;
                }
                
                // Xml Parse and load
                GetConfigData(install, configPath);
            }
        }

        // Gets the install version and database version together and loads discoverable things
        // like database connection string, log folder, database type
        private static void DiscoverClientInfo(CftInstall install)
        {
            if (install.HasGui)
            {
                // Client
                String serviceFolderPath = Path.Combine(install.BasePath, SetupInfo.ClientFolders[0]);
                var dirInfo = new DirectoryInfo(serviceFolderPath);
                var fileInfos = dirInfo.GetFiles();
               
                var fileInfo = fileInfos.First(i => i.Name.EndsWith(".exe"));
                
                install.ClientVersion = GetVersion(fileInfo);
                install.InstallUTC = fileInfo.CreationTimeUtc;
                
                // if connection string is empty then parse xml for DB info
                if (string.IsNullOrEmpty(install.ConnectionString))
                {
                    FileInfo configPath = fileInfos.FirstOrDefault(i => i.Name.EndsWith(".exe.config"));
                    if (configPath == null)
                    {
                        return;
                    }
                    
                    // Xml Parse and load
                    GetConfigData(install, configPath);
                }
            }
        }

        // Uses a singleton xpath and settings list for parsers and does the work
        private static void GetConfigData(CftInstall install, FileInfo configPath)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.Load(configPath.FullName);

            foreach (var kv in _xmlConfigPath)
            {
                var xmlNode = xmlDocument.SelectSingleNode(kv.Key);
                if (xmlNode != null)
                {
                    // Throws if a matched add element has no value attribute.
                    var value = xmlNode.Attributes.GetNamedItem("value").Value;
                    kv.Value(install, value);
                }
            }
        }

        private static CftVersion GetVersion(FileInfo executablePath)
        {
            // Reads the version from metadata without loading the assembly into this domain.
            var assemblyName = AssemblyName.GetAssemblyName(executablePath.FullName);
            var version = assemblyName.Version;
            var cftversion = new CftVersion((Version)version.Clone());

            return cftversion;
        }
    }
}
