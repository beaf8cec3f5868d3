// Stands in for System.DirectoryServices.AccountManagement.PrincipalContext: a binding to a domain
// (or to this machine's local accounts) of the stand-in directory file (see DirectoryFile.cs), with
// the lookups the principals make and credential validation against the file's passwords.
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalContext : IDisposable
    {
        internal DirectoryDomain Domain { get; }

        /// <summary>
        /// Binds to this machine's domain, or to its local accounts.
        /// </summary>
        public PrincipalContext(ContextType contextType) : this(contextType, null)
        {
        }

        /// <summary>
        /// Binds to the named domain (NetBIOS or DNS name); a null or empty name means this machine's.
        /// </summary>
        public PrincipalContext(ContextType contextType, string? name)
        {
            Domain = DirectoryDomain.Load(contextType, name);
        }

        /// <summary>
        /// True when userName (sAMAccountName, DOMAIN\sAMAccountName or the UPN) is an enabled user
        /// of this context whose password in the directory file is password.
        /// </summary>
        public bool ValidateCredentials(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName)) return false;
            string sam = userName;
            int slash = userName.IndexOf('\\');
            if (slash >= 0)
            {
                string prefix = userName.Substring(0, slash);
                bool ours = prefix == "." || string.Equals(prefix, Domain.Name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(prefix, Domain.DnsName, StringComparison.OrdinalIgnoreCase);
                if (!ours) return false;
                sam = userName.Substring(slash + 1);
            }

            DirectoryObject? user = Domain.Objects.FirstOrDefault(o => !o.IsGroup
                && (Matches(o, "sAMAccountName", sam) || (slash < 0 && Matches(o, "userPrincipalName", userName))));
            return user != null && user.Enabled && user.Password != null && user.Password == password;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The one principal of the wanted kind that the identity names, or null; several are an error.
        /// </summary>
        internal DirectoryObject? FindByIdentity(IdentityType identityType, string identityValue, bool group)
        {
            List<DirectoryObject> found = Domain.Objects.Where(o => o.IsGroup == group && (identityType == IdentityType.Sid
                ? o.Sid != null && string.Equals(o.Sid.Value, identityValue, StringComparison.OrdinalIgnoreCase)
                : Matches(o, "name", identityValue))).ToList();
            if (found.Count > 1)
                throw new InvalidOperationException("Multiple principals contain a matching Identity.");
            return found.FirstOrDefault();
        }

        /// <summary>
        /// The object of this context whose sAMAccountName is sam (a group member reference).
        /// </summary>
        internal DirectoryObject FindMember(string sam, string groupName)
        {
            return Domain.Objects.FirstOrDefault(o => Matches(o, "sAMAccountName", sam))
                ?? throw new InvalidOperationException("Member " + sam + " of group " + groupName + " is not in the directory file " + DirectoryDomain.FilePath + ".");
        }

        internal static bool Matches(DirectoryObject o, string attribute, string value)
        {
            return o.Attributes.TryGetValue(attribute, out string? v) && string.Equals(v, value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
