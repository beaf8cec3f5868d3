// Stands in for System.DirectoryServices.AccountManagement.IdentityType (values as in the framework):
// how FindByIdentity reads its identity value. Only the values the code uses.
namespace System.DirectoryServices.AccountManagement
{
    public enum IdentityType
    {
        /// <summary>The principal's name (its cn).</summary>
        Name = 1,
        /// <summary>The principal's SID in SDDL form, e.g. S-1-5-21-...-1101.</summary>
        Sid = 4
    }
}
