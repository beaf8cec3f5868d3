/*
 * Turns fax-processing records into flat view and metric objects for reports and grids: process
 * schedules, inbound and outbound fax history, actions, drop-folder files, alerts, configuration
 * entities, products, logins and cover pages. Each view copies the fields it needs in its
 * constructor and shifts stored UTC times to local time by adding a whole number of hours. History
 * and process views take that hour count as a parameter, while the two action-config views read
 * the shared static timeZoneOffset. Many constructors call Controllers.DalController to turn
 * stored IDs into display names, so building a list of views runs those lookups once per row. The
 * two selector enums give filter choices, with -1 meaning all.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Resources;
using SuperCommon;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    ///   Reports
    /// </summary>
	public static class Report
	{
        /// <summary>
        /// Computed once, when the class is first used, from the machine's current UTC offset, so a
        /// daylight-saving change after that is not picked up. Convert.ToInt32 rounds half to even:
        /// an offset of +5.5 hours becomes 6 and +4.5 becomes 4. InboundActionConfigView and
        /// OutboundActionConfigView read this field directly; the other views take their offset as
        /// a constructor argument.
        /// </summary>
        public static int timeZoneOffset = Convert.ToInt32(System.DateTimeOffset.Now.Offset.TotalHours);

		#region Volume Reports

		/// <summary>
		/// One row of a transmission-result breakdown: a call result, its count and a percentage.
		/// The percentage is held as text, so any number formatting is done by whatever fills it.
		/// </summary>
		public class TxStatusMetric
		{
			public CallResult TxStatus { get; set; }
			public int? Volume { get; set; }
			public string Percent { get; set; }
		}

		/// <summary>
		/// One row of a volume report. Volume and Pages are nullable, so a row can exist with no
		/// counts.
		/// </summary>
		public class VolumeMetric
		{
			public string Category { get; set; }
			public string Description { get; set; }
			public int? Volume { get; set; }
			public int? Pages { get; set; }
		}

		/// <summary>
		/// A count of items for one process in one status, grouped under a category.
		/// </summary>
		public class ProcessMetric
		{
			public string Category { get; set; }
			public string Process { get; set; }
			public ProcessStatus Status { get; set; }
			public int Volume { get; set; }
		}

		/// <summary>
		/// Pairs a described folder path with the number of files counted in it.
		/// </summary>
		public class FileCountMetric
		{
			public string Description { get; set; }
			public string Path { get; set; }
			public int FileCount { get; set; }
		}

		/// <summary>
		/// Status is free text here, not an enum, so it is shown exactly as the code that fills it
		/// provides it.
		/// </summary>
		public class ConnectionInfo
		{
			public string Description { get; set; }
			public string Status { get; set; }
			public string Info { get; set; }
		}

		#endregion

		#region Process Information

		/// <summary>
		/// Display form of a scheduled Process, with its last and next run times converted to local
		/// time.
		/// </summary>
		public class ProcessView
		{
			public String Description { set; get; } = "";
			public ProcessType ProcessType { get; set; }
			public DateTime? LastCompleted { get; set; }
			public ProcessStatus LastStatus { get; set; }
			public String StatusInfo { get; set; } = "";
			public DateTime? NextStart { get; set; }
			public Guid Id { set; get; }

			/// <summary>
			/// Copies the process and adds timeZoneOffset hours to each UTC time. Description
			/// starts as the empty string and is filled only for folder purges.
			/// </summary>
			public ProcessView(Process process, int timeZoneOffset)
			{
				ProcessType = process.ProcessType;
				Description = "";
				if (ProcessType == ProcessType.FolderPurge)
				{
					// Only folder-purge processes get a description. It is the full path of the
					// purge folder, parsed by PurgeProcessController from the XML held in
					// Arguments. Every other process type keeps the empty string.
					var p = Controllers.PurgeProcessController.GetPurgeFolderFromXmlString(process.Arguments);
					Description = p.FullPath;
				}
				// A missing completion time stays null rather than being shifted. Example: 14:00
				// UTC with an offset of -5 shows as 09:00.
				if (process.LastCompletedUtc == null) LastCompleted = null;
				else LastCompleted = process.LastCompletedUtc.Value.AddHours(timeZoneOffset);
				LastStatus = process.Status;
				// This replaces the empty-string default, so StatusInfo is null whenever the
				// process has none.
				StatusInfo = process.StatusInfo;
				if (process.NextStartUtc == null)
					NextStart = null;
				else
					NextStart = process.NextStartUtc.Value.AddHours(timeZoneOffset);
				Id = process.Id;
			}
		}

		#endregion

		#region History Information

		public class FaxInfoInboundView
		{
			public Guid WfApiId { get; set; }
			public DateTime ReceivedTime { get; set; }
			public String FaxNumber { get; set; }
			public String RemoteANI { get; set; }
			public String RemoteCSID { get; set; }
			public Int32 TotalPages { get; set; }
			public ProcessStatus ImageDownloadStatus { set; get; }
			public ProcessStatus ActionsCreatedStatus { set; get; }
			public string Node { set; get; }
			public Guid ProductId { set; get; }
			public string ProductName { set; get; }
			public String ImageDownloadInfo { set; get; }
			public string RF_xsi { set; get; }
			public string RF_State { set; get; }

			/// <summary>
			/// TxReceivedUtc and TxTotalPages are read through .Value, so both must have values or
			/// the constructor throws InvalidOperationException. The product name comes from a
			/// DalController lookup; when it returns null, ProductName stays null.
			/// </summary>
			public FaxInfoInboundView(FaxInfoInbound faxInfoInbound, int timeZoneOffset)
			{
				WfApiId = faxInfoInbound.WfApiId;
				FaxNumber = faxInfoInbound.TermNumber;
				ReceivedTime = faxInfoInbound.TxReceivedUtc.Value.AddHours(timeZoneOffset);
				RemoteANI = faxInfoInbound.OrigNumber;
				RemoteCSID = faxInfoInbound.OrigCsid;
				TotalPages = faxInfoInbound.TxTotalPages.Value;
				ImageDownloadStatus = faxInfoInbound.ImageDownloadStatus;
				ActionsCreatedStatus = faxInfoInbound.ActionsCreatedStatus;
				Node = faxInfoInbound.NodeClaim;
				ImageDownloadInfo = faxInfoInbound.ImageDownloadInfoStr;
				WfApiId = faxInfoInbound.WfApiId;
				ProductId = faxInfoInbound.WfProductId;
				var product = Controllers.DalController.ProductGetById(ProductId);
				if (product != null) ProductName = product.Name;
				// The two custom fields are read inside empty catch blocks, so an exception from
				// either getter is swallowed and that property stays null.
				try
				{
					RF_xsi = faxInfoInbound.Custom1;
				}
				catch
				{ }
				try
				{
					RF_State = faxInfoInbound.Custom10;
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// SourceType and Node have no access modifier, so they are private. They are set in the
		/// constructor but are not visible to report binding.
		/// </summary>
		public class FaxInfoOutboundView
		{
			FaxSourceType SourceType { get; set; }
			public DateTime CreatedTime { get; set; }
			public String TermNumber { get; set; }
			public String RemoteCSID { get; set; }
			public CallResult TxStatus { get; set; }
			public DateTime? TxCompletedTime { get; set; }
			public int? TxTotalPages { get; set; }
			public string ProductName { get; set; }
			public string LoginName { get; set; }
			public String ANI { get; set; }
			public String CSID { get; set; }
			public int? ResubmitCount { get; set; }
			public ProcessStatus ApiSubmitStatus { set; get; }
			public DateTime? ApiFaxSendSubmitUtc { set; get; }
			public String ApiFaxSendSubmitInfoStr { set; get; }
			public int? ApiFaxSendSubmitTimeMs { set; get; }
			public bool GetResult { set; get; }
			public ProcessStatus ApiFaxResultRetrieveStatus { set; get; }
			public DateTime? ApiFaxResultRetrieveUtc { set; get; }
			public String ApiFaxResultRetrieveInfoStr { set; get; }
			public int? ApiFaxResultRetrieveTimeMs { set; get; }
			public bool GetImages { set; get; }
			public ProcessStatus ImageDownloadStatus { set; get; }
			public DateTime? ImageDownloadUtc { set; get; }
			public String ImageDownloadStatusInfoStr { set; get; }
			public String ImagePdfPath { set; get; }
			public String ImageTiffPath { set; get; }
			public int? ImageDownloadAveTimeMs { set; get; }
			public ProcessStatus ActionsCreatedStatus { set; get; }
			public DateTime? ActionsCreatedUtc { set; get; }
			public String ActionsCreatedInfoStr { set; get; }
			string Node { set; get; }

			#region Not on report

			public string ToName { set; get; }
			public string FromName { set; get; }
			public string Header { set; get; }
			public string JobName { set; get; }
			public string BillingCode { set; get; }
			public string FeedbackEmail { set; get; }
			public string CallBackUrl { set; get; }
			public string MfpName { set; get; }
			public string MfpIp { set; get; }
			public string Source { set; get; }
			public string Custom1 { set; get; }
			public string Custom2 { set; get; }
			public string Custom3 { set; get; }
			public string Custom4 { set; get; }
			public string Custom5 { set; get; }
			public Guid CftFaxId { get; set; }
			public Guid ApiId { get; set; }
			public Guid ProductId { get; set; }
			public Guid LoginId { get; set; }
			public string RF_xsi { get; set; }
			public string RF_State { get; set; }
			#endregion

			/// <summary>
			/// CreatedUtc is read through .Value and so must be set. Every other nullable UTC time
			/// is shifted only when present and otherwise stays null. The product and login names
			/// each come from a DalController lookup per row; a null result leaves that name null.
			/// </summary>
			public FaxInfoOutboundView(FaxInfoOutbound faxInfoOutbound, int timeZoneOffset)
			{
				// Sets
				SourceType = faxInfoOutbound.SourceType;
				CreatedTime = faxInfoOutbound.CreatedUtc.Value.AddHours(timeZoneOffset);
				TermNumber = faxInfoOutbound.TermNumber;
				RemoteCSID = faxInfoOutbound.TermCsid;
				TxStatus = faxInfoOutbound.TxResultStatus;
				if (faxInfoOutbound.TxCompletedUtc.HasValue)
					TxCompletedTime = faxInfoOutbound.TxCompletedUtc.Value.AddHours(timeZoneOffset);
				if (faxInfoOutbound.TxTotalPages.HasValue)
					TxTotalPages = faxInfoOutbound.TxTotalPages.Value;
				var product = Controllers.DalController.ProductGetById(faxInfoOutbound.WfProductId);
				if (product != null) ProductName = product.Name;
				var loginInfo = Controllers.DalController.LoginInfoGetById(faxInfoOutbound.WfUserId);
				if (loginInfo != null) LoginName = loginInfo.UserName;
				ANI = faxInfoOutbound.OrigNumber;
				CSID = faxInfoOutbound.OrigCsid;
				ResubmitCount = faxInfoOutbound.ResubmitCount;
				ApiSubmitStatus = faxInfoOutbound.WfApiFaxSendSubmitStatus;
				if (faxInfoOutbound.WfApiFaxSendSubmitUtc != null)
					ApiFaxSendSubmitUtc = faxInfoOutbound.WfApiFaxSendSubmitUtc.Value.AddHours(timeZoneOffset);
				ApiFaxSendSubmitInfoStr = faxInfoOutbound.WfApiFaxSendSubmitInfoStr;
				ApiFaxSendSubmitTimeMs=faxInfoOutbound.WfApiFaxSendSubmitTimeMs;
				GetResult = faxInfoOutbound.GetResult;
				ApiFaxResultRetrieveStatus = faxInfoOutbound.WfApiFaxResultRetrieveStatus;
				if (faxInfoOutbound.WfApiFaxResultRetrieveUtc != null)
					ApiFaxResultRetrieveUtc = faxInfoOutbound.WfApiFaxResultRetrieveUtc.Value.AddHours(timeZoneOffset);
				ApiFaxResultRetrieveInfoStr = faxInfoOutbound.WfApiFaxResultRetrieveInfoStr;
				ApiFaxResultRetrieveTimeMs = faxInfoOutbound.WfApiFaxResultRetrieveTimeMs;
				GetImages = faxInfoOutbound.GetImages;
				ImageDownloadStatus = faxInfoOutbound.ImageDownloadStatus;
				if (faxInfoOutbound.ImageDownloadUtc != null)
					ImageDownloadUtc = faxInfoOutbound.ImageDownloadUtc.Value.AddHours(timeZoneOffset);
				ImageDownloadStatusInfoStr = faxInfoOutbound.ImageDownloadStatusInfoStr;
				ImagePdfPath = faxInfoOutbound.ImagePdfPath;
				ImageTiffPath = faxInfoOutbound.ImageTiffPath;
				ImageDownloadAveTimeMs = faxInfoOutbound.ImageDownloadAveTimeMs;
				ActionsCreatedStatus = faxInfoOutbound.ActionsCreatedStatus;
				if (faxInfoOutbound.ActionsCreatedUtc != null)
					ActionsCreatedUtc = faxInfoOutbound.ActionsCreatedUtc.Value.AddHours(timeZoneOffset);
				ActionsCreatedInfoStr = faxInfoOutbound.ActionsCreatedInfoStr;
				Node = faxInfoOutbound.CreationNode;

				FromName = faxInfoOutbound.FromName;
				ToName = faxInfoOutbound.ToName;
				Header = faxInfoOutbound.Header;
				JobName = faxInfoOutbound.JobName;
				BillingCode = faxInfoOutbound.BillingCode;
				FeedbackEmail = faxInfoOutbound.FeedbackEmail;
				CallBackUrl = faxInfoOutbound.CallBackUrl;
				MfpName = faxInfoOutbound.MfpName;
				MfpIp = faxInfoOutbound.MfpIp;
				Source = faxInfoOutbound.Source;
				Custom1 = faxInfoOutbound.Custom1;
				Custom2 = faxInfoOutbound.Custom2;
				Custom3 = faxInfoOutbound.Custom3;
				Custom4 = faxInfoOutbound.Custom4;
				Custom5 = faxInfoOutbound.Custom5;
				// The fax's own ID, the transmission API job ID, and the product and user IDs are
				// kept here so a row can be traced back to its source records.
				CftFaxId = faxInfoOutbound.FaxId;
				ApiId = faxInfoOutbound.TxApiJobId;
				ProductId = faxInfoOutbound.WfProductId;
				LoginId = faxInfoOutbound.WfUserId;
				// RF_xsi reads the same Custom1 value already copied above. Failures reading
				// Custom1 or Custom10 are swallowed, leaving the property null.
				try
				{
					RF_xsi = faxInfoOutbound.Custom1;
				}
				catch
				{ }
				try
				{
					RF_State = faxInfoOutbound.Custom10;
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// One inbound action joined with its fax and action config, for history lists.
		/// </summary>
		public class InboundActionView
		{
			public DateTime CreatedTime { get; set; }
			public String TermNumber { get; set; }
			public ActionProcessorType ActionType { get; set; }
			public String ActionInfo { get; set; }
			public ProcessStatus Status { get; set; }
			public String StatusInfo { get; set; }
			public FileType FileType { get; set; }
			public String Node { get; set; }
			public Guid FaxInfoInboundId { get; set; }
			public Guid InboundActionConfigId { get; set; }

			/// <summary>
			/// Needs FaxInfo and ActionConfig to be non-null and NodeClaimUtc to have a value.
			/// CreatedTime is the local time at which a node claimed the action, not a creation
			/// stamp.
			/// </summary>
			public InboundActionView(InboundAction inboundAction, int timeZoneOffset)
			{
				FaxInfoInboundId = inboundAction.FaxInfo.WfApiId;
				InboundActionConfigId = inboundAction.ActionConfig.Id;
				Status = inboundAction.Status;
				StatusInfo = inboundAction.ProcessInfoStr;
				CreatedTime = inboundAction.NodeClaimUtc.Value.AddHours(timeZoneOffset);
				TermNumber = inboundAction.FaxInfo.TermNumber;
				ActionType = inboundAction.ActionConfig.ActionType;
				ActionInfo = inboundAction.ActionConfig.ActionInfo;
				FileType = inboundAction.ActionConfig.ActionFileType;
				Node = inboundAction.NodeClaim;
			}
		}

		public class OutboundActionView
		{
			public DateTime CreatedTime { get; set; }
			public OutboundActionSourceType SourceType { get; set; }
			public String SourceDescription { get; set; }
			public OutboundActionProcessorType ActionType { get; set; }
			public ProcessStatus Status { get; set; }
			public String StatusInfo { get; set; }
			public String ActionInfo { get; set; }
			public String Node { get; set; }
			public Guid FaxInfoOutboundId { get; set; }
			public Guid OutboundActionConfigId { get; set; }

			/// <summary>
			/// Needs FaxInfo and ActionConfig to be non-null. As in the inbound view, CreatedTime
			/// is the node-claim time plus the offset, and NodeClaimUtc must have a value.
			/// </summary>
			public OutboundActionView(OutboundAction outboundAction, int timeZoneOffset)
			{
				// Links back to the outbound fax by its FaxId and to the config by its Id, so a
				// grid row can open either one.
				FaxInfoOutboundId = outboundAction.FaxInfo.FaxId;
				OutboundActionConfigId = outboundAction.ActionConfig.Id;
				Status = outboundAction.Status;
				StatusInfo = outboundAction.ProcessInfoStr;
				CreatedTime = outboundAction.NodeClaimUtc.Value.AddHours(timeZoneOffset);
				ActionType = outboundAction.ActionConfig.ActionType;
				ActionInfo = outboundAction.ActionConfig.ActionInfo;
				Node = outboundAction.NodeClaim;

				SourceType = outboundAction.ActionConfig.SourceType;
				// Unlike OutboundActionConfigView, these lookups are not wrapped in try/catch; a
				// null return from either lookup leaves SourceDescription null. A source type not
				// listed here leaves SourceDescription null.
				if (outboundAction.ActionConfig.SourceType == OutboundActionSourceType.FaxLine)
					SourceDescription = Controllers.DalController.ProductGetById(outboundAction.ActionConfig.SourceId)?.Name;
				if (outboundAction.ActionConfig.SourceType == OutboundActionSourceType.Sync)
					SourceDescription = "";
				if (outboundAction.ActionConfig.SourceType == OutboundActionSourceType.DropFolder)
					SourceDescription = Controllers.DalController.DropFolderConfigGetById(outboundAction.ActionConfig.SourceId)?.Description;
			}
		}

		/// <summary>
		/// One file picked up from a drop folder, with its parse outcome.
		/// </summary>
		public class DropFileInfoView
		{
			public DateTime ClaimTime { get; set; }
			public string OriginalFullPath { get; set; }
			public ProcessorType ProcessorType { get; set; }
			public ProcessStatus Status { get; set; }
			public string StatusInfo { get; set; }
			public string Node { get; set; }

			public DropFileInfoView(DropFileInfo dropFileInfo, int timeZoneOffset)
			{
				// NodeClaimedUtc is shifted directly without .Value, so here the claim time is
				// always present.
				ClaimTime = dropFileInfo.NodeClaimedUtc.AddHours(timeZoneOffset);
				OriginalFullPath = dropFileInfo.OriginalFullPath;
				// The processor type comes from the file's ParseFileType, and status and info come
				// from its parse results.
				ProcessorType = dropFileInfo.ParseFileType;
				Status = dropFileInfo.ParseProcessStatus;
				StatusInfo = dropFileInfo.ParseInfoStr;
				Node = dropFileInfo.NodeClaim;
			}
		}

		public class AlertView
		{
			public DateTime CreatedTime { get; set; }
			public string Controller { get; set; }
			public string NodeName { get; set; }
			public string Message { get; set; }

			/// <summary>
			/// CreatedUtc is read through .Value and must be set.
			/// </summary>
			public AlertView(Alert alert, int timeZoneOffset)
			{
				CreatedTime = alert.CreatedUtc.Value.AddHours(timeZoneOffset);
				Controller = alert.Controller;
				NodeName = alert.NodeName;
				Message = alert.Message;
			}
		}

		#endregion

		#region Configuration Information

		/// <summary>
		/// Display form of a drop-folder configuration. No times are converted.
		/// </summary>
		public class DropFolderConfigView
		{
			public Guid Id { get; set;}
			public String Description { get; set; }
			public Boolean Enabled { get; set; }
			public ProcessorType ProcessorType { get; set; }
			public String FilePattern { get; set; }
			public String ExecuteString { get; set; }
			public bool GetResult { get; set; }
			public bool CreateNotificationFile { get; set; }
			public bool PrintResult { get; set; }
			public string FaxConfigDesc { get; set; }
			public string DropPath { get; set; }

			public DropFolderConfigView(DropFolderConfig dropFolderConfig)
			{
				Id = dropFolderConfig.Id;
				Description = dropFolderConfig.Description;
				Enabled = dropFolderConfig.Enabled;
				ProcessorType = dropFolderConfig.ProcessorType;
				GetResult = dropFolderConfig.GetResult;
				CreateNotificationFile = dropFolderConfig.CreateNotificationFile;
				PrintResult = dropFolderConfig.PrintResult;
				ExecuteString = dropFolderConfig.ExecuteString;
				FilePattern = dropFolderConfig.FilePattern;
				// The linked fax config and drop path are optional. When either is missing, its
				// description or path stays null instead of throwing.
				if (dropFolderConfig.FaxConfig != null) FaxConfigDesc = dropFolderConfig.FaxConfig.Description;
				if (dropFolderConfig.DropPath != null) DropPath = dropFolderConfig.DropPath.FullPath;
			}
		}

		public class FaxConfigOutboundView
		{
			public Guid Id { get; set; }
			public String Description { get; set; }
			public String UserName { get; set; }
			public String FaxLineName { get; set; }
			public String FaxLineNumber { get; set; }
			public String CoversheetName { get; set; }
			public String OrigNumber { get; set; }
			public String OrigCsid { get; set; }
			public String Header { get; set; }
			public String JobName { get; set; }
			public String BillingCode { get; set; }
			public String FeedbackEmail { get; set; }
			public String CallBackUrl { get; set; }
			public String FromName { get; set; }
			public String CoversheetTo { get; set; }
			public String CoversheetToCompany { get; set; }
			public String CoversheetToFax { get; set; }
			public String CoversheetToPhone { get; set; }
			public String CoversheetFrom { get; set; }
			public String CoversheetFromCompany { get; set; }
			public String CoversheetFromFax { get; set; }
			public String CoversheetFromPhone { get; set; }
			public String CoversheetMessage { get; set; }
			public bool CoversheetMergeFirstFile { get; set; }

			/// <summary>
			/// Runs three DalController lookups: product, login and cover page. Any lookup that
			/// returns null leaves its display fields null. The fax line number shown is the
			/// product's inbound number.
			/// </summary>
			public FaxConfigOutboundView(FaxConfigOutbound faxConfigOutbound)
			{
				Id = faxConfigOutbound.Id;
				Description = faxConfigOutbound.Description;
				var product = Controllers.DalController.ProductGetById(faxConfigOutbound.WfProductId);
				if (product != null)
				{
					FaxLineName = product.Name;
					FaxLineNumber = product.InboundNumber;
				}
				var login = Controllers.DalController.LoginInfoGetById(faxConfigOutbound.WfUserId);
				if (login != null) UserName = login.UserName;
				var faxCoverPage = Controllers.DalController.FaxCoverPageGetById(faxConfigOutbound.WfCoversheetId);
				if (faxCoverPage != null) CoversheetName = faxCoverPage.Name;
				OrigNumber = faxConfigOutbound.OrigNumber;
				OrigCsid = faxConfigOutbound.OrigCsid;
				Header = faxConfigOutbound.Header;
				JobName = faxConfigOutbound.JobName;
				BillingCode = faxConfigOutbound.BillingCode;
				FeedbackEmail = faxConfigOutbound.FeedbackEmail;
				CallBackUrl = faxConfigOutbound.CallBackUrl;
				FromName = faxConfigOutbound.FromName;
				CoversheetTo = faxConfigOutbound.CoversheetTo;
				CoversheetToCompany = faxConfigOutbound.CoversheetToCompany;
				CoversheetToFax = faxConfigOutbound.CoversheetToFax;
				CoversheetToPhone = faxConfigOutbound.CoversheetToPhone;
				CoversheetFrom = faxConfigOutbound.CoversheetFrom;
				CoversheetFromCompany = faxConfigOutbound.CoversheetFromCompany;
				CoversheetFromFax = faxConfigOutbound.CoversheetFromFax;
				CoversheetFromPhone = faxConfigOutbound.CoversheetFromPhone;
				CoversheetMessage = faxConfigOutbound.CoversheetMessage;
				CoversheetMergeFirstFile = faxConfigOutbound.CoversheetMergeFirstFile;
			}
		}

		public class InboundActionConfigView
		{
			public Guid Id { get; set; }
			public String FaxNumber { get; set; }
			public Boolean Enabled { get; set; }
			public ActionProcessorType ActionType { get; set; }
			public FileType ActionFileType { get; set; }
			public String DestinationInfo { get; set; }
			public String CustomFileNamePrepend { get; set; }
			public bool CreateMetaDataFile { get; set; }
			public string MetaDataTemplatePath { get; set; }
			public DateTime? ActionStartDate { get; set; }

			/// <summary>
			/// This constructor takes no offset argument, so ActionStartDate is shifted by the
			/// static Report.timeZoneOffset, which is fixed when the class is first used. A null
			/// start time stays null.
			/// </summary>
			public InboundActionConfigView(InboundActionConfig inboundActionConfig)
			{
				Id = inboundActionConfig.Id;
				FaxNumber = inboundActionConfig.FaxNumber;
				ActionType = inboundActionConfig.ActionType;
				ActionFileType = inboundActionConfig.ActionFileType;
				CustomFileNamePrepend = inboundActionConfig.CustomFileNameAppend;
				DestinationInfo = inboundActionConfig.ActionInfo;
				CreateMetaDataFile = inboundActionConfig.CreateMetaDataFile;
				MetaDataTemplatePath = inboundActionConfig.MetaDataTemplatePath;
				Enabled = inboundActionConfig.Enabled;
				if (inboundActionConfig.StartUtc != null) ActionStartDate = inboundActionConfig.StartUtc.Value.AddHours(timeZoneOffset);
				else ActionStartDate = null;
			}
		}

		public class OutboundActionConfigView
		{
			public Guid Id { get; set; }
			public OutboundActionSourceType SourceType { get; set; }
			public Guid SourceId { get; set; }
			public String SourceDescription { get; set; }
			public Boolean Enabled { get; set; }
			public OutboundActionProcessorType ActionType { get; set; }
			public FileType ActionFileType { get; set; }
			public String DestinationInfo { get; set; }
			public Boolean UseMetaDataFile { get; set; }
			public Boolean UseFaxImage { get; set; }
			public DateTime? ActionStartDate { get; set; }

			/// <summary>
			/// Also uses the static timeZoneOffset for ActionStartDate. For EpicNotification
			/// actions, DestinationInfo is forced to the empty string. Other action types show
			/// ActionInfo.
			/// </summary>
			public OutboundActionConfigView(OutboundActionConfig outboundActionConfig)
			{
				Id = outboundActionConfig.Id;
				SourceType = outboundActionConfig.SourceType;
				SourceId = outboundActionConfig.SourceId;
				ActionType = outboundActionConfig.ActionType;
				ActionFileType = outboundActionConfig.FaxImageFileType;
				if (ActionType == OutboundActionProcessorType.EpicNotification)
					DestinationInfo = "";
				else
					DestinationInfo = outboundActionConfig.ActionInfo;
				UseMetaDataFile = outboundActionConfig.UseResultMetaData;
				UseFaxImage = outboundActionConfig.UseFaxImage;
				Enabled = outboundActionConfig.Enabled;
				if (outboundActionConfig.StartUtc != null) ActionStartDate = outboundActionConfig.StartUtc.Value.AddHours(timeZoneOffset);
				else ActionStartDate = null;
				// Unlike OutboundActionView, these lookups dereference the result directly. A
				// lookup that returns null therefore throws NullReferenceException, and the catch
				// turns that, or any other exception, into the text "Error finding source." A
				// source type not listed here leaves SourceDescription null.
				try
				{
					if (outboundActionConfig.SourceType == OutboundActionSourceType.FaxLine)
						SourceDescription = Controllers.DalController.ProductGetById(outboundActionConfig.SourceId).Name;
					if (outboundActionConfig.SourceType == OutboundActionSourceType.Sync)
						SourceDescription = "";
					if (outboundActionConfig.SourceType == OutboundActionSourceType.DropFolder)
						SourceDescription = Controllers.DalController.DropFolderConfigGetById(outboundActionConfig.SourceId).Description;
				}
				catch
				{
					SourceDescription = "Error finding source.";
				}
			}
		}

		/// <summary>
		/// One mapping value tied to an outbound fax config.
		/// </summary>
		public class FaxConfigOutboundMappingView
		{
			public String MappingValue { get; set; }

			public Guid FaxConfigOutboundId { get; set; }

			public String FaxConfigOutboundDesc { get; set; }

			public FaxConfigOutboundMappingView(FaxConfigOutboundMapping faxConfigOutboundMapping)
			{
				MappingValue = faxConfigOutboundMapping.MappingValue;
				// Without a linked config, FaxConfigOutboundId stays Guid.Empty and the
				// description stays null.
				if (faxConfigOutboundMapping.FaxConfig != null)
				{
					FaxConfigOutboundId = faxConfigOutboundMapping.FaxConfig.Id;
					FaxConfigOutboundDesc = faxConfigOutboundMapping.FaxConfig.Description; 
				}
			}
		}

		public class ParseParameterMappingView
		{
			public Guid DropFolderConfigId { get; set; } = Guid.Empty;
			public string CftParameter { get; set; } = "";
			public string ParseParameter { get; set; } = "";

			/// <summary>
			/// The property defaults are overwritten unconditionally, so a null from the source
			/// still gives a null property. CftParameter is filled from PrireniaParameter.
			/// </summary>
			public ParseParameterMappingView(ParseParameterMapping parseParameterMapping)
			{
				CftParameter = parseParameterMapping.PrireniaParameter;
				ParseParameter = parseParameterMapping.ParseParameter;
				DropFolderConfigId = parseParameterMapping.DropFolderConfigId;
			}
		}

		public class DeviceView
		{
			public Guid Id { get; set; }
			public String HostName { get; set; }
			public String Ip { get; set; }
			public String FaxConfigOutboundDesc { get; set; }
			public Boolean PrintEnabled { get; set; }

			/// <summary>
			/// HostName is taken from the device's Name. The fax-config description is filled only
			/// when a config is linked.
			/// </summary>
			public DeviceView(Device device)
			{
				Id = device.Id;
				HostName = device.Name;
				Ip = device.Ip;
				PrintEnabled = device.PrintEnabled;
				if (device.FaxConfigOutbound != null) FaxConfigOutboundDesc = device.FaxConfigOutbound.Description;
			}
		}

		public class ProductView
		{
			public Guid Id { get; set; }
			public String Name { get; set; }
			public String InboundNumber { get; set; }
			public String InboundCSID { get; set; }
			public String OutboundANI { get; set; }
			public String OutboundCSID { get; set; }
			public String FaxHeader { get; set; }
			public String DefaultCoverPageName { get; set; }
			public String Detail { get; set; }

			/// <summary>
			/// The default cover page name is looked up in the in-memory AppConfig.CoverPages list,
			/// not through DalController. The first entry with a matching Id wins. With no match,
			/// DefaultCoverPageName stays null.
			/// </summary>
			public ProductView(SELVILOR.SDK.Models.Product product)
			{
				Id = product.Id;
				Name = product.Name;
				InboundNumber = product.InboundNumber;
				InboundCSID = product.InboundCSID;
				OutboundANI = product.OutboundANI;
				OutboundCSID = product.OutboundCSID;
				FaxHeader = product.FaxHeader;
				var coverPage = AppConfig.CoverPages.Where(i => i.Id == product.DefaultCoverPageId).FirstOrDefault();
				if (coverPage != null) DefaultCoverPageName = coverPage.Name;
				Detail = product.Detail;
			}
		}

		public class LoginInfoView
		{
			public Guid Id { get; set; }
			public String UserName { get; set; }
			public String NameId { get; set; }
			public String IdentityName { get; set; }
			public String DefaultProductName { get; set; }
			public String PrimaryAccountName { get; set; }

			/// <summary>
			/// Runs two DalController lookups: the default product by ID and the primary account as
			/// another LoginInfo. Each name stays null when its lookup returns null.
			/// </summary>
			public LoginInfoView(SELVILOR.SDK.Models.LoginInfo loginInfo)
			{
				Id = loginInfo.Id;
				UserName = loginInfo.UserName;
				NameId = loginInfo.NameId;
				IdentityName = loginInfo.IdentityName;
				var product = Controllers.DalController.ProductGetById(loginInfo.DefaultProductId);
				if (product != null) DefaultProductName = product.Name;
				var account = Controllers.DalController.LoginInfoGetById(loginInfo.PrimaryAccountId);
				if (account != null) PrimaryAccountName = account.UserName;
			}
		}

		public class FaxCoverPageView
		{
			public Guid Id { get; set; }
			public String Name { get; set; }
			public String Desc { get; set; }

			public FaxCoverPageView(FaxCoverPage faxCoverPage)
			{
				Id = faxCoverPage.Id;
				Name = faxCoverPage.Name;
				Desc = faxCoverPage.Desc;
			}
		}

		#endregion

		#region "Selectors"

		/// <summary>
		/// Filter choice for outbound action sources. -1 stands for no filtering, and the remaining
		/// members are the distinct values 0 to 2.
		/// </summary>
		public enum OutboundActionSourceTypeSelector
		{
			All = -1,
			FaxLine = 0,
			DropFolder = 1,
			Sync = 2
		}

		/// <summary>
		/// Filter choice for process status. -1 stands for no filtering, and the remaining members
		/// are the distinct values 0 to 2.
		/// </summary>
		public enum ProcessStatusSelector
		{
			All = -1,
			Incomplete = 0,
			Complete = 1,
			Error = 2
		}
		#endregion
	}
}
