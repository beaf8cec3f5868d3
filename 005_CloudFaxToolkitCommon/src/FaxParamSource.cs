/*
 * Sources for fax parameters; 3 is skipped and MapToTable is 4.
 */
namespace CloudFaxToolkit.Common
{
    public enum FaxParamSource
    {
        None = 0,
        FolderDefault = 1,
        MapToDevice = 2,           
        MapToTable = 4
    }
}
