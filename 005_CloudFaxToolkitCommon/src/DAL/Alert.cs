using System;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// One alert row: a message a node's controller raised, with the time it was raised.
    /// </summary>
    public class Alert
    {
        public Guid Id { get; set; } = Guid.Empty;
        public DateTime? CreatedUtc { get; set; } = null;
        public string NodeName { get; set; } = null;
        public string Controller { get; set; } = null;
        public string Message { get; set; } = null;
    }
}
