using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// A Windows user known to the toolkit (the CftLogin table, filled by the AD user sync), with the
    /// cloud login it sends as.
    /// </summary>
    public class CftLogin
    {
        public Guid Id { get; set; }
        public string UserId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Email { get; set; }
        public string Upn { get; set; }
        public string Sid { get; set; }
        public string CloudNameId { get; set; }
        public bool IsCreatedFromSync { get; set; }
        public DateTime CreatedUtc { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastUpdatedUtc { get; set; }
        public string LastUpdatedBy { get; set; }
        public CloudLogin LoginInfo { get; set; }
    }

    /// <summary>
    /// Everything the print-driver client needs about its user: the login, its fax lines, contacts and
    /// cover pages.
    /// </summary>
    public class CftLoginProfile
    {
        public CftLogin CftLogin { get; set; }
        public List<FaxLine> FaxLines { get; set; }
        public List<Contact> Contacts { get; set; }
        public List<CoverPage> CoverPages { get; set; }

        public CftLoginProfile(CftLogin cftLogin, List<FaxLine> faxLines, List<Contact> contacts, List<CoverPage> coverPages)
        {
            this.CftLogin = cftLogin;
            this.FaxLines = faxLines;
            this.Contacts = contacts;
            this.CoverPages = coverPages;
        }
    }
}
