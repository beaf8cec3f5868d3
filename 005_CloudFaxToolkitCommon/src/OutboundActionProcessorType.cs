/*
 * Three outbound action processors, numbered 0 to 2, starting at SaveToDisk.
 */
namespace CloudFaxToolkit.Common
{
    public enum OutboundActionProcessorType
    {
        SaveToDisk = 0,
        Print = 1,
        EpicNotification = 2
    }
}
