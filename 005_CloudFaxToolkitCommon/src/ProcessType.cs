/*
 * Background process kinds, numbered 0 to 10 in declaration order, covering purges, cache
 * refreshes, syncs and archivers.
 */
namespace CloudFaxToolkit.Common
{
    public enum ProcessType
    {
        FolderPurge = 0,
        FaxLineCacheRefresh = 1,
        LoginInfoCacheRefresh = 2,
        FaxCoverPageCacheRefresh = 3,
        DatabasePurge = 4,
        AllowedSenderSync = 5,
        UserSync = 6,
        ArchiverOutbound = 7,
        ArchiverInbound = 8,
        ContactCacheRefresh = 9,
        OrchestrateGroupSync = 10
    }
}
