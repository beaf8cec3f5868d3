/*
 * Pairs one outbound fax with one action config and tracks that run: the claiming node and its
 * claim time, a status starting as Incomplete, and a text note.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    public class OutboundAction
    {
        public FaxInfoOutbound FaxInfo { get; set; } = null;

        public OutboundActionConfig ActionConfig { get; set; } = null;

        public string NodeClaim { get; set; } = "";

        public DateTime? NodeClaimUtc { get; set; }

        public ProcessStatus Status { get; set; } = ProcessStatus.Incomplete;

        public string ProcessInfoStr { get; set; } = "";
    }
}
