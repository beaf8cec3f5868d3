// Stands in for System.DirectoryServices.AccountManagement.UserPrincipal: a user of the stand-in
// directory file (see DirectoryFile.cs), with the members the code reads.
namespace System.DirectoryServices.AccountManagement
{
    public class UserPrincipal : AuthenticablePrincipal
    {
        internal UserPrincipal(PrincipalContext context, DirectoryObject? stored) : base(context, stored)
        {
        }

        public string? EmailAddress => Get("mail");
        public string? GivenName => Get("givenName");
        public string? Surname => Get("sn");
        public string? MiddleName => Get("middleName");
        public string? EmployeeId => Get("employeeID");
        public string? VoiceTelephoneNumber => Get("telephoneNumber");

        /// <summary>
        /// The user the identity names in the context, or null.
        /// </summary>
        public static UserPrincipal? FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            DirectoryObject? found = context.FindByIdentity(identityType, identityValue, false);
            return found == null ? null : new UserPrincipal(context, found);
        }
    }
}
