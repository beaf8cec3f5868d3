// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;
using System.Collections.Generic;

namespace SELVILOR.SDK.Models
{
    /// <summary>
    /// A login of the cloud account with its contact details and ACL entries. PassWord is only
    /// sent (to create a login or change its password); the service never returns it.
    /// </summary>
    [Serializable]
    public class LoginInfo
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string NameId { get; set; }
        public string ADSyncKey { get; set; }
        public string IdentityName { get; set; }
        public string EMRUserId { get; set; }
        public string EMRGroupId { get; set; }
        public Guid PrimaryAccountId { get; set; }
        public Guid DefaultProductId { get; set; }
        public Guid DefaultCoverPageId { get; set; }
        public User Contact { get; set; } = new User();
        public List<LoginACL> AclList { get; set; } = new List<LoginACL>();

        public LoginInfo()
        {
        }
    }

    /// <summary>
    /// One right of a login: a role level on an entity (fax line, account). Inherited entries
    /// come from a wider entry (an Account entry gives each fax line of the account) and are not
    /// stored on their own.
    /// </summary>
    [Serializable]
    public class LoginACL
    {
        public Guid LoginId { get; set; }
        public ACLType ACLType { get; set; }
        public Guid EntityId { get; set; }
        public UserRoleLevel UserRoleLevel { get; set; }
        public bool Inherited { get; set; }

        public LoginACL()
        {
        }
    }

    /// <summary>
    /// The person behind a login.
    /// </summary>
    [Serializable]
    public class User
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }

        public User()
        {
        }
    }
}
