/*
 * Configures one action run on outbound fax results for a given source type and source id. It
 * holds the action kind, its target in ActionInfo, an optional result metadata file built from
 * success or failure templates, an optional fax image file, a start time, and partial-print
 * settings. upgradeOutboundActions writes rows of this shape from drop-folder and sync settings.
 */
using System;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
	[Serializable()]
	public class OutboundActionConfig
    {
        public Guid Id { get; set; }

        public bool Enabled { get; set; }

		public OutboundActionSourceType SourceType { get; set; }

		public Guid SourceId { get; set; }

        public OutboundActionProcessorType ActionType { get; set; }

		/// <summary>
		/// Store Notification folder path, Printer, etc
		/// </summary>
        public string ActionInfo { get; set; }

		public bool PrintToSourceMfp { get; set; } = false;

        public bool UseResultMetaData { get; set; }

        public string ResultMetaDataFileName { get; set; }

		/// <summary>
		/// Matches the 'nt1' extension that the migration writes for notification actions.
		/// </summary>
		public string ResultMetaDataFileExt { get; set; } = "nt1";

        public FileNameFormat ResultMetaDataFileNameFormat { get; set; }

		public string ResultMetaDataSuccessTemplate { get; set; }

		public string ResultMetaDataFailureTemplate { get; set; }

		public bool UseFaxImage { get; set; }

        public string FaxImageFileName { get; set; }

        public FileNameFormat FaxImageFileNameFormat { get; set; }

        public FileType FaxImageFileType { get; set; }

        public DateTime? StartUtc { get; set; } = null;
        public bool PrintPartialImage { get; set; } = false;
        /// <summary>
        /// Defaults to 1 alongside PrintPartialImage, which defaults to false.
        /// </summary>
        public int PartialPrintPageCount { get; set; } = 1;
	}
}
