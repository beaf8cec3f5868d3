/*
 * Three action processors, numbered 0 to 2: file route, email and print.
 */
namespace CloudFaxToolkit.Common
{
    public enum ActionProcessorType
    {
        FileRoute = 0,
        Email = 1,
        Print = 2
    }
}
