/*
 * Holds an API address, login, client id and a retry switch for a notification service; AutoRetry
 * defaults to true and the rest start null.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class EpicNotificationConfig
	{
		public string ApiUrl { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		public string ClientId { get; set; }

		public bool AutoRetry { get; set; } = true;
	}
}
