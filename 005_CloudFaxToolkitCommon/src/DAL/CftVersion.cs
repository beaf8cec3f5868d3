using System;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// The database's schema version as "major.minor", and the kind of database it was read from.
    /// </summary>
    public class CftVersion
    {
        public string DbVersion { get; set; } = null;
        public DalType DbType { get; set; }

        /// <summary>
        /// The installed programs' version as "major.minor" (Major.Minor of the product version).
        /// </summary>
        public string AppVersion { get; set; } = typeof(CftVersion).Assembly.GetName().Version.ToString(2);

        /// <summary>
        /// True when the offered "major.minor" version is newer than AppVersion.
        /// </summary>
        public bool UpgradeAvailable(string currentAppVersion)
        {
            return Version.TryParse(currentAppVersion, out Version offered) && Version.TryParse(AppVersion, out Version installed) && offered > installed;
        }
    }
}
