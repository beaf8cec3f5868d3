/*
 * Stores inbound settings: API credentials, a temp folder purged of old files, a folder for
 * unrouted faxes, an optional download start time, and a 7-day image retrieval threshold.
 */
using System;
using System.Xml.Serialization;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
    public class InboundConfig
	{

		public string WfApiUser { get; set; } = null;

		public string WfApiPassword { get; set; } = null;

		/// <summary>
		/// Thirty days converts to 2,592,000 seconds, which fits in an int.
		/// </summary>
		public PurgedFolder InboundTemp { get; set; } = new PurgedFolder() { PurgeActive = true, PurgeFileAgeSecs = Convert.ToInt32(TimeSpan.FromDays(30).TotalSeconds) };

		public string InboundUnroutedFullPath { get; set; } = null;

        public DateTime? DownloadAfterUtc { get; set; }

		public int RetrieveImageThresholdDays { get; set; } = 7;
    }
}
