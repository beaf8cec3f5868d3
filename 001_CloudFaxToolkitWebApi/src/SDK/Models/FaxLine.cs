using System;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// A fax line (a cloud product, cached in ProductCache).
    /// </summary>
    public class FaxLine
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string InboundNumber { get; set; }
        public string InboundCSID { get; set; }
        public string OutboundANI { get; set; }
        public string OutboundCSID { get; set; }
        public string FaxHeader { get; set; }
        public Guid DefaultCoverPageId { get; set; }
        public string Detail { get; set; }
    }
}
