/*
 * Sources for the feedback email address; here too MapToTable is 4.
 */
namespace CloudFaxToolkit.Common
{
    public enum FeedbackEmailSource
    {
        None = 0,
        FolderDefault = 1,
        MapToDevice = 2,
        LoginEmail = 3,
        MapToTable = 4        
    }
}
