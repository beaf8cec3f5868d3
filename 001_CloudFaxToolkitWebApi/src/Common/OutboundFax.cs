/*
 * Data shapes for outbound faxes. OutboundFax extends the SDK's OutboundFaxInfo with identifiers,
 * its source, the owning login, a creation time and attachment file paths. OutboundFaxParameters
 * holds the switches and paths that DalController passes to the DAL alongside a fax.
 */
using CloudFaxToolkit.SDK.Models;
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.WebApi.Common
{
    public class OutboundFax : OutboundFaxInfo
    {
        public Guid Id { get; set; }
        public Guid SourceId { get; set; } = Guid.Empty;
        public CftFaxSourceType SourceType { get; set; }
        public Guid CloudLoginId { get; set; }
        public DateTime? CreatedUtc { get; set; } = null;
        /// <summary>
        /// Starts as an empty list, so paths can be added without a null check.
        /// </summary>
        public List<String> AttachmentPaths { get; set; } = new List<string>();
    }

    public class OutboundFaxParameters
    {
        public Boolean IsEnabled { get; set; } = false;
        public String AttachmentDirPath { get; set; } = null;
        public Boolean GetResults { get; set; } = false;
        public String WorkerNode { get; set; } = null;
    }
}
