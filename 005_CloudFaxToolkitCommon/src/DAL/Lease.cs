/*
 * Records a claim by a node, with free-form info and start and expiry times; Folder is the only
 * lease type defined.
 */
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using System;

namespace CloudFaxToolkit.Common.DAL
{
	public class Lease
	{
		public Guid Id { get; set; }

		public LeaseType Type { get; set; }

		public string NodeClaim { get; set; }

		public string LeaseInfo { get; set; }

		public DateTime? StartUtc { get; set; }

		public DateTime? ExpireUtc { get; set; }

		public enum LeaseType
		{
			Folder = 0
		}
	}
}
