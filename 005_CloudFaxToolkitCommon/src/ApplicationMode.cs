/*
 * Two run modes, CFT and RfConnect, numbered 0 and 1.
 */
namespace CloudFaxToolkit.Common
{
    public enum ApplicationMode
    {
        CFT = 0,
        RfConnect = 1
    }
}
