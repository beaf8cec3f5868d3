/*
 * Serializable settings holding group configurations, a feedback flag and exempt sender addresses;
 * a new instance has both lists empty and feedback off.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class AllowedSenderSyncModuleConfig
    {
        public List<GroupConfig> Groups { get; set; } = new List<GroupConfig>();
        public bool AllowFeedBack { get; set; } = false;
        public List<EmailAddr> ExemptAllowedSenders { get; set; } = new List<EmailAddr>();
    }
}
