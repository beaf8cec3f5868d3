/*
 * Builds report data for display by reading records and metrics through DalController and turning
 * them into view objects, metric lists or connection checks. The metric methods query a UTC window
 * that runs from the current time back lastHours hours. The filter methods turn a selector of All
 * into null, which they pass to the data layer as "no status filter". Every view is built with the
 * caller's timeZoneOffset. The rights-aware product lookups first authenticate through
 * SecurityInterface and then keep only products the login manages; the class holds no state
 * between calls.
 */
using CloudFaxToolkit.Common.DAL;
using static CloudFaxToolkit.Common.DAL.Report;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.Common.Controllers
{
	public static class ReportController
	{
		/// <summary>
		/// Produces one metric per enabled drop folder and skips disabled folders entirely; the
		/// count covers files matching FolderPattern in the top-level drop directory only.
		/// </summary>
		public static List<FileCountMetric> MetricsDropFolderFileCounts (int lastHours)
		{
			List<FileCountMetric> results = new List<FileCountMetric>();
			foreach (DropFolderConfig folder in DalController.DropFolderConfigGetAll())
			{
				if (folder.Enabled)
				{
					FileCountMetric metric = new FileCountMetric();
					metric.Description = folder.Description;
					metric.Path = folder.DropPath.FullPath;
					try
					{
						// A missing or unreadable directory throws here. The empty catch swallows
						// it, so the folder is still reported but FileCount keeps the value the
						// new FileCountMetric started with.
						metric.FileCount = Directory.GetFiles(folder.DropPath.FullPath, folder.FilePattern).Length;
					}
					catch
					{}
					results.Add(metric);
				}
			}

			return results;
		}

		public static List<VolumeMetric> MetricsVolumesGet (int lastHours)
		{
			List<VolumeMetric> metrics = new List<VolumeMetric>();

			// A failure in any query stops the remaining adds but keeps what was already
			// collected, so the result may hold only outbound volumes, or outbound plus inbound.
			try
			{
				// Each query builds its window from its own DateTime.UtcNow reads; with lastHours
				// = 24 that is roughly the past 24 hours ending now.
				metrics.AddRange(DalController.MetricGetFaxInfoOutboundVolumeByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				metrics.AddRange(DalController.MetricGetFaxInfoInboundVolumeByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				metrics.AddRange(DalController.MetricGetDropFileInfoVolumeByTypeByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
			}
			catch
			{}

			return metrics;
		}

		/// <summary>
		/// The two flags add the outbound receive-status and notification-status groups; the other
		/// five groups are always requested, in the order listed.
		/// </summary>
		public static List<ProcessMetric> MetricsProcessStatusesGet (int lastHours, bool getOutboundRetrieve, bool getOutboundNotification)
		{
			List<ProcessMetric> metrics = new List<ProcessMetric>();

			// As with volumes, an exception stops the sequence and leaves the earlier groups in
			// the returned list.
			try
			{
				metrics.AddRange(DalController.MetricGetDropFileInfoByTypeByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				metrics.AddRange(DalController.MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				if (getOutboundRetrieve) metrics.AddRange(DalController.MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				if (getOutboundNotification) metrics.AddRange(DalController.MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				metrics.AddRange(DalController.MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				metrics.AddRange(DalController.MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
				metrics.AddRange(DalController.MetricGetActionStatusByTypeByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow));
			}
			catch
			{}

			return metrics;
		}

		public static List<TxStatusMetric> MetricsOutboundTransmissionStatusesGet(int lastHours)
		{
			List<TxStatusMetric> metrics = new List<TxStatusMetric>();

			// This query has no try/catch, so data-layer exceptions reach the caller. The list
			// created above is replaced by the returned one.
			metrics = DalController.MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(DateTime.UtcNow.AddHours(-1 * lastHours), DateTime.UtcNow);

			return metrics;
		}

		public static List<ConnectionInfo> MetricsGetConnectionStatuses()
		{
			List<ConnectionInfo> metrics = new List<ConnectionInfo>();

			// The API check runs first, then the database check, and the list keeps that order.
			// Each check catches its own exceptions, so both entries are always present.
			metrics.Add(GetApiStatus());
			metrics.Add(GetDalStatus());

			return metrics;
		}

		/// <summary>
		/// Reports the API as Connected unless authenticating the admin account reports failure or
		/// throws; in either case Status becomes Error and Info carries the reason.
		/// </summary>
		public static ConnectionInfo GetApiStatus()
		{
			ConnectionInfo con = new ConnectionInfo();
			con.Description = "API";
			ApiResult<String> result = null;
			con.Status = "Connected";

			try
			{
				// A real authentication call is made with the configured admin credentials, so
				// each status check contacts the fax API.
				result = FaxInterface.Authenticate(AppConfig.AdminUser, AppConfig.AdminPass);
				if (result.Success == false)
				{
					con.Status = "Error";
					con.Info = result.ErrorString;
				}
			}
			catch (Exception ex)
			{
				con.Status = "Error";
				con.Info = ex.Message;
			}

			return con;
		}

		/// <summary>
		/// Starts as Connected and downgrades to Error when DalIsUp returns false or throws; an
		/// exception message replaces the fixed text in Info.
		/// </summary>
		public static ConnectionInfo GetDalStatus()
		{
			ConnectionInfo con = new ConnectionInfo();
			con.Description = "Database Connection";
			con.Status = "Connected";

			try
			{
				if (DalController.DalIsUp() == false)
				{
					con.Status = "Error";
					con.Info = "Error reading configuration from database.";
				}
			}
			catch (Exception ex)
			{
				con.Status = "Error";
				con.Info = ex.Message;
			}

			return con;
		}

		public static List<FaxInfoInboundView> FaxInfoInboundViewGetByFilter (DateTime startUtc, DateTime endUtc, int timeZoneOffset, String faxNumber, ProcessStatusSelector imageDownloadStatus = ProcessStatusSelector.All)
		{
			List<FaxInfoInboundView> results = new List<FaxInfoInboundView>();

			int? intImageDownloadStatus = null;
			// All becomes null, meaning no status filter; any other selector is passed as its
			// integer enum value, so the data layer must use the same numbering.
			if (imageDownloadStatus != ProcessStatusSelector.All) intImageDownloadStatus = (int) imageDownloadStatus;

			// Records come back from the data layer in their stored form, and each one is wrapped
			// in a view that applies timeZoneOffset for display.
			foreach (FaxInfoInbound faxInfo in DalController.FaxInfoInboundGetByFilter(startUtc, endUtc, faxNumber, intImageDownloadStatus))
			{
				results.Add(new FaxInfoInboundView(faxInfo, timeZoneOffset));
			}

			return results;
		}

		/// <summary>
		/// hideSynced and showFailed go straight to the data-layer query. A null faxNumber and the
		/// All selector are the defaults when they are omitted.
		/// </summary>
		public static List<FaxInfoOutboundView> FaxInfoOutboundViewGetByFilter (DateTime startUtc, DateTime endUtc, int timeZoneOffset, bool hideSynced, bool showFailed, String faxNumber = null, ProcessStatusSelector apiSubmitStatus = ProcessStatusSelector.All)
		{
			List<FaxInfoOutboundView> results = new List<FaxInfoOutboundView>();

			int? intApiSubmitStatus = null;
			if (apiSubmitStatus != ProcessStatusSelector.All) intApiSubmitStatus = (int)apiSubmitStatus;

			foreach (FaxInfoOutbound faxInfo in DalController.FaxInfoOutboundGetByFilter(startUtc, endUtc, hideSynced, showFailed, faxNumber, intApiSubmitStatus))
			{
				results.Add(new FaxInfoOutboundView(faxInfo, timeZoneOffset));
			}

			return results;
		}

		public static List<InboundActionView> InboundActionViewGetByFilter(DateTime startUtc, DateTime endUtc, int timeZoneOffset, String faxNumber = null, ProcessStatusSelector actionStatus = ProcessStatusSelector.All)
		{
			List<InboundActionView> results = new List<InboundActionView>();

			int? intActionStatus = null;
			if (actionStatus != ProcessStatusSelector.All) intActionStatus = (int)actionStatus;

			foreach (InboundAction inboundAction in DalController.InboundActionGetByFilter(startUtc, endUtc, faxNumber, intActionStatus))
			{
				results.Add(new InboundActionView(inboundAction, timeZoneOffset));
			}

			return results;
		}

		/// <summary>
		/// Both selectors follow the same pattern, where All becomes null. sourceId is always
		/// passed on, whatever sourceType is.
		/// </summary>
		public static List<OutboundActionView> OutboundActionViewGetByFilter(DateTime startUtc, DateTime endUtc, int timeZoneOffset, OutboundActionSourceTypeSelector sourceType, Guid sourceId, ProcessStatusSelector actionStatus = ProcessStatusSelector.All)
		{
			List<OutboundActionView> results = new List<OutboundActionView>();

			int? intActionStatus = null;
			int? intSourceType = null;

			if (actionStatus != ProcessStatusSelector.All) intActionStatus = (int)actionStatus;
			if (sourceType != OutboundActionSourceTypeSelector.All) intSourceType = (int)sourceType;

			foreach (OutboundAction outboundAction in DalController.OutboundActionGetByFilter(startUtc, endUtc, intSourceType, sourceId, intActionStatus))
			{
				results.Add(new OutboundActionView(outboundAction, timeZoneOffset));
			}

			return results;
		}

		public static List<DropFileInfoView> DropFileInfoViewGetByFilter(DateTime startUtc, DateTime endUtc, int timeZoneOffset, ProcessStatusSelector status = ProcessStatusSelector.All)
		{
			List<DropFileInfoView> results = new List<DropFileInfoView>();

			int? intStatus = null;
			if (status != ProcessStatusSelector.All) intStatus = (int)status;

			foreach (DropFileInfo dropFileInfo in DalController.DropFileInfoGetByFilter(startUtc, endUtc, intStatus))
			{
				results.Add(new DropFileInfoView(dropFileInfo, timeZoneOffset));
			}

			return results;
		}

		/// <summary>
		/// Alerts are filtered by date range only; there is no status selector here.
		/// </summary>
		public static List<AlertView> AlertViewGetByFilter (DateTime startUtc, DateTime endUtc, int timeZoneOffset)
		{
			List<AlertView> results = new List<AlertView>();

			foreach (Alert alert in DalController.AlertGetByDateRange(startUtc, endUtc))
			{
				results.Add(new AlertView(alert, timeZoneOffset));
			}

			return results;
		}

		public static List<ProcessView> ProcessViewGetAll (int timeZoneOffset)
		{
			List<ProcessView> results = new List<ProcessView>();
			foreach (Process process in DalController.ProcessGetAll())
			{
				results.Add(new ProcessView(process, timeZoneOffset));
			}
			return results;
		}

		public static List<DropFolderConfigView> DropFolderConfigViewGetAll()
		{
			List<DropFolderConfigView> results = new List<DropFolderConfigView>();
			foreach (DropFolderConfig config in DalController.DropFolderConfigGetAll())
			{
				results.Add(new DropFolderConfigView(config));
			}
			return results;
		}

		public static List<FaxConfigOutboundView> FaxConfigOutboundViewGetAll()
		{
			List<FaxConfigOutboundView> results = new List<FaxConfigOutboundView>();
			foreach (FaxConfigOutbound config in DalController.FaxConfigOutboundGetAll())
			{
				results.Add(new FaxConfigOutboundView(config));
			}
			return results;
		}

		public static List<InboundActionConfigView> InboundActionConfigViewGetAll()
		{
			List<InboundActionConfigView> results = new List<InboundActionConfigView>();
			foreach (InboundActionConfig config in DalController.InboundActionConfigGetAll())
			{
				results.Add(new InboundActionConfigView(config));
			}
			return results;
		}

		public static List<OutboundActionConfigView> OutboundActionConfigViewGetAll()
		{
			List<OutboundActionConfigView> results = new List<OutboundActionConfigView>();
			foreach (OutboundActionConfig config in DalController.OutboundActionConfigGetAll())
			{
				results.Add(new OutboundActionConfigView(config));
			}
			return results;
		}

		public static List<FaxConfigOutboundMappingView> FaxConfigOutboundMappingViewGetAll()
		{
			List<FaxConfigOutboundMappingView> results = new List<FaxConfigOutboundMappingView>();
			foreach (FaxConfigOutboundMapping config in DalController.FaxConfigOutboundMappingGetAll())
			{
				results.Add(new FaxConfigOutboundMappingView(config));
			}
			return results;
		}

		/// <summary>
		/// Only the mappings that belong to the given drop folder configuration are returned.
		/// </summary>
		public static List<ParseParameterMappingView> ParseParameterMappingViewGetAll (Guid dropFolderId)
		{
			List<ParseParameterMappingView> results = new List<ParseParameterMappingView>();
			foreach (ParseParameterMapping config in DalController.ParseParameterMappingGetByDropFolderConfigId(dropFolderId))
			{
				results.Add(new ParseParameterMappingView(config));
			}
			return results;
		}

		public static List<DeviceView> DeviceViewGetAll()
		{
			List<DeviceView> results = new List<DeviceView>();
			foreach (Device config in DalController.DeviceGetAll())
			{
				results.Add(new DeviceView(config));
			}
			return results;
		}

		public static List<ProductView> ProductViewGetAll ()
		{
			List<ProductView> results = new List<ProductView>();
			foreach (Product product in DalController.ProductGetAll())
			{
				results.Add(new ProductView(product));
			}
			return results;
		}

		/// <summary>
		/// Returns an empty list when the login lookup throws or reports failure, so callers cannot
		/// tell bad credentials from an empty product set.
		/// </summary>
		public static List<ProductView> ProductViewGetAllWithRights (string userName, string password)
		{
			List<ProductView> results = new List<ProductView>();
			ApiResult<LoginInfo> authResult = null;

			try
			{
				authResult = SecurityInterface.GetLoginInfo(userName, password);
			}
			catch
			{
				return results;
			}

			if (authResult.Success == false) return results;

			HashSet<Guid> allowedProductIds = new HashSet<Guid>();

			// Only Product-type ACL entries whose role level compares at or above Manager count.
			// This relies on the numeric ordering of UserRoleLevel.
			foreach (LoginACL acl in authResult.Result.AclList)
			{
				if (acl.ACLType == ACLType.Product)
				{
					if ( acl.UserRoleLevel >= UserRoleLevel.Manager)
					{
						// The HashSet collapses duplicate grants for the same product and gives
						// fast lookups in the loop below.
						allowedProductIds.Add(acl.EntityId);
					}
				}
			}

			// Every product is loaded, and any product whose Id is not in the allowed set is
			// dropped.
			foreach (Product product in DalController.ProductGetAll())
			{
				if (allowedProductIds.Contains(product.Id))
				{
					results.Add(new ProductView(product));
				}
			}

			return results;
		}

		/// <summary>
		/// field, value and comparisonOperator are passed unchanged to ProductGetByFilter; the
		/// operator defaults to "=".
		/// </summary>
		public static List<ProductView> ProductViewGetAllByFilter (WfProductConfigMapField field, String value, String comparisonOperator = "=")
		{
			List<ProductView> results = new List<ProductView>();
			foreach (Product product in DalController.ProductGetByFilter(field, value, comparisonOperator))
			{
				results.Add(new ProductView(product));
			}
			return results;
		}

		/// <summary>
		/// Combines the filtered lookup with the same rule as ProductViewGetAllWithRights. An empty
		/// list comes back on a login error or failure, and the filter is applied before the rights
		/// check.
		/// </summary>
		public static List<ProductView> ProductViewGetAllWithRightsByFilter (string userName, string password, WfProductConfigMapField field, String value, String comparisonOperator = "=")
		{
			List<ProductView> results = new List<ProductView>();
			ApiResult<LoginInfo> authResult = null;

			try
			{
				authResult = SecurityInterface.GetLoginInfo(userName, password);
			}
			catch
			{
				return results;
			}

			if (authResult.Success == false) return results;

			HashSet<Guid> allowedProductIds = new HashSet<Guid>();

			foreach (LoginACL acl in authResult.Result.AclList)
			{
				if (acl.ACLType == ACLType.Product)
				{
					if (acl.UserRoleLevel >= UserRoleLevel.Manager)
					{
						allowedProductIds.Add(acl.EntityId);
					}
				}
			}

			// Only products that already matched the filter are checked against the allowed ids,
			// so the result is the intersection of both.
			foreach (Product product in DalController.ProductGetByFilter(field, value, comparisonOperator))
			{
				if (allowedProductIds.Contains(product.Id))
				{
					results.Add(new ProductView(product));
				}
			}

			return results;
		}

		/// <summary>
		/// Lists the logins held by the data layer, with no credentials and no rights check
		/// involved.
		/// </summary>
		public static List<LoginInfoView> LoginInfoViewGetAll()
		{
			List<LoginInfoView> results = new List<LoginInfoView>();
			foreach (LoginInfo login in DalController.LoginInfoGetAll())
			{
				results.Add(new LoginInfoView(login));
			}
			return results;
		}

		/// <summary>
		/// Every stored cover page is wrapped in a view with no filtering; no timeZoneOffset is
		/// used, unlike the dated report views.
		/// </summary>
		public static List<FaxCoverPageView> FaxCoverPageViewGetAll ()
		{
			List<FaxCoverPageView> results = new List<FaxCoverPageView>();

			foreach (FaxCoverPage coverPage in DalController.FaxCoverPageGetAll())
			{
				results.Add(new FaxCoverPageView(coverPage));
			}

			return results;
		}
	}
}
