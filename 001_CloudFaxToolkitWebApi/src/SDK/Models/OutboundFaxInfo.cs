using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// A fax the print-driver client asks to send: the number, the fax line, the cover sheet fields
    /// and the printed documents.
    /// </summary>
    public class OutboundFaxInfo
    {
        public string TermNumber { get; set; }
        public Guid FaxLineId { get; set; }
        public string Reference { get; set; }
        public string JobName { get; set; }
        public string FeedbackEmail { get; set; }
        public string FaxHeader { get; set; }
        public bool UseCloudCoversheet { get; set; }
        public Guid CoverSheetId { get; set; }
        public string CoverSheetMessage { get; set; }
        public string CoversheetSubject { get; set; }
        public bool CoversheetMergeFirstFile { get; set; }
        public string CoverSheetFromName { get; set; }
        public string CoverSheetFromCompanyName { get; set; }
        public string CoverSheetFromPhoneNumber { get; set; }
        public string CoverSheetFromFaxNumber { get; set; }
        public string CoversheetToName { get; set; }
        public string CoversheetToCompanyName { get; set; }
        public string CoversheetToPhoneNumber { get; set; }
        public string CoversheetToFaxNumber { get; set; }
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
        public List<FileAttachment> FileAttachments { get; set; }
    }

    /// <summary>
    /// One document of a fax: its file name and bytes (base64 in JSON).
    /// </summary>
    public class FileAttachment
    {
        public string FileName { get; set; }
        public byte[] ContentData { get; set; }
    }

    /// <summary>
    /// Where an outbound fax came from, stored in FaxInfoOutbound.SourceType. The value is the one
    /// the service reads as its printer-client source (FaxSourceType.EnterprisePrinterClient).
    /// </summary>
    public enum CftFaxSourceType
    {
        PrintDriver = 7
    }
}
