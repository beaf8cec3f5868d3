using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// A cloud login as cached in LoginInfoCache, with the ACLs that give it its fax lines.
    /// </summary>
    public class CloudLogin
    {
        public Guid Id { get; set; }
        public Guid PrimaryAccountId { get; set; }
        public Guid DefaultProductId { get; set; }
        public string NameId { get; set; }
        public string UserName { get; set; }
        public string IdentityName { get; set; }
        public List<CloudLoginAcl> AclList { get; set; }
        public string EMRUserId { get; set; }
        public string EMRGroupId { get; set; }
        public Guid DefaultCoverPageId { get; set; }
    }

    /// <summary>
    /// One access right of a login: its kind and the entity (a fax line for CftDomain) it grants.
    /// Stored as XML in LoginInfoCache.Acls.
    /// </summary>
    public class CloudLoginAcl
    {
        public ACLType ACLType { get; set; }
        public Guid EntityId { get; set; }
    }

    /// <summary>
    /// What an ACL or a cover page belongs to: one fax line (CftDomain) or everyone (CftGlobal).
    /// The values and the stored XML names are those of the cloud's ACL types that the service writes
    /// into the cache tables: a fax line is a Product, everyone is the Account. A login's cached ACLs
    /// hold the other types too, which grant no fax line.
    /// </summary>
    public enum ACLType
    {
        Login = 0,
        [System.Xml.Serialization.XmlEnum("Product")]
        CftDomain = 1,
        [System.Xml.Serialization.XmlEnum("Account")]
        CftGlobal = 2,
        Admin = 3,
        APPLICATION = 4,
        Basic = 5
    }
}
