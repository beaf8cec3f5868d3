/*
 * Formats for the name ID: Email, UPN or SID, numbered from 1, each with a display label.
 */
namespace CloudFaxToolkit.Common
{
    public enum AdSyncNameIdFormatOptions
    {
        [SuperCommon.DisplayName("Email")]
        Email = 1,
        [SuperCommon.DisplayName("UPN")]
        UPN = 2,
        [SuperCommon.DisplayName("SID")]
        SID = 3
    }
}
