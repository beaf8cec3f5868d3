/*
 * Three fallback choices for user names, each with a display label; unlike the name ID set,
 * AbortSync here is 3.
 */
namespace CloudFaxToolkit.Common
{
    public enum AdSyncUserNameDefaultOptions
    {
        [SuperCommon.DisplayName("Skip Sync for User")]
        Skip = 1,
        [SuperCommon.DisplayName("Use UPN Instead")]
        UseUPN = 2,        
        [SuperCommon.DisplayName("Abort Sync")]
        AbortSync = 3
    }

}
