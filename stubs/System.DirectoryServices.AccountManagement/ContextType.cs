// Stands in for System.DirectoryServices.AccountManagement.ContextType (values as in the framework):
// which store a PrincipalContext binds to. Only the values the code uses.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        /// <summary>The local accounts of this machine.</summary>
        Machine = 0,
        /// <summary>The Active Directory domain (here the stand-in directory file).</summary>
        Domain = 1
    }
}
