/*
 * Holds credentials and a start date for syncing outbound faxes, plus notification-file and
 * print-result settings. upgradeOutboundActions turns the two flags into OutboundActionConfig rows
 * and then sets them false.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class OutboundSyncConfig
	{
		public string WfUser { get; set; } = null;

		public string WfPassword { get; set; } = null;

		public DateTime? SyncStartDateUtc { get; set; } = null;

		public bool CreateNotificationFile { get; set; } = false;

		public string NotificationSuccessTemplatePath { get; set; } = "";

		public string NotificationFailureTemplatePath { get; set; } = "";

		/// <summary>
		/// Created with no purge settings, unlike the temp folders elsewhere; its FullPath becomes
		/// ActionInfo in the migration.
		/// </summary>
		public PurgedFolder NotificationPath { get; set; } = new PurgedFolder();

		public bool PrintResult { get; set; } = false;

		public string PrintResultTemplate { get; set; } = "";

		public string PrintResultDefaultPrinter { get; set; } = "";
	}
}
