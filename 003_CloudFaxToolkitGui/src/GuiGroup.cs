/*
 * Row model that pairs an ACL group configuration with the product or account it refers to and
 * exposes read-only text properties for display. Every property except EntityName reads
 * GroupSettings without a null check, so they need a non-null configuration.
 */
using CloudFaxToolkit.Common;
using System.DirectoryServices.AccountManagement;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Common;
using SuperCommon;

namespace CloudFaxToolkit.Gui
{
    public class GuiGroup
    {
        public bool InActiveDirectory;
        public AclGroupConfig GroupSettings;
        /// <summary>
        /// Holds either a Product or an AccountInfo, depending on which constructor ran; EntityName
        /// casts it according to the ACL type.
        /// </summary>
        public object Entity;

        public string GroupName {
            get
            {
                return GroupSettings.GroupName;
            }
        }

        public string DomainName
        {
            get {
                return GroupSettings.DomainName;
            }
        }

        /// <summary>
        /// Empty when settings or entity are missing, or when the ACL type is neither Account nor
        /// Product. The cast assumes that Entity's type matches the ACL type.
        /// </summary>
        public string EntityName
        {
            get
            {
                if (GroupSettings != null && Entity != null)
                {
                    switch (this.GroupSettings.LoginACL.ACLType)
                    {
                        case ACLType.Account:
                            return ((AccountInfo)Entity).AccountName;
                        case ACLType.Product:
                            return ((Product)Entity).Name;
                    }
                }
                return string.Empty;
            }
        }

        public string Type
        {
            get {
                // Type and Permission return display text for the ACL type and the user role level
                // through DisplayWrapper.
                return DisplayWrapper<ACLType>.GetDisplayName(GroupSettings.LoginACL.ACLType);
            }
        }
        public string Permission
        {
            get
            {
                return DisplayWrapper<UserRoleLevel>.GetDisplayName(GroupSettings.LoginACL.UserRoleLevel);
            }
        }
        public bool SSOEnabled
        {
            get
            {
                return GroupSettings.SSOEnabled;
            }
        }

        /// <summary>
        /// The two constructors differ only in the entity type they store; passing a null product
        /// or account leaves EntityName empty.
        /// </summary>
        public GuiGroup(AclGroupConfig groupSettings, Product product, bool inActiveDirectory)
        {
            this.GroupSettings = groupSettings;
            this.Entity = product;
            this.InActiveDirectory = inActiveDirectory;
        }

        public GuiGroup(AclGroupConfig groupSettings, AccountInfo account, bool inActiveDirectory)
        {
            this.GroupSettings = groupSettings;
            this.Entity = account;
            this.InActiveDirectory = inActiveDirectory;
        }
    }
}
