/*
 * Sources for product settings; numbering starts at 1, so 0 matches none.
 */
namespace CloudFaxToolkit.Common
{
    public enum ProductConfigSource
    {
        FolderDefault = 1,
        MapToDevice = 2,
        LoginDefault = 3,
        MapToTable = 4,
        MapToFaxLine = 5        
    }
}
