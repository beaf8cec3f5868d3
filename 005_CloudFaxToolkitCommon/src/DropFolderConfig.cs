/*
 * Serializable settings for one drop folder, plus the parameter mappings attached to it.
 * DropFolderConfig names the processor and file pattern, says where fax, cover-sheet, product,
 * login and feedback data come from (all defaulting to the folder's own settings), and controls
 * result notification files and printing. It also sets how each working folder is purged.
 * ParseParameterMapping pairs a parse parameter name with another parameter name and carries a
 * folder Id.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class DropFolderConfig
    {
        public Guid Id { get; set; } = Guid.Empty;
        public string Description { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public ProcessorType ProcessorType { get; set; } = ProcessorType.EmailFileProcessor;
        public bool GetResult { get; set; } = false;
        public bool CreateNotificationFile { get; set; } = false;
        public string ExecuteString { get; set; } = "";
        public string FilePattern { get; set; } = "";       

        public int ClaimSleepMSecs { get; set; } = 1;

        public CoversheetConfigSource CoversheetSourceType { get; set; } = CoversheetConfigSource.FolderDefault;
        public CoversheetDataConfigSource CoversheetParamSourceType { get; set; } = CoversheetDataConfigSource.FolderDefault;
        public ProductConfigSource ProductSourceType { get; set; } = ProductConfigSource.FolderDefault;
        public FaxParamSource FaxParamSourceType { get; set; } = FaxParamSource.FolderDefault;
        public LoginConfigSource WfUserSourceType { get; set; } = LoginConfigSource.FolderDefault;
        public FeedbackEmailSource FeedbackEmailSourceType { get; set; } = FeedbackEmailSource.FolderDefault;

        public WfProductConfigMapField ProductConfigMapField { get; set; } = WfProductConfigMapField.InboundNumber;
        public WfLoginConfigMapField LoginConfigMapField { get; set; } = WfLoginConfigMapField.UserName;
        /// <summary>
        /// Null by default, so readers must handle a folder with no outbound fax settings.
        /// </summary>
        public DAL.FaxConfigOutbound FaxConfig { get; set; } = null;
        public string NotificationSuccessTemplatePath { get; set; } = "";
        public string NotificationFailureTemplatePath { get; set; } = "";
        public bool PrintResult { get; set; } = false;
        public bool PrintResultToSourceMfp { get; set; } = false;
        public string PrintResultTemplate { get; set; } = "";
        public string PrintResultDefaultPrinter { get; set; } = "";
        /// <summary>
        /// Each initializer gives every new config its own PurgedFolder instance, with purging on
        /// and an age limit of 7 days, which is 604,800 seconds (7 × 86,400).
        /// </summary>
        public PurgedFolder  DropPath { get; set; } = new PurgedFolder()
        {
            PurgeActive = true,
            PurgeFileAgeSecs = (int)TimeSpan.FromDays(7).TotalSeconds,
        };
        public PurgedFolder FailedPath { get; set; } = new PurgedFolder()
        {
            PurgeActive = true,
            PurgeFileAgeSecs = (int)TimeSpan.FromDays(7).TotalSeconds,
        };
        public PurgedFolder SuccessPath { get; set; } = new PurgedFolder()
        {
            PurgeActive = true,
            PurgeFileAgeSecs = (int)TimeSpan.FromDays(7).TotalSeconds,
        };

        public PurgedFolder TempPath { get; set; } = new PurgedFolder()
        {
            PurgeActive = true,
            PurgeFileAgeSecs = (int)TimeSpan.FromDays(7).TotalSeconds,
        };


        public PurgedFolder NotificationPath { get; set; } = new PurgedFolder()
        {
            PurgeActive = true,
            PurgeFileAgeSecs = (int)TimeSpan.FromDays(7).TotalSeconds,
        };
        /// <summary>
        /// Defaults to a single space rather than a line break.
        /// </summary>
        public string CoversheetNewline { get; set; } = " ";
        /// <summary>
        /// A public field rather than a property, defaulting to true.
        /// </summary>
        public bool UseEmailFromAddrForFeedback = true;

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<ParseParameterMapping> ParameterMappings { get; set; } = new List<ParseParameterMapping>();
    }

    [Serializable]
    public class ParseParameterMapping
    {
        public Guid DropFolderConfigId { get; set; } = Guid.Empty;
        public string PrireniaParameter { get; set; } = "";
        public string ParseParameter { get; set; } = "";

        public ParseParameterMapping()
        {

        }

        /// <summary>
        /// Stores fclParameter as ParseParameter; DropFolderConfigId stays Guid.Empty until it is
        /// set.
        /// </summary>
        public ParseParameterMapping(string prireniaParameter, string fclParameter)
        {
            PrireniaParameter = prireniaParameter;
            ParseParameter = fclParameter;
        }
    }
}
