/*
 * Parse or process outcome: Incomplete is 0, Complete is 1 and Error is 2; the parsers set Error.
 */
namespace CloudFaxToolkit.Common
{
    public enum ProcessStatus
    {
        Incomplete = 0,
        Complete = 1,
        Error = 2
    }
}
