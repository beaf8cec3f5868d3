/*
 * Holds the state of one file picked up from a drop folder: its original and current paths, the
 * node that claimed it and when, its source folder config, the processor type chosen for it, and
 * the parse status and text.
 */
using System;
using MimeKit;

namespace CloudFaxToolkit.Common.DAL
{
    public class DropFileInfo
    {
        #region Constructor

        public DropFileInfo() { }

        #endregion

        #region Properties

        public Guid Id { get; set; }
        public string OriginalFullPath { get; set; }
        public string CurrentFullPath { get; set; }
        public string DropDirectoryPath { get; set; }
        public string NodeClaim { get; set; }
        public DateTime NodeClaimedUtc { get; set; }
        public DropFolderConfig SourceFolderConfig { get; set; } = null;
        public ProcessorType ParseFileType { get; set; }
        public ProcessStatus ParseProcessStatus { get; set; }
        public string ParseInfoStr { get; set; }

        #endregion
    }
}
