/*
 * Sources for cover sheet settings, from None at 0 to LoginDefault at 5.
 */
namespace CloudFaxToolkit.Common
{
    public enum CoversheetConfigSource
    {
        None = 0,
        FolderDefault = 1,
        MapToDevice = 2,
        FaxLineDefault = 3,
        MapToTable = 4,
        LoginDefault = 5
    }
}
