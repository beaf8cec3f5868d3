/*
 * Holds one inbound fax record, marked Serializable: the fax service's identifiers and numbers,
 * the transmission result, the node claim, the image paths, and the download and action-creation
 * progress, plus ten free-form custom strings. Strings default to empty, nullable values to null,
 * and both process statuses to Incomplete, so a new record reads as not yet processed.
 */
using System;
using SELVILOR.SDK.Models;
using SuperCommon;

namespace CloudFaxToolkit.Common.DAL
{
    [Serializable]
    public class FaxInfoInbound
    {
        #region Methods

        public FaxInfoInbound() { }

        #endregion

        #region Properties

        //WF Info
        public Guid WfApiId { get; set; } = Guid.Empty;
        public string TermNumber { get; set; } = "";
        public Guid WfProductId { get; set; } = Guid.Empty;
        public string OrigNumber { get; set; } = "";
        public string TermCsid { get; set; } = "";
        public string OrigCsid { get; set; } = "";
        /// <summary>
        /// Starts as Pending and stays there until a transmission result is stored.
        /// </summary>
        public CallResult TxResultStatus { get; set; } = CallResult.Pending;
        public int? TxTotalPages { get; set; } = null;
        public DateTime? TxReceivedUtc { get; set; } = null;
        public string NodeClaim { get; set; } = "";
        public DateTime? NodeClaimUtc { get; set; } = null;
        public string ImagePathTiff { get; set; } = "";
        public string ImagePathPdf { get; set; } = "";
        /// <summary>
        /// The two status columns are the ones the inbound metric procedures group by.
        /// </summary>
        public ProcessStatus ImageDownloadStatus { get; set; } = ProcessStatus.Incomplete;
        public string ImageDownloadInfoStr { get; set; } = "";
        public ProcessStatus ActionsCreatedStatus { get; set; } = ProcessStatus.Incomplete;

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
