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
        /// The programs' version as "major.minor": Major.Minor of the assembly version they are built with.
        /// </summary>
        public string AppVersion { get; set; } = typeof(CftVersion).Assembly.GetName().Version.ToString(2);

        /// <summary>
        /// True when the offered "major.minor" version is later than AppVersion; false when either does not parse.
        /// </summary>
        public bool UpgradeAvailable(string offeredAppVersion)
        {
            return Version.TryParse(offeredAppVersion, out Version offered)
                && Version.TryParse(AppVersion, out Version installed)
                && offered > installed;
        }
    }
}
