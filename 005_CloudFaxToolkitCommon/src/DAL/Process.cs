/*
 * Plain data record for a scheduled process, holding its kind, argument string, repeat interval,
 * UTC last-completion and next-start times, claiming node and status; it holds no logic, only
 * these defaults.
 */
using System;

namespace CloudFaxToolkit.Common.DAL
{
    public class Process
    {
        #region Public-Members

        public Guid Id { get; set; } = Guid.Empty;
        public ProcessType ProcessType { get; set; } = ProcessType.FolderPurge;
        public string Arguments { get; set; } = null;
        public int IntervalSecs { get; set; } = 0;
        /// <summary>
        /// Both timestamps stay null until assigned, and are stored in the private fields below
        /// rather than auto-properties.
        /// </summary>
        public DateTime? LastCompletedUtc { get => lastCompletedUtc; set => lastCompletedUtc = value; }
        public DateTime? NextStartUtc { get => nextStartUtc; set => nextStartUtc = value; }
        public string NodeClaim { get; set; } = null;
        public ProcessStatus Status { get; set; } = ProcessStatus.Incomplete;
        public string StatusInfo { get; set; } = null;

        #endregion

        #region Private-Members

        System.DateTime? lastCompletedUtc = null;
        System.DateTime? nextStartUtc = null;

        #endregion

        #region Constructors-and-Factories

        public Process()
        {
        }

        #endregion
    }
}
