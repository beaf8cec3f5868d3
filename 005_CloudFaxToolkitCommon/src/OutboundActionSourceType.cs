/*
 * Where an outbound action comes from, numbered 0 to 3.
 */
namespace CloudFaxToolkit.Common
{
   public enum OutboundActionSourceType
    {
        FaxLine = 0,
        DropFolder = 1,
        Sync = 2,
        PrintDriverClient = 3
    }
}
