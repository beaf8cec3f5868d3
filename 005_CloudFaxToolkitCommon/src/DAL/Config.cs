/*
 * Holds service-wide settings: a license key, an on/off switch for each processing module and
 * cache, a database purge age, and the address, encoding and credentials for the fax web API.
 * Every boolean switch starts false, so a new instance enables nothing until it is set.
 */
using System;
using System.Drawing.Printing;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class Config
	{
		public Guid LicenseKey { get; set; }

		public bool DropFoldersEnabled { get; set; } = false;

		public bool InboundEnabled { get; set; } = false;

        public bool CheckOutboundResultsEnabled { get; set; } = false;
		
        public bool SyncOutboundFaxesEnabled { get; set; } = false;

		public bool AllowedSenderSyncModuleEnabled { get; set; } = false;

		public bool UserSyncModuleEnabled { get; set; } = false;

		public bool HighAvailabilityModeEnabled { get; set; } = false;

		public bool AlertModuleEnabled { get; set; } = false;

		public bool ProductCacheEnabled { get; set; } = false;

		public bool LoginInfoCacheEnabled { get; set; } = false;

		public bool FaxCoverPageCacheEnabled { get; set; } = false;

		public bool DbPurgeEnabled { get; set; } = false;

		public int DbPurgeAgeSecs { get; set; } = 0;

		public string WfApiEndpointUrl { get; set; } = null;

		public string WfAPIEncoding { get; set; } = null;

		public string WfApiUser { get; set; } = null;

		public string WfApiPassword { get; set; } = null;

		public ApplicationName ApplicationName { get; set; } = ApplicationName.cft;

		public string AppSource { get; set; } = "CFT";
		
		/// <summary>
		/// A public field rather than a property, unlike the other members; it starts null.
		/// </summary>
		public string InstanceName = null;

		public Config()
		{
		}

		/// <summary>
		/// Sets only the API address and encoding; every other member keeps its default, so
		/// credentials and switches must be assigned afterwards.
		/// </summary>
		public Config(string endPointUrl, string endpointEncoding)
		{
			this.WfApiEndpointUrl = endPointUrl;
			this.WfAPIEncoding = endpointEncoding;
		}
	}
}
