/*
 * Five fallback choices for name ID handling, each with a display label; values start at 1, so a
 * default 0 matches no member.
 */
namespace CloudFaxToolkit.Common
{
    public enum AdSyncNameIdDefaultOptions
    {
        [SuperCommon.DisplayName("Skip Sync for User")]
        Skip = 1,
        [SuperCommon.DisplayName("Use UPN Instead")]
        UseUPN = 2,
        [SuperCommon.DisplayName("Use SID Instead")]
        UseSid = 3,
        [SuperCommon.DisplayName("Abort Sync")]
        AbortSync = 4,
        [SuperCommon.DisplayName("Leave Blank")]
        LeaveBlank = 5
    }

}
