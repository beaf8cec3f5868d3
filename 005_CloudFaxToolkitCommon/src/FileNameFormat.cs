/*
 * Whether a GUID is placed before or after a file name.
 */
namespace CloudFaxToolkit.Common
{
    public enum FileNameFormat
    {
        PrependGuid = 0,
        AppendGuid = 1
    }
}
