/*
 * Describes a device by Id, name and IP, with an optional outbound fax configuration and a print
 * switch that defaults to on.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class Device
	{
		public Guid Id { get; set; } = Guid.Empty;

		public string Name { get; set; } = null;

		public string Ip { get; set; } = null;

		public FaxConfigOutbound FaxConfigOutbound { get; set; } = null;

		public bool PrintEnabled { get; set; } = true;
	}
}
