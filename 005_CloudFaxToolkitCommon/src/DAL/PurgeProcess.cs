/*
 * Serializable record of one purge job, holding the path, an age threshold in seconds, UTC start
 * and completion times, and the node doing the purge.
 */
using System;

namespace CloudFaxToolkit.Common.DAL
{
    [Serializable]
    public class PurgeProcess
    {
        public string Path { get; set; }
        public int PurgeAgeSecs { get; set; }
        public DateTime? PurgeStartedUtc { get => purgeStartedUtc; set => purgeStartedUtc = value; }
        public DateTime? PurgeCompletedUtc { get => purgeCompletedUtc; set => purgeCompletedUtc = value; }
        public string NodePurging { get; set; } = null;

        /// <summary>
        /// Backing fields for the two nullable timestamps above, null until set.
        /// </summary>
        System.DateTime? purgeStartedUtc = null;
        System.DateTime? purgeCompletedUtc = null;

        public PurgeProcess()
        {
        }
    }
}
