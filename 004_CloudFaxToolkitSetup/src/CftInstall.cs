/*
 * Describes one installation found on disk. CftInstall holds a base path, the client and service
 * versions read from their executables, and settings from their config files, all filled in by
 * discovery; its computed properties decide validity and choose which version to show.
 * RegistryInstall is the smaller record kept in the registry: base path and install time, given as
 * key/value pairs or a one-line label.
 */
using System;
using System.IO;
using System.ServiceProcess;

namespace CloudFaxToolkit.Setup
{
    public class CftInstall
    {
        public bool CheckConnectionString()
        {
            // An empty connection string is false; otherwise the DAL type chooses the test ("File"
            // or "SQL"), and any other type is false.
            return DiscoveryHelper.CheckAnyConnectionString(ConnectionString, DalType);
        }

        /// <summary>
        /// Valid only when the base folder exists and holds the first client folder or the first
        /// server folder named in SetupInfo.
        /// </summary>
        public bool IsValid => Directory.Exists(BasePath) && (HasGui || HasService);

        public bool HasGui => Directory.Exists(Path.Combine(BasePath, SetupInfo.ClientFolders[0]));

        public bool HasService => Directory.Exists(Path.Combine(BasePath, SetupInfo.ServerFolders[0]));

        public String BasePath { get; set; }

        public string LogPath { get; set; }

        public string NodeName { get; set; }

        public ServiceController GetServiceInstance()
        {
            // Null when no service name was discovered; otherwise the service is looked up by that
            // name.
            if (!string.IsNullOrEmpty(ServiceName))
            {
                return SvcHelper.FindService(ServiceName, "", true);
            }

            return null;
        }

        public string ServiceName { get; set; }

        public string BinaryVersionStr
        {
            get
            {
                // The service version wins when both parts are installed; with neither, a fixed
                // placeholder text is returned.
                if (ServiceVersion != null)
                    return ServiceVersion.BinaryVersion;
                if (ClientVersion != null)
                    return ClientVersion.BinaryVersion;
                return "No Version found";
            }
        }

        public string DatabaseVersionStr
        {
            get
            {
                if (ServiceVersion != null)
                    return ServiceVersion.DatabaseVersion;
                if (ClientVersion != null)
                    return ClientVersion.DatabaseVersion;
                return "No Version found";
            }
        }

        public string ServiceVersionStr
        {
            get
            {
                if (ServiceVersion != null)
                    return ServiceVersion.BinaryVersion;
                return "n/a";
            }
        }

        public string ClientVersionStr
        {
            get
            {
                if (ClientVersion != null)
                    return ClientVersion.BinaryVersion;
                return "n/a";
            }
        }

        public DateTime InstallUTC { get; set; }

        public CftVersion ClientVersion;

        public CftVersion ServiceVersion;

        // server database info
        public string ConnectionString { get; set; }

        public string DalType { get; set; }

        public string LogFolder { get; set; }
    }

    // for recording install behind-the-scenes in registry
    public sealed class RegistryInstall
    {
        public bool IsValidBasePath
        {
            get { return System.IO.Directory.Exists(BasePath); }
        }

        /// <summary>
        /// Defaults to the moment the object is built, in UTC.
        /// </summary>
        public DateTime InstallUTC { get; set; } = DateTime.UtcNow;

        public string BasePath { get; set; } = "";

        public System.Collections.Generic.Dictionary<string,string> GetKeyValuePairs()
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, string>();
            // Date and time use the current culture's short formats, so the stored text depends on
            // the machine's locale.
            dictionary.Add(nameof(InstallUTC),
                $"{InstallUTC.ToShortDateString()} {InstallUTC.ToShortTimeString()}");
            dictionary.Add(nameof(BasePath), BasePath);
            return dictionary;
        }

        public override string ToString()
        {
            // Shows the date only, not the time.
            return $"{InstallUTC.ToShortDateString()} - {BasePath}";
        }
    }
}
