/*
 * Holds one outbound fax record, marked Serializable, in two groups. The first is request data:
 * recipient and sender details, attachments, origin node and device, and coversheet options. The
 * second tracks each processing stage, such as API submit, result retrieval, sync, image download,
 * action creation, printing and notification files, recording a status, a time and an info text
 * for each. Every ProcessStatus starts as Incomplete and TxResultStatus as Pending. The report
 * metric queries group by several of these status columns.
 */
using System;
using System.Collections.Generic;
using SELVILOR.SDK.Models;
using MimeKit;
using SuperCommon;

namespace CloudFaxToolkit.Common.DAL
{
    [Serializable]
    public class FaxInfoOutbound
    {
        #region Methods

        public FaxInfoOutbound() { }

        #endregion

        #region Properties

        public DateTime? CreatedUtc { get; set; } = null;
        public Guid FaxId { get; set; } = Guid.Empty;
        public Guid WfProductId { get; set; } = Guid.Empty;
        public Guid WfUserId { get; set; } = Guid.Empty;
        public string ToName { get; set; } = "";
        public string FromName { get; set; } = "";
        public string TermNumber { get; set; } = null;
        public string OrigNumber { get; set; } = null;
        public string OrigCsid { get; set; } = null;
        public string TermCsid { get; set; } = null;
        public string Header { get; set; } = null;
        public string JobName { get; set; } = null;
        public string BillingCode { get; set; } = null;
        public string FeedbackEmail { get; set; } = null;
        public string CallBackUrl { get; set; } = null;
        /// <summary>
        /// Starts as an empty list rather than null, so attachment paths can be added straight
        /// away.
        /// </summary>
        public List<string> AttachmentPaths { get; set; } = new List<string>();

        public string CreationNode { get; set; } = null;
        public Guid SourceId { get; set; } = Guid.Empty;
        public string Source { get; set; } = null;
        public string MfpName { get; set; } = null;
        public string MfpIp { get; set; } = null;
        public int ResubmitCount { get; set; } = 0;
        /// <summary>
        /// A public field rather than a property, so code that reflects over properties only will
        /// not see it. Like AttachmentPaths, it starts empty.
        /// </summary>
        public List<Guid> ApiIdHistory = new List<Guid>();
        public bool UseCoversheet { get; set; } = false;
        public bool UseWFDefaultCoversheet { get; set; } = false;
        public Guid WfCoversheetId { get; set; } = Guid.Empty;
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
        public string CoversheetSubject { get; set; } = null;

        //Status
        public FaxSourceType SourceType { get; set; } = FaxSourceType.DropFCL;
        /// <summary>
        /// Grouped by MetricGetOutboundFaxVolumeBySubmitStatusByDateRange.
        /// </summary>
        public ProcessStatus WfApiFaxSendSubmitStatus { get; set; } = ProcessStatus.Incomplete;
        public DateTime? WfApiFaxSendSubmitUtc { get; set; } = null;
        public string WfApiFaxSendSubmitInfoStr { get; set; } = null;
        public int? WfApiFaxSendSubmitTimeMs { get; set; } = null;
        /// <summary>
        /// Result retrieval is the only optional stage switched on by default. GetImages,
        /// PrintResult and CreateNotificationFile start as false.
        /// </summary>
        public bool GetResult { get; set; } = true;
        /// <summary>
        /// Grouped by MetricGetOutboundFaxVolumeByReceiveStatusByDateRange.
        /// </summary>
        public ProcessStatus WfApiFaxResultRetrieveStatus { get; set; } = ProcessStatus.Incomplete;
        public DateTime? WfApiFaxResultRetrieveUtc { get; set; } = null;
        public string WfApiFaxResultRetrieveInfoStr { get; set; } = null;
        public int? WfApiFaxResultRetrieveTimeMs { get; set; } = null;
        public DateTime? WfApiSyncStateUtc { get; set; } = null;
        public string WfApiSyncStateInfoStr { get; set; } = null;
        public int? WfApiSyncStateTimeMs { get; set; } = null;
        public bool GetImages { get; set; } = false;
        public ProcessStatus ImageDownloadStatus { get; set; } = ProcessStatus.Incomplete;
        /// <summary>
        /// Defaults to an empty string, while the other stage info strings default to null.
        /// </summary>
        public string ImageDownloadStatusInfoStr { get; set; } = "";
        public string ImagePdfPath { get; set; } = "";
        public string ImageTiffPath { get; set; } = "";
        public DateTime? ImageDownloadUtc { get; set; } = null;
        public int? ImageDownloadAveTimeMs { get; set; } = null;
        public ProcessStatus ActionsCreatedStatus { get; set; } = ProcessStatus.Incomplete;
        public string ActionsCreatedInfoStr { get; set; } = "";
        public DateTime? ActionsCreatedUtc { get; set; } = null;
        public Guid TxApiJobId { get; set; } = Guid.Empty;
        public DateTime? TxSentUtc { get; set; } = null;
        public DateTime? TxCompletedUtc { get; set; } = null;
        /// <summary>
        /// Stays Pending until a transmission result is stored. The transmission-status metric
        /// groups by this column.
        /// </summary>
        public CallResult TxResultStatus { get; set; } = CallResult.Pending;
        public int? TxTotalPages { get; set; } = null;
        public bool PrintResult { get; set; } = false;
        public ProcessStatus PrintResultStatus { get; set; } = ProcessStatus.Incomplete;
        public bool CreateNotificationFile { get; set; } = false;
        /// <summary>
        /// Grouped by MetricGetOutboundFaxVolumeByNotificationStatusByDateRange, independently of
        /// whether CreateNotificationFile is set.
        /// </summary>
        public ProcessStatus NotificationFileStatus { get; set; } = ProcessStatus.Incomplete;

        //Custom Properties
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }

        #endregion
    }
}
