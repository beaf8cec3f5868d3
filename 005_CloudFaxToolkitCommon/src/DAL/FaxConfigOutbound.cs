/*
 * Groups the sender-side defaults for an outbound fax: API user, product and cover sheet ids,
 * originating number and CSID, header, job and billing labels, feedback targets, and cover sheet
 * text. Ids start as the empty GUID and strings as null. FaxConfigOutboundMapping pairs one such
 * configuration with a lookup value, and Device holds one directly.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class FaxConfigOutbound
	{
		public Guid Id { get; set; } = Guid.Empty;

		public string Description { get; set; } = null;

		public Guid WfUserId { get; set; } = Guid.Empty;

		public Guid WfProductId { get; set; } = Guid.Empty;

		public Guid WfCoversheetId { get; set; } = Guid.Empty;

		public string OrigNumber { get; set; } = null;

		public string OrigCsid { get; set; } = null;

		public string Header { get; set; } = null;

		public string JobName { get; set; } = null;

		public string BillingCode { get; set; } = null;

		public string FeedbackEmail { get; set; } = null;

		public string CallBackUrl { get; set; } = null;

		public string FromName { get; set; } = null;

		public string CoversheetTo { get; set; } = null;

		public string CoversheetToCompany { get; set; } = null;

		public string CoversheetToFax { get; set; } = null;

		public string CoversheetToPhone { get; set; } = null;

		public string CoversheetFrom { get; set; } = null;

		public string CoversheetFromCompany { get; set; } = null;

		public string CoversheetFromFax { get; set; } = null;

		public string CoversheetFromPhone { get; set; } = null;

		public string CoversheetMessage { get; set; } = null;

		public bool CoversheetMergeFirstFile { get; set; } = false;
	}

	/// <summary>
	/// Links a MappingValue string to the configuration it selects; FaxConfig is a public field,
	/// not a property, and starts null.
	/// </summary>
	public class FaxConfigOutboundMapping
	{
		public string MappingValue { get; set; } = null;

		public FaxConfigOutbound FaxConfig = null;
	}
}
