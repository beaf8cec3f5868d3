// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;
using System.Collections.Generic;

namespace SELVILOR.SDK.Models
{
    /// <summary>
    /// Optional SendFax settings: the cover page and its fields, and a login to send as.
    /// ToDictionary gives what FaxInterface.SendFax takes as its extra parameters.
    /// </summary>
    public class SendFaxExtraParams
    {
        public Guid CoverPageId { get; set; }
        public bool coverPageUseDefault { get; set; }
        public bool coverPageMergeFirstFile { get; set; }
        public string CoverPageSubject { get; set; }
        public string CoverPageMessage { get; set; }
        public string CoverPageSenderName { get; set; }
        public string CoverPageSenderCompany { get; set; }
        public string CoverPageSenderFax { get; set; }
        public string CoverPageSenderPhone { get; set; }
        public string CoverPageRecipientName { get; set; }
        public string CoverPageRecipientCompany { get; set; }
        public string CoverPageRecipientFax { get; set; }
        public string CoverPageRecipientPhone { get; set; }
        public Guid ImpersonateLoginId { get; set; }

        public SendFaxExtraParams()
        {
        }

        /// <summary>
        /// One entry per setting that was given, keyed by its property name: ids left empty and
        /// texts left null are not sent.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            Dictionary<string, string> rValue = new Dictionary<string, string>();
            foreach (var property in GetType().GetProperties())
            {
                object value = property.GetValue(this);
                if (value == null || (value is Guid && (Guid)value == Guid.Empty))
                    continue;
                rValue[property.Name] = value.ToString();
            }
            return rValue;
        }
    }
}
