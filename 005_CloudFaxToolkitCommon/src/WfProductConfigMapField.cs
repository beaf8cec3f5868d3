/*
 * Fields of a product configuration that can be mapped, numbered 0 to 7 by position.
 */
namespace CloudFaxToolkit.Common
{
    public enum WfProductConfigMapField
    {
            Id,
            Name,
            InboundNumber,
            InboundCSID,
            OutboundANI,
            OutboundCSID,
            FaxHeader,
            DefaultCoverPageId
    }
}
