// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;

namespace SELVILOR.SDK.Models
{
    /// <summary>
    /// A product of the account; an F2E product is a fax line with its numbers and CSIDs.
    /// </summary>
    [Serializable]
    public class Product
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public ProductType ProductType { get; set; } = ProductType.F2E;
        public string InboundNumber { get; set; }
        public string InboundCSID { get; set; }
        public string OutboundANI { get; set; }
        public string OutboundCSID { get; set; }
        public string FaxHeader { get; set; }
        public Guid DefaultCoverPageId { get; set; }
        public string Detail { get; set; }

        public Product()
        {
        }
    }

    /// <summary>
    /// The account a login belongs to. Id and AccountId both hold the account's id.
    /// </summary>
    [Serializable]
    public class AccountInfo
    {
        public Guid Id { get; set; }
        public Guid AccountId { get; set; }
        public string AccountName { get; set; }

        public AccountInfo()
        {
        }
    }

    /// <summary>
    /// A cover page, kept on the account, a fax line or a login (RefEntityType and RefEntityId).
    /// </summary>
    [Serializable]
    public class FaxCoverPage
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string HtmlContent { get; set; }
        public ACLType RefEntityType { get; set; }
        public Guid RefEntityId { get; set; }

        public FaxCoverPage()
        {
        }
    }

    /// <summary>
    /// An address book entry, owned by a login or a fax line, or seen by the whole account.
    /// </summary>
    [Serializable]
    public class Contact
    {
        public Guid Id { get; set; }
        public ContactVisibility Type { get; set; }
        public Guid OwnerId { get; set; }
        public string OwnerDisplayName { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string FaxNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string MobileNumber { get; set; }

        public Contact()
        {
        }
    }

    /// <summary>
    /// An e-mail address allowed to send faxes through a fax line by e-mail. An address is an
    /// allowed sender on one fax line at most.
    /// </summary>
    [Serializable]
    public class AllowedSender
    {
        public Guid ProductId { get; set; }
        public string EmailAddress { get; set; }
        public bool UseFeedback { get; set; }

        public AllowedSender()
        {
        }
    }

    /// <summary>
    /// The published client version of a branded application, where to get it, and whom to
    /// write to for support.
    /// </summary>
    [Serializable]
    public class BrandedAppInfo
    {
        public string CurrentVersion { get; set; }
        public string UpdateUrl { get; set; }
        public string SupportEmail { get; set; }

        public BrandedAppInfo()
        {
        }
    }
}
