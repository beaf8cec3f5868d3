/*
 * Carries one monitoring finding: an Id, the kind of check (defaulting to drop-folder file count),
 * and a description and result text, both null until set.
 */
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	public class MonitoringResult
	{
		public Guid Id { get; set; } = Guid.Empty;

		public MonitoringType MonitoringType { get; set; } = MonitoringType.DropFolderFileCount;

		public string Description { get; set; } = null;

		public string MonitoringResultInfo { get; set; } = null;
    }
}
