// Stands in for System.DirectoryServices.AccountManagement.AuthenticablePrincipal: a principal that
// can log on (here: a user of the stand-in directory file), with the members the code reads.
namespace System.DirectoryServices.AccountManagement
{
    public class AuthenticablePrincipal : Principal
    {
        internal AuthenticablePrincipal(PrincipalContext context, DirectoryObject? stored) : base(context, stored)
        {
        }

        /// <summary>
        /// Whether the account is enabled (the file's enabled attribute); null for a query filter.
        /// </summary>
        public bool? Enabled => Stored?.Enabled;
    }
}
