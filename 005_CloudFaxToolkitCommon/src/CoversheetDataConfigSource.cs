/*
 * Sources for cover sheet data; value 3 is skipped, so MapToTable stays at 4.
 */
namespace CloudFaxToolkit.Common
{
    public enum CoversheetDataConfigSource
    {
        None = 0,
        FolderDefault = 1,
        MapToDevice = 2,        
        MapToTable = 4
    }
}
