using System;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// A toolkit user: the Active Directory account a cloud login was made for (UserId, Sid, Upn),
    /// with the cloud login itself in LoginInfo. ADSyncKey ties the row to the cloud login.
    /// </summary>
    public class CftLogin
    {
        public Guid Id { get; set; } = Guid.Empty;
        public string UserId { get; set; } = null;
        public string Password { get; set; } = null;
        public string LastName { get; set; } = null;
        public string FirstName { get; set; } = null;
        public string Email { get; set; } = null;
        public string Upn { get; set; } = null;
        public string Sid { get; set; } = null;
        public bool IsCreatedFromSync { get; set; } = false;
        public DateTime? CreatedUtc { get; set; } = null;
        public string CreatedBy { get; set; } = null;
        public DateTime? LastUpdatedUtc { get; set; } = null;
        public string LastUpdatedBy { get; set; } = null;
        public string ADSyncKey { get; set; } = null;
        public LoginInfo LoginInfo { get; set; } = null;
    }
}
