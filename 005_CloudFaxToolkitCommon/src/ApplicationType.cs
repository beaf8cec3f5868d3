/*
 * Three application kinds, Service, Dashboard and ConfigGui, numbered 0 to 2.
 */
namespace CloudFaxToolkit.Common
{
    public enum ApplicationType
    {
        Service = 0,
        Dashboard = 1,
        ConfigGui = 2
    }
}
