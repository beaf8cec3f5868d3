/*
 * Monitoring kinds; DropFolderFileCount, at 0, is the only member.
 */
namespace CloudFaxToolkit.Common
{
    public enum MonitoringType
    {
        DropFolderFileCount = 0        
    }
}
