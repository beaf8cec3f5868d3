/*
 * Two user name formats, Email and UPN, each with a display label.
 */
namespace CloudFaxToolkit.Common
{
    public enum ADSyncUserNameFormatOptions
    {
        [SuperCommon.DisplayName("Email")]
        Email = 1,
        [SuperCommon.DisplayName("UPN")]
        UPN = 2
    }
}
