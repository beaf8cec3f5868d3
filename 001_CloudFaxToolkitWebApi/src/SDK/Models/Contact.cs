using System;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// An address book entry (ContactCache), owned by a fax line or a login, or seen domain-wide.
    /// </summary>
    public class Contact
    {
        public Guid Id { get; set; }
        public Guid OwnerId { get; set; }
        public string OwnerDisplayName { get; set; }
        public ContactVisibility Type { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string FaxNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string MobileNumber { get; set; }
    }

    /// <summary>
    /// Who sees a contact; stored as an int in ContactCache.Type.
    /// </summary>
    public enum ContactVisibility
    {
        Domain = 1
    }
}
