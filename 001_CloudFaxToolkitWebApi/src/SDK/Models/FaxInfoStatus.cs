namespace CloudFaxToolkit.SDK.Models
{
    // The start states of a new FaxInfoOutbound row. The service reads these columns as its
    // ProcessStatus (0 = not done yet) and TxResultStatus as the cloud's call result, so each start
    // state is the value the service waits on.

    public enum FaxApiSendSubmitStatus
    {
        NotTested = 0
    }

    public enum FaxApiResultStatus
    {
        NotTested = 0
    }

    public enum NotificationFileStatus
    {
        None = 0
    }

    public enum PrintResultStatus
    {
        None = 0
    }

    public enum ImageDownloadStatus
    {
        NoImageRequested = 0
    }

    public enum ActionsCreatedStatus
    {
        NoActionsRequested = 0
    }

    /// <summary>
    /// Waiting is the cloud call result Pending.
    /// </summary>
    public enum TxFaxApiResultStatus
    {
        Waiting = 2
    }
}
