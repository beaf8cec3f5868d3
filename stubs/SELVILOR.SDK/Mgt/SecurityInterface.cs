// Stands in for the cloud fax service's client SDK, which can't be had here: the login and ACL
// calls, answered by the stand-in account where RestUrlTemplate points.
using System;
using System.Collections.Generic;
using System.Linq;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Mgt
{
    /// <summary>
    /// Logins of the account and their rights. Listing and changing logins and ACLs takes an
    /// account administrator (an Admin entry, or an Account entry, at Admin level or above).
    /// </summary>
    public static class SecurityInterface
    {
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }

        /// <summary>
        /// Checks a user name and password, and the login's account when one is given; the
        /// result is the login's id.
        /// </summary>
        public static ApiResult<string> Authenticate(string userName, string password, Guid? accountId = null)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
            {
                if (accountId.HasValue && accountId.Value != login.PrimaryAccountId)
                    throw new ApiException("Login " + login.UserName + " is not on account " + accountId.Value + ".");
                return login.Id.ToString();
            });
        }

        /// <summary>
        /// The login of the user name and password, with its ACL entries (inherited ones too).
        /// </summary>
        public static ApiResult<LoginInfo> GetLoginInfo(string userName, string password)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) => store.PublicLogin(login));
        }

        /// <summary>
        /// The logins of the account; each filter left null (or false) takes every login:
        /// userNameFilter a part of the user name (the whole name with exactMatch), productId
        /// logins with rights on that fax line, accountId logins of that account.
        /// </summary>
        public static ApiResult<List<LoginInfo>> GetLogins(string userName, string password, string userNameFilter = null, bool exactMatch = false, Guid? productId = null, Guid? accountId = null)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
            {
                store.RequireAccountAdmin(login);
                IEnumerable<LoginInfo> logins = store.Logins;
                if (!string.IsNullOrEmpty(userNameFilter))
                {
                    logins = logins.Where(i => exactMatch ? string.Equals(i.UserName, userNameFilter, StringComparison.OrdinalIgnoreCase)
                                                          : (i.UserName ?? "").IndexOf(userNameFilter, StringComparison.OrdinalIgnoreCase) >= 0);
                }
                if (productId.HasValue)
                {
                    Product product = store.RequireProduct(login, productId.Value, UserRoleLevel.SendOnly);
                    logins = logins.Where(i => store.RoleOn(i, product).HasValue);
                }
                if (accountId.HasValue)
                    logins = logins.Where(i => i.PrimaryAccountId == accountId.Value);
                return logins.Select(i => store.PublicLogin(i)).ToList();
            });
        }

        /// <summary>
        /// True when no login holds the user name, so that a new login may take it.
        /// </summary>
        public static ApiResult<bool> CheckUserName(string userName)
        {
            return ServiceCall.Run(RestUrlTemplate, false, store => store.FindLogin(userName) == null);
        }

        /// <summary>
        /// Makes a login from the user name, password, contact and ACL entries given, on the
        /// account; the result is the new login.
        /// </summary>
        public static ApiResult<LoginInfo> CreateLogin(string userName, string password, LoginInfo newLogin)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                store.RequireAccountAdmin(login);
                if (newLogin == null)
                    throw new ApiException("No login was given.");
                if (string.IsNullOrWhiteSpace(newLogin.UserName))
                    throw new ApiException("A login needs a user name.");
                if (store.FindLogin(newLogin.UserName) != null)
                    throw new ApiException("User name " + newLogin.UserName + " is already in use.");
                if (string.IsNullOrEmpty(newLogin.PassWord))
                    throw new ApiException("A login needs a password.");
                if (newLogin.PrimaryAccountId != Guid.Empty && newLogin.PrimaryAccountId != store.AccountId)
                    throw new ApiException("Account " + newLogin.PrimaryAccountId + " does not exist.");

                LoginInfo stored = CloudStore.Copy(newLogin);
                stored.Id = Guid.NewGuid();
                stored.PrimaryAccountId = store.AccountId;
                stored.Contact = CloudStore.Copy(newLogin.Contact ?? new User());
                stored.AclList = OwnAcls(store, stored, newLogin.AclList);
                store.Logins.Add(stored);
                return store.PublicLogin(stored);
            });
        }

        /// <summary>
        /// Changes the login of the given Id to the values given: a password only when one is
        /// given, the ACL entries (those not inherited) only when a list is given.
        /// </summary>
        public static ApiResult<LoginInfo> SetLogin(string userName, string password, LoginInfo changedLogin)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                store.RequireAccountAdmin(login);
                if (changedLogin == null)
                    throw new ApiException("No login was given.");
                LoginInfo stored = store.RequireLogin(changedLogin.Id);
                if (!string.IsNullOrWhiteSpace(changedLogin.UserName))
                {
                    LoginInfo holder = store.FindLogin(changedLogin.UserName);
                    if (holder != null && holder != stored)
                        throw new ApiException("User name " + changedLogin.UserName + " is already in use.");
                    stored.UserName = changedLogin.UserName;
                }
                stored.NameId = changedLogin.NameId;
                stored.ADSyncKey = changedLogin.ADSyncKey;
                stored.IdentityName = changedLogin.IdentityName;
                stored.EMRUserId = changedLogin.EMRUserId;
                stored.EMRGroupId = changedLogin.EMRGroupId;
                stored.DefaultProductId = changedLogin.DefaultProductId;
                stored.DefaultCoverPageId = changedLogin.DefaultCoverPageId;
                if (changedLogin.Contact != null)
                    stored.Contact = CloudStore.Copy(changedLogin.Contact);
                if (!string.IsNullOrEmpty(changedLogin.PassWord))
                    stored.PassWord = changedLogin.PassWord;
                if (changedLogin.AclList != null)
                    stored.AclList = OwnAcls(store, stored, changedLogin.AclList);
                return store.PublicLogin(stored);
            });
        }

        /// <summary>
        /// Deletes the login of the given Id (or, with no Id, of the given user name). False when
        /// there is no such login.
        /// </summary>
        public static ApiResult<bool> DeleteLogin(string userName, string password, LoginInfo deletedLogin)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                store.RequireAccountAdmin(login);
                if (deletedLogin == null)
                    return false;
                LoginInfo stored = deletedLogin.Id != Guid.Empty ? store.Logins.FirstOrDefault(i => i.Id == deletedLogin.Id) : store.FindLogin(deletedLogin.UserName);
                return stored != null && store.Logins.Remove(stored);
            });
        }

        /// <summary>
        /// Gives the login named by acl.LoginId a new ACL entry; the result is that login.
        /// </summary>
        public static ApiResult<LoginInfo> CreateAcl(string userName, string password, LoginACL acl)
        {
            return ChangeAcl(userName, password, acl, (store, stored, existing) =>
            {
                if (existing != null)
                    throw new ApiException("Login " + stored.UserName + " already has an ACL on " + acl.ACLType + " " + acl.EntityId + ".");
                store.CheckAclEntity(acl);
                stored.AclList.Add(new LoginACL() { LoginId = stored.Id, ACLType = acl.ACLType, EntityId = acl.EntityId, UserRoleLevel = acl.UserRoleLevel });
            });
        }

        /// <summary>
        /// Sets the role level of the login's entry on the same type and entity.
        /// </summary>
        public static ApiResult<LoginInfo> SetAcl(string userName, string password, LoginACL acl)
        {
            return ChangeAcl(userName, password, acl, (store, stored, existing) =>
            {
                if (existing == null)
                    throw new ApiException("Login " + stored.UserName + " has no ACL on " + acl.ACLType + " " + acl.EntityId + ".");
                existing.UserRoleLevel = acl.UserRoleLevel;
            });
        }

        /// <summary>
        /// Removes the login's entry on the same type and entity.
        /// </summary>
        public static ApiResult<LoginInfo> DeleteAcl(string userName, string password, LoginACL acl)
        {
            return ChangeAcl(userName, password, acl, (store, stored, existing) =>
            {
                if (existing == null)
                    throw new ApiException("Login " + stored.UserName + " has no ACL on " + acl.ACLType + " " + acl.EntityId + ".");
                stored.AclList.Remove(existing);
            });
        }

        private static ApiResult<LoginInfo> ChangeAcl(string userName, string password, LoginACL acl, Action<CloudStore, LoginInfo, LoginACL> change)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                store.RequireAccountAdmin(login);
                if (acl == null)
                    throw new ApiException("No ACL was given.");
                LoginInfo stored = store.RequireLogin(acl.LoginId);
                change(store, stored, stored.AclList.FirstOrDefault(i => i.ACLType == acl.ACLType && i.EntityId == acl.EntityId));
                return store.PublicLogin(stored);
            });
        }

        /// <summary>
        /// The entries a login holds itself: the inherited ones given are left out.
        /// </summary>
        private static List<LoginACL> OwnAcls(CloudStore store, LoginInfo stored, List<LoginACL> acls)
        {
            List<LoginACL> rValue = new List<LoginACL>();
            foreach (LoginACL acl in (acls ?? new List<LoginACL>()).Where(i => i != null && !i.Inherited))
            {
                store.CheckAclEntity(acl);
                rValue.Add(new LoginACL() { LoginId = stored.Id, ACLType = acl.ACLType, EntityId = acl.EntityId, UserRoleLevel = acl.UserRoleLevel });
            }
            return rValue;
        }
    }
}
