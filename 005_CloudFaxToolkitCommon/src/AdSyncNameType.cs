/*
 * Two name types, UPN and SID, numbered 1 and 2.
 */
namespace CloudFaxToolkit.Common
{
    public enum AdSyncNameType
    {
        UPN = 1,
        SID = 2
    }
}
