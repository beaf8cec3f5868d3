/*
 * Pairs one inbound fax with one action config and tracks that run: the claiming node and its
 * claim time, a status starting as Incomplete, and a text note.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	public class InboundAction
	{
		public FaxInfoInbound FaxInfo { get; set; } = null;

		public InboundActionConfig ActionConfig { get; set; } = null;

		public string NodeClaim { get; set; } = "";

		public DateTime? NodeClaimUtc { get; set; }

		public ProcessStatus Status { get; set; } = ProcessStatus.Incomplete;

		public string ProcessInfoStr { get; set; } = "";
    }
}
