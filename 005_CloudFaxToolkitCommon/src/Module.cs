/*
 * Program modules, from DropFolder at 0 to OutboundResultSync at 7, numbered in declaration order.
 */
namespace CloudFaxToolkit.Common
{
    public enum Module
    {
        DropFolder = 0,
        Inbound = 1,
        OutboundResult = 2,
        AdAllowedSenderSync = 3,
        AdUserSync = 4,
        Alert = 5,
        HighAvailability = 6,
        OutboundResultSync = 7
    }
}
