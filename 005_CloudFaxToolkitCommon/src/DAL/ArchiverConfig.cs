namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// Database purge settings, kept as XML in the settings table. Rows older than RetentionDays are
    /// deleted, or moved into the archive database that ConnectionString names when isArchive is set,
    /// during the UTC hours from MilitaryTimeHourStartUtc up to MilitaryTimeHourEndUtc.
    /// </summary>
    public class ArchiverConfig
    {
        public bool isArchive { get; set; } = false;
        public string ConnectionString { get; set; } = "";
        public DalType ArchiverDalType { get; set; } = DalType.File;
        public int RetentionDays { get; set; } = 365;
        public int MilitaryTimeHourStartUtc { get; set; } = 0;
        public int MilitaryTimeHourEndUtc { get; set; } = 0;
    }
}
