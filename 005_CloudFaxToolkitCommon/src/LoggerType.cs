/*
 * Logger selection: the default logger or the AdSync one.
 */
namespace CloudFaxToolkit.Common
{
    public enum LoggerType
    {
        Default = 0,
        AdSync = 1
    }
}
