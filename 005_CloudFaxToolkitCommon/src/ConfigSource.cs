/*
 * Where a setting came from; None is -1 and value 1 is unused.
 */
namespace CloudFaxToolkit.Common
{
    public enum ConfigSource
    {
        None = -1,
        DropFolderConfig = 0,
        LoginDefault = 2,
        UserImpersonation = 3,
        ParseDataMapping = 4
    }
}
