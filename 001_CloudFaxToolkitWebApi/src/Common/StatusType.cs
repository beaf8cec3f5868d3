/*
 * Lists the status kinds; members take values 0 to 5 in declared order.
 */
namespace CloudFaxToolkit.WebApi.Common
{
    public enum StatusType
    {
        Info,
        Warning,
        Error,
        Working,
        Critical,
        UnhandledError
    }
}
