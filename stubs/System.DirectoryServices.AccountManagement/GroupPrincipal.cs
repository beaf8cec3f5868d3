// Stands in for System.DirectoryServices.AccountManagement.GroupPrincipal: a group of the stand-in
// directory file (see DirectoryFile.cs), or a query filter for groups, with the members the code uses.
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public class GroupPrincipal : Principal
    {
        /// <summary>
        /// A new group in the context: used as a PrincipalSearcher query filter.
        /// </summary>
        public GroupPrincipal(PrincipalContext context) : base(context, null)
        {
        }

        internal GroupPrincipal(PrincipalContext context, DirectoryObject stored) : base(context, stored)
        {
        }

        /// <summary>
        /// The group the identity names in the context, or null.
        /// </summary>
        public static GroupPrincipal? FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            DirectoryObject? found = context.FindByIdentity(identityType, identityValue, true);
            return found == null ? null : new GroupPrincipal(context, found);
        }

        /// <summary>
        /// The direct members of the group, users and groups; nested groups are not expanded.
        /// </summary>
        public PrincipalSearchResult<Principal> GetMembers()
        {
            if (Stored == null) return new PrincipalSearchResult<Principal>(Enumerable.Empty<Principal>());
            return new PrincipalSearchResult<Principal>(Stored.Members.Select(m => Create(Context, Context.FindMember(m, Name ?? ""))).ToList());
        }
    }
}
