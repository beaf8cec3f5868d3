/*
 * Sources for login settings, numbered 0 to 4, with MapToTable at 4.
 */
namespace CloudFaxToolkit.Common
{
    public enum LoginConfigSource
    {
        None = 0,
        FolderDefault = 1,
        MapToDevice = 2,        
        MapToLogin = 3,
        MapToTable = 4        
    }
}
