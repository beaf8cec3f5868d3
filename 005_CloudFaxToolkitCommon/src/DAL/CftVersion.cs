namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// The database's schema version as "major.minor", and the kind of database it was read from.
    /// </summary>
    public class CftVersion
    {
        public string DbVersion { get; set; } = null;
        public DalType DbType { get; set; }
    }
}
