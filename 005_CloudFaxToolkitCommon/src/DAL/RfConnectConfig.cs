/*
 * Serializable settings whose defaults leave the attachment folder unset, action creation off and
 * every server, user and product id as Guid.Empty until configured.
 */
using System;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    [Serializable]
    public class RfConnectConfig
    {
        public ApplicationName ApplicationName { get; set; } = ApplicationName.RightFax;
        public string AppSource { get; set; } = "RfConnect";
        public PurgedFolder AttachmentPath { get; set; } = null;
        public bool CreateActions { get; set; } = false;

        public Guid RfServerGuid { get; set; } = Guid.Empty;
        public Guid RfTransportUserId { get; set; } = Guid.Empty;
        public Guid DefaultOutboundUserId { get; set; } = Guid.Empty;
        public Guid DefaultOutboundProductId { get; set; } = Guid.Empty;
    }
}
