/*
 * Serializable settings for one folder: its path, a purge switch and a file age in seconds; a new
 * instance is inactive with age 0.
 */
using System;

namespace CloudFaxToolkit.Common
{
    [System.Serializable]
    public class PurgedFolder
    {
        public string FullPath { get; set; } = "";
        public bool PurgeActive { get; set; } = false;
        public int PurgeFileAgeSecs { get; set; } = 0;
    }
}
