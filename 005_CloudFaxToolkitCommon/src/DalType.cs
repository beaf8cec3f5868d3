/*
 * Storage backends: SQL is 1 and File is 2, so 0 matches neither.
 */
namespace CloudFaxToolkit.Common
{
    public enum DalType
    {
        SQL = 1,
        File = 2
    }
}
