// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;
using System.Text.RegularExpressions;
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Mgt.Emails
{
    /// <summary>
    /// An e-mail sender being moved between fax lines by a sync: from OldProductId (where it is
    /// an allowed sender now, or Guid.Empty) to NewProductId (Guid.Empty to remove it).
    /// </summary>
    public class EmailSender
    {
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        public string GroupName { get; set; }
        public string Source { get; set; }
        public Guid OldProductId { get; set; }
        public Guid NewProductId { get; set; }
        public bool UseFeedback { get; set; }
        /// <summary>
        /// Whether the service lets this address be an allowed sender of the new fax line.
        /// </summary>
        public bool CanBeInWFSystem { get; set; }

        public EmailSender()
        {
        }

        /// <summary>
        /// The allowed sender this sender becomes on its new fax line.
        /// </summary>
        public AllowedSender ToAllowedSender()
        {
            return new AllowedSender() { ProductId = NewProductId, EmailAddress = EmailAddress, UseFeedback = UseFeedback };
        }
    }

    public static class EmailAddressParser
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s<>(),;:""\[\]]+@[^@\s<>(),;:""\[\]]+\.[A-Za-z0-9-]{2,}$");

        /// <summary>
        /// True for a bare address of the form local@domain.tld.
        /// </summary>
        public static bool isEmail(string text)
        {
            return !string.IsNullOrEmpty(text) && EmailPattern.IsMatch(text.Trim());
        }
    }
}
