/*
 * Service states; NotInstalled and Error sit at 100 and 101, clear of the states from 1 to 7.
 */
namespace CloudFaxToolkit.Common
{
    public enum ServiceStatusExtended
    {
        NotInstalled = 100,
        Error = 101,

        Running = 4,
        StartPending = 2,
        Stopped = 1,
        StopPending = 3,

        Paused = 7,
        PausePending = 6,
        ContinuePending = 5
    }
}
