/*
 * Holds the email settings for inbound faxes, marked Serializable. Defaults give a new instance a
 * plain-text body, a subject, body text and a sender address.
 */
using System;

namespace CloudFaxToolkit.Common.DAL
{
    [Serializable]
    public class InboundEmailMessageConfig
    {
        #region Constructor

        public InboundEmailMessageConfig() { }

        #endregion

        #region Properties

        public bool UseHtml { get; set; } = false;
        public string Subject { get; set; } = "Inbound Fax Received";
        public string Body { get; set; } = "Please see attached inbound fax.";
        public string FromEmailAddress { get; set; } = "noreply@yourdomain.com";

        #endregion
    }
}
