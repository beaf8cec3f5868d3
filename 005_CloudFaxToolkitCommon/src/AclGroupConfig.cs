using SELVILOR.SDK.Models;
using System;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// Pairs a group name with the login ACL applied to it and whether SSO is enabled.
    /// </summary>
    [Serializable]
    public class AclGroupConfig : iAdGroup
    {
        public string GroupName { get; set; }
        public bool SSOEnabled { get; set; }

        public LoginACL LoginACL { get; set; }
        /// <summary>
        /// Name of the domain where the item was found.
        /// can be null if the same as the server().
        /// </summary>
        public string DomainName { get; set; } = null;
        /// <summary>
        /// Kept for serializers that create the instance before setting properties.
        /// </summary>
        public AclGroupConfig()
        {
        }

        public AclGroupConfig(string groupName, LoginACL loginACL, bool ssoEnabled = false)
        {
            GroupName = groupName;
            LoginACL = loginACL;
            SSOEnabled = ssoEnabled;
        }
    }
}
