/*
 * Output file types: TIFF is 0, PDF is 1 and TIFFG4 is 2.
 */
namespace CloudFaxToolkit.Common
{
    public enum FileType
    {
        TIFF = 0,
        PDF = 1,
        TIFFG4 = 2
    }
}
