/*
 * Serializable settings for a user sync module: an identity name, ACL group configs, user names
 * exempt from syncing, and AD user attribute mappings. The name and name-id choices all default to
 * UPN. Every Sync flag and UpdateUserName default to true, while AddOnly and both upgrade markers
 * start false. IdentityName has no initializer, so it starts null.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class UserSyncModuleConfig
    {
        public string IdentityName { get; set; }
        public List<AclGroupConfig> Groups { get; set; } = new List<AclGroupConfig>();
        public List<String> ExemptionUserNames { get; set; } = new List<string>();
        public List<AdUserAttributeMapping> AdAttributeMappings { get; set; } = new List<AdUserAttributeMapping>();
        public bool UseUPN { get; set; } = false;
        public bool AddOnly { get; set; } = false;
        public AdSyncNameType AdSyncNameType { get; set; } = AdSyncNameType.UPN;
        public ADSyncUserNameFormatOptions UserNameFormat { get; set; } = ADSyncUserNameFormatOptions.UPN;
        public AdSyncUserNameDefaultOptions UserNameDefault { get; set; } = AdSyncUserNameDefaultOptions.UseUPN;
        public AdSyncNameIdDefaultOptions NameIdDefault { get; set; } = AdSyncNameIdDefaultOptions.UseUPN;
        public AdSyncNameIdFormatOptions NameIdFormat { get; set; } = AdSyncNameIdFormatOptions.UPN;

        public bool SyncNames { get; set; } = true;
        public bool SyncEmail { get; set; } = true;
        public bool SyncPhoneNumber { get; set; } = true;
        public bool SyncNameId { get; set; } = true;
        public bool SyncIdentityName { get; set; } = true;

        public bool SyncEmrUserId { get; set; } = true;

        public bool SyncEmrGroupId { get; set; } = true;

        public bool UpdateUserName { get; set; } = true;

        public bool ConfigIsVersionUpgraded { get; set; } = false;

        public bool CloudUsersAreVersionUpgraded = false;


    }

}
