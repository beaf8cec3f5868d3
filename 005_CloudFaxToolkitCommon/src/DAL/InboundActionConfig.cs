/*
 * Defines what to do with inbound faxes for one FaxNumber. By default it routes a PDF file, with
 * an optional file name suffix, an optional metadata file from a template and an optional start
 * time. Two switches, for running on transmission errors and for the rule itself, are both on by
 * default.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
    public class InboundActionConfig
    {
        public Guid Id { get; set; } = Guid.Empty;
		
		public string FaxNumber { get; set; } = "";

		public ActionProcessorType ActionType { get; set; } = ActionProcessorType.FileRoute;

		public FileType ActionFileType { get; set; } = FileType.PDF;

		public string CustomFileNameAppend { get; set; } = "";

		public string ActionInfo { get; set; } = "";

		public bool CreateMetaDataFile { get; set; } = false;

		public string MetaDataTemplatePath { get; set; } = "";

		public DateTime? StartUtc { get; set; } = null;

		public bool ProcessOnFaxTxError { get; set; } = true;

		public bool Enabled { get; set; } = true;
    }
}
