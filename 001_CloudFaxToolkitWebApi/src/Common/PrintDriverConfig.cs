using System;

namespace CloudFaxToolkit.WebApi.Common
{
    public class PrintDriverConfig
    {
        public Boolean IsEnabled { get; set; } = false;
        public PurgedFolder AttachmentPath { get; set; } = null;
        public Boolean GetResults { get; set; } = false;
    }

    /// <summary>
    /// Defaults are an empty path, purge off and an age of 0 seconds. The empty constructor lets
    /// serializers create it before filling the properties.
    /// </summary>
    [Serializable]
    public class PurgedFolder
    {
        public string FullPath { get; set; } = "";
        /// <summary>True:Turns on the purge process.</summary>
        public bool PurgeActive { get; set; } = false;
        /// <summary>The maximum age for attachments. Expired files will be deleted.</summary>
        public int PurgeFileAgeSecs { get; set; } = 0;

        public PurgedFolder(){}
    }
}
