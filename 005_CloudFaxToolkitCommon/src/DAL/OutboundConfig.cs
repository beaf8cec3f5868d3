/*
 * Holds outbound settings: a temp folder purged of files older than 30 days (2,592,000 seconds),
 * and a 7-day image retrieval threshold.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class OutboundConfig
	{
		public PurgedFolder OutboundTempFolder { get; set; } = new PurgedFolder() { PurgeActive = true, PurgeFileAgeSecs = Convert.ToInt32(TimeSpan.FromDays(30).TotalSeconds) };

		public int RetrieveImageThresholdDays { get; set; } = 7;
	}
}
