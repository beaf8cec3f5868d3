/*
 * Holds print driver settings. The driver and result retrieval start switched off, and the
 * attachment folder purges files older than 2,592,000 seconds, which is thirty days.
 */
namespace CloudFaxToolkit.Common.DAL
{
    public class PrintDriverConfig
    {
        #region Constructor

        public PrintDriverConfig()
        {
            // The property initializer's null is applied first and this constructor body runs
            // after it, so every new instance ends up with a live PurgedFolder.
            AttachmentPath = new PurgedFolder();
            AttachmentPath.PurgeActive = true;
            AttachmentPath.PurgeFileAgeSecs = 2592000;    //30 days
        }

        #endregion

        #region Properties

        public bool IsEnabled { get; set; } = false;
        public PurgedFolder AttachmentPath { get; set; } = null;
        public bool GetResults { get; set; } = false;

        #endregion

    }
}
