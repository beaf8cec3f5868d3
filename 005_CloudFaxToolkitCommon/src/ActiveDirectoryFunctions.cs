/*
 * Reads users and groups from Active Directory through System.DirectoryServices.AccountManagement
 * and turns them into the application's user, login and group-member objects. Every lookup starts
 * from GetPrincipalContext, which binds to either a named domain or the default domain. The
 * private recursive GetAllUsersByGroup walks nested groups and keeps a shared list of visited
 * group Guids so it can stop at cycles. GetAdGroupMembers builds on that walk to fill
 * AdGroupMembers entries and reports each group's outcome in a FuncResult instead of throwing.
 * MapUserAttributes copies chosen directory attributes, including extensionAttribute1–15, into a
 * LoginInfo through SetLoginAttribute.
 */
using CloudFaxToolkit.Common;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net.Mail;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// Stateless helpers: each call opens its own PrincipalContext and keeps nothing between calls.
    /// </summary>
    public static class ActiveDirectoryFunctions
    {
        /// <summary>
        /// Uses query-by-example: a GroupPrincipal with no properties set matches every group in
        /// the context. Only results that are GroupPrincipal are kept.
        /// </summary>
        public static List<GroupPrincipal> GetAllGroups(string? domainName)
        {
            try
            {
                PrincipalContext context = GetPrincipalContext(domainName);
                GroupPrincipal group = new GroupPrincipal(context);
                PrincipalSearcher searcher = new PrincipalSearcher(group);
                PrincipalSearchResult<Principal> results = searcher.FindAll();

                List<GroupPrincipal> return_data = new List<GroupPrincipal>();

                foreach (Principal p in results)
                {
                    GroupPrincipal? g = p as GroupPrincipal;
                    if (g != null)
                    {
                        return_data.Add(g);
                    }
                }

                return return_data;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed context bind, is rethrown as a plain Exception,
                // so callers receive only the message text prefixed here.
                throw new Exception("Unable to Retrieve Active Directory Groups. " + ex.Message);
            }
        }

        /// <summary>
        /// Same search as GetAllGroups, but the template's Name acts as the filter. The result can
        /// be empty or hold several groups, so callers must not assume exactly one.
        /// </summary>
        public static List<GroupPrincipal> GetGroupsByName(string? domainName, string name)
        {
            try
            {
                PrincipalContext context = GetPrincipalContext(domainName);
                GroupPrincipal group = new GroupPrincipal(context);

                // Setting Name on the template is what narrows the PrincipalSearcher; without it
                // every group would match.
                group.Name = name;

                PrincipalSearcher searcher = new PrincipalSearcher(group);
                PrincipalSearchResult<Principal> results = searcher.FindAll();

                List<GroupPrincipal> return_data = new List<GroupPrincipal>();

                foreach (Principal p in results)
                {
                    GroupPrincipal? g = p as GroupPrincipal;
                    if (g != null)
                    {
                        return_data.Add(g);
                    }
                }

                return return_data;
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to Retrieve Active Directory Group " + name + ". " + ex.Message);
            }
        }

        /// <summary>
        /// Any exception, such as an unreachable domain, is swallowed and reported as false, so
        /// "not found" and "could not check" look the same to the caller.
        /// </summary>
        public static bool GroupExists(string? domainName, string groupName)
        {
            List<GroupPrincipal> Groups = new List<GroupPrincipal>();
            try
            {
                Groups = GetGroupsByName(domainName, groupName);
                if (Groups.Count > 0) return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// returns the list linearly
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static List<UserPrincipal> GetAllUsersByGroup(string? domainName, string groupName) => GetAllUsersByGroup(domainName, groupName, new List<Guid>(), "");

        /// <summary>
        /// returns the list linearly
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="adSid"></param>
        /// <returns></returns>
        public static List<UserPrincipal> GetAllUsersByGroup(string? domainName, string groupName, string adSid) => GetAllUsersByGroup(domainName, groupName, new List<Guid>(), adSid);

        /// <summary>
        /// returns the list linearly
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="groupIds"></param>
        /// <returns></returns>
        private static List<UserPrincipal> GetAllUsersByGroup(string? domainName, string groupName, List<Guid>? groupIds = null, string adSid = "")
        {

            // Used only to name the domain in the error message below; the lookup itself still
            // receives the raw domainName.
            string defaultDomain = "";
            if (string.IsNullOrEmpty(domainName))
                defaultDomain = "Default";
            else
                defaultDomain = domainName;



            // One list instance is passed down every recursive call, so Guids added by one branch
            // are visible to all later branches and act as a visited set for the whole walk.
            if (groupIds == null)
            {
                groupIds = new List<Guid>();
            }

            try
            {
                PrincipalContext principalContext = GetPrincipalContext(domainName);
                if (principalContext == null) throw new Exception($"Error retrieving users for group {groupName}. Could not retrieve principal context for {defaultDomain} domain. This may be an issue where this domain is inaccessible, does not exist, or the current process's user does not have permission to the domain.");

                // A supplied SID overrides the name for the lookup. The recursive call always
                // passes the child group's SID, so nested groups are found by SID and not by a
                // name that might be ambiguous.
                IdentityType identityType = IdentityType.Name;
                string identityValue = groupName;
                if (!string.IsNullOrEmpty(adSid))
                {
                    identityType = IdentityType.Sid;
                    identityValue = adSid.ToString();
                }



                GroupPrincipal? rootgroup = GroupPrincipal.FindByIdentity(principalContext, identityType, identityValue);
                if (rootgroup == null) throw new Exception($"Error retrieving users for group {groupName}. Could not retrieve group principal for {groupName} group. This may be an issue where this group is inaccessible, does not exist, or the current process's user does not have permission to the AD group.");
   
                // The root group's Guid is recorded before its members are read, so a child group
                // that contains this group again is skipped instead of being entered twice.
                // Example: A contains B and B contains A; A's Guid is stored first, so when B
                // lists A it is not walked again.
                if (rootgroup.Guid.HasValue)
                {
                    groupIds.Add(rootgroup.Guid.Value);
                }

                List<UserPrincipal> returnData = new List<UserPrincipal>();

                if (rootgroup != null)
                {
         
                        // Only direct members are returned here; nested groups are expanded by the
                        // recursion below.
                        PrincipalSearchResult<Principal> pCol = rootgroup.GetMembers();
                        foreach (Principal p in pCol)
                        {
                            UserPrincipal? u = p as UserPrincipal;
                            GroupPrincipal? g = p as GroupPrincipal;

                            if (g != null)
                            {
                                // A group with no Guid is never added to the visited set and is
                                // always descended into.
                                if (!g.Guid.HasValue || (g.Guid.HasValue && !groupIds.Contains(g.Guid.Value)))
                                {
                                    // Users reached through more than one subgroup are added once
                                    // per path, so the returned list can contain the same user
                                    // several times.
                                    var temp = GetAllUsersByGroup(domainName, g.Name, groupIds, g.Sid.ToString());
                                    returnData.AddRange(temp);
                                }
                                // Group members are never added as users themselves; the loop
                                // moves on after the recursion.
                                continue;
                            }

                            // A disabled member is looked up again by its SID in the same context,
                            // and the result is kept only if that account is enabled.
                            if (u != null && u.Enabled == false)
                                u = UserPrincipal.FindByIdentity(principalContext, IdentityType.Sid, u.Sid.ToString()); //see if ad has another account for this sid.
                            if (u != null && u.Enabled == true)
                            {
                                returnData.Add(u);
                            }
                        }
                    }
      
                returnData = returnData.Where(i => i != null).ToList();
                return returnData;
            }
            catch (Exception ex)
            {
                // Each level of recursion wraps the inner message again. A failure two groups deep
                // reads "Error recursing through members of AD group A. Error recursing through
                // members of AD group B. …".
                throw new Exception($"Error recursing through members of AD group {groupName}. " + ex.Message);
            }
        }

        /// <summary>
        /// Get all of the email addresses of members in a group
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static List<string> GetAllEmailAddressByGroup(string? domainName, string groupName, bool useUPN)
        {
            // Uses the name-based overload, so the group is found by name and nested groups are
            // expanded. A user in two subgroups yields two entries.
            List<UserPrincipal> users = GetAllUsersByGroup(domainName, groupName);
            List<string> return_data = new List<string>();

            foreach (UserPrincipal p in users)
            {
                // The chosen property is added as-is, so users without an email address or UPN
                // produce null entries in the list.
                string s = useUPN ? p.UserPrincipalName : p.EmailAddress;
                return_data.Add(s);
            }
            return return_data;
        }

        /// <summary>
        /// A null or empty domainName binds to the default domain; otherwise the named domain is
        /// used. Any exception from binding is rethrown with a message that names the domain, using
        /// "Default Domain" when no name was given.
        /// </summary>
        public static PrincipalContext GetPrincipalContext(string? domainName)
        {
            PrincipalContext context = null;


            try
            {
                if (string.IsNullOrEmpty(domainName))
                    context = new PrincipalContext(ContextType.Domain);
                else
                    context = new PrincipalContext(ContextType.Domain, domainName);
            }
            catch (Exception ex)
            {
                string name = "Domain " + domainName;
                if (string.IsNullOrEmpty(domainName))
                    name = "Default Domain";

                throw new Exception("Unable to connect to Active Directory " + name + ". " + ex.Message);
            }

            return context;
        }

        /// <summary>
        /// Extends the AD Object to translate it into the internal User Object
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static SELVILOR.SDK.Models.User ToUser(this UserPrincipal user)
        {
            string first = user.GivenName ?? "";
            string last = user.Surname ?? "";
            if (string.IsNullOrEmpty(user.Name))
            {
                // Writes an empty string into the principal's Name so that the IndexOf and
                // Substring calls below do not run on a null.
                user.Name = "";
            }


            if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(last))
            {
                try
                {
                    int index = user.Name.IndexOf(' ');
                    if (string.IsNullOrEmpty(first))
                    {
                        first = index != -1 ? user.Name.Substring(0, index) : user.Name;
                    }
                    if (string.IsNullOrEmpty(last))
                    {
                        if (index != -1)
                        {
                            // Everything after the first space becomes the last name, so middle
                            // names end up in LastName.
                            last = user.Name.Substring(index + 1);
                        }
                    }
                }
                catch
                {

                }
            }


            return new SELVILOR.SDK.Models.User()
            {
                FirstName = first,
                LastName = last.Trim(),
                Email = user.EmailAddress,
                Phone = user.VoiceTelephoneNumber ?? ""
            };
        }

        /// <summary>
        /// Never throws for a failing group. Each failure sets Success to false, adds an Error
        /// message and moves on to the next group, and each group that succeeds adds an Info
        /// message with its member count. The result therefore always lists every distinct
        /// requested group, even those whose Users stayed empty.
        /// </summary>
        public static FuncResult<List<AdGroupMembers>> GetAdGroupMembers(List<iAdGroup> adGroups)
        {

            FuncResult<List<AdGroupMembers>> ret = new FuncResult<List<AdGroupMembers>>();
            ret.Success = true;
            ret.Result = new List<AdGroupMembers>();

            //---- get AD Group and add User members -------------------------------
            adGroups.ForEach(i =>
            {
                //check for duplicate sender lists
                if (!ret.Result.Any(x => i.DomainName == x.DomainName && i.GroupName == x.GroupName))
                    ret.Result.Add(new AdGroupMembers(i.DomainName, i.GroupName));
            });

            foreach (var agm in ret.Result)
            {
                // This label is used only in messages; the lookup receives the raw DomainName,
                // where null or empty means the default domain.
                string dom = "default domain";
                if (!string.IsNullOrEmpty(agm.DomainName)) dom = agm.DomainName;

                //---- get all users from AD https://en.wikibooks.org/wiki/More_C_Sharp_Programming/Active_Directory ----

                List<UserPrincipal>? users = null;
                try
                {
                    users = ActiveDirectoryFunctions.GetAllUsersByGroup(agm.DomainName, agm.GroupName);
                }
                catch (Exception ex)
                {
                    ret.Success = false;
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error Retrieving Active Directory Members for " + dom + "\\" + agm.GroupName + ". " + ex.Message, false, ex));
                    continue;
                }

                if (users == null)
                {
                    ret.Success = false;
                    ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Error, "Error Retrieving Active Directory Members for " + dom + "\\" + agm.GroupName +
                      ".", false, null));
                    continue;
                }

                // Keeps only users whose Enabled is true; a null Enabled is dropped too.
                users = users.Where(i => i.Enabled == true).ToList();

                //Enabled property must be true for mail enabled users - only email people that are enabled and not disabled

                users.ForEach(i =>
                {
                    // De-duplicates by SamAccountName, which removes the repeats that come from
                    // users reachable through several nested groups.
                    if (!agm.Users.Any(x => i.SamAccountName == x.SamAccountName)) agm.Users.Add(i);
                });

                ret.Messages.Add(new FuncMsg(FuncMsg.FuncMsgType.Info, "AD query successfully retrieved " + agm.Users.Count.ToString() +
                  " members for " + dom + "\\" + agm.GroupName + ".", false, null));
            }

            return ret;
        }

        /// <summary>
        /// Each mapping copies one directory attribute into one LoginInfo field through
        /// SetLoginAttribute. Mappings are applied in list order, so a later mapping to the same
        /// LoginInfo field overwrites an earlier one. An AdUserAttribute value with no case here is
        /// ignored.
        /// </summary>
        public static void MapUserAttributes(UserPrincipal adUser, List<AdUserAttributeMapping> mappings, LoginInfo loginInfo)
        {
            foreach (AdUserAttributeMapping m in mappings)
            {
                //now set the loginInfo
                switch (m.AdUserAttribute)
                {
                    case AdUserMappingAttribute.Description:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.Description, loginInfo);
                        break;
                    case AdUserMappingAttribute.DisplayName:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.DisplayName, loginInfo);
                        break;
                    case AdUserMappingAttribute.DistinguishedName:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.DistinguishedName, loginInfo);
                        break;
                    case AdUserMappingAttribute.EmailAddress:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.EmailAddress, loginInfo);
                        break;
                    case AdUserMappingAttribute.EmployeeId:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.EmployeeId, loginInfo);
                        break;
                    case AdUserMappingAttribute.GivenName:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.GivenName, loginInfo);
                        break;
                    case AdUserMappingAttribute.MiddleName:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.MiddleName, loginInfo);
                        break;
                    case AdUserMappingAttribute.Name:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.Name, loginInfo);
                        break;
                    case AdUserMappingAttribute.SamAccountName:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.SamAccountName, loginInfo);
                        break;
                    case AdUserMappingAttribute.Sid:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.Sid.ToString(), loginInfo);
                        break;
                    case AdUserMappingAttribute.Surname:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.Surname, loginInfo);
                        break;
                    case AdUserMappingAttribute.UserPrincipalName:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.UserPrincipalName, loginInfo);
                        break;
                    case AdUserMappingAttribute.VoiceTelephoneNumber:
                        SetLoginAttribute(m.LoginInfoAttribute, adUser.VoiceTelephoneNumber, loginInfo);
                        break;

                    case AdUserMappingAttribute.extensionAttribute1:
                        // The extension attributes have no typed property on UserPrincipal, so
                        // they are read from the underlying DirectoryEntry. "as string" yields
                        // null when the value is missing or is not a string, and that null is then
                        // written into LoginInfo.
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute1"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute2:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute2"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute3:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute3"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute4:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute4"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute5:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute5"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute6:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute6"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute7:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute7"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute8:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute8"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute9:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute9"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute10:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute10"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute11:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute11"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute12:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute12"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute13:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute13"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute14:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute14"]?.Value as string, loginInfo);
                        break;
                    case AdUserMappingAttribute.extensionAttribute15:
                        SetLoginAttribute(m.LoginInfoAttribute, ((DirectoryEntry)adUser.GetUnderlyingObject()).Properties["extensionAttribute15"]?.Value as string, loginInfo);
                        break;
                }
            }
        }

        /// <summary>
        /// Only the two login fields below can be set; any other attribute value leaves loginInfo
        /// unchanged. A null value is assigned as-is and clears the field.
        /// </summary>
        public static void SetLoginAttribute(LoginInfoMappingAttribute attribute, string? value, LoginInfo loginInfo)
        {
            switch (attribute)
            {
                case LoginInfoMappingAttribute.EmrUserId:
                    loginInfo.EMRUserId = value;
                    break;
                case LoginInfoMappingAttribute.EmrGroupId:
                    loginInfo.EMRGroupId = value;
                    break;
            }
        }
    }

    /// <summary>
    /// Pairs one directory attribute (the source) with one LoginInfo field (the target);
    /// MapUserAttributes consumes a list of these.
    /// </summary>
    public class AdUserAttributeMapping
    {
        public LoginInfoMappingAttribute LoginInfoAttribute { get; set; }
        public AdUserMappingAttribute AdUserAttribute { get; set; }
        public AdUserAttributeMapping()
        {

        }
        public AdUserAttributeMapping(AdUserMappingAttribute adUserMappingAttribute, LoginInfoMappingAttribute loginInfoMappingAttribute)
        {
            this.AdUserAttribute = adUserMappingAttribute;
            this.LoginInfoAttribute = loginInfoMappingAttribute;
        }
    }

    /// <summary>
    /// Result holder for one requested group: its identity plus the enabled, de-duplicated users
    /// that GetAdGroupMembers collects into Users.
    /// </summary>
    public class AdGroupMembers
    {
        public string DomainName { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// GetAdGroupMembers uses the two-argument constructor, so this stays null for the entries
        /// it creates.
        /// </summary>
        public string? GroupSid { get; set; }
        public List<UserPrincipal> Users { get; set; } = new List<UserPrincipal>();

        public AdGroupMembers()
        {

        }

        public AdGroupMembers(string domainName, string groupName)
        {
            this.DomainName = domainName;
            this.GroupName = groupName;
        }

        public AdGroupMembers(string domainName, string groupName, string groupSid)
        {
            this.DomainName = domainName;
            this.GroupName = groupName;
            this.GroupSid = groupSid;
        }
    }
}
