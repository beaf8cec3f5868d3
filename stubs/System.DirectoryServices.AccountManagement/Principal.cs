// Stands in for System.DirectoryServices.AccountManagement.Principal: a user or group of the
// stand-in directory file (see DirectoryFile.cs), or a query filter the caller builds, with the
// members the code reads.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal
    {
        /// <summary>Mono's DirectoryEntry marks an entry not yet written to a server with this.</summary>
        private static readonly PropertyInfo? newEntryFlag = typeof(DirectoryEntry).GetProperty("Nflag", BindingFlags.Instance | BindingFlags.NonPublic);

        private DirectoryEntry? underlyingObject;

        internal PrincipalContext Context { get; }
        /// <summary>The object of the directory file; null for a query filter.</summary>
        internal DirectoryObject? Stored { get; }
        /// <summary>The attributes as this object sees them: the stored ones, then what the caller set.</summary>
        internal Dictionary<string, string?> Attributes { get; }

        internal Principal(PrincipalContext context, DirectoryObject? stored)
        {
            Context = context;
            Stored = stored;
            Attributes = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
            if (stored != null)
            {
                foreach (KeyValuePair<string, string> a in stored.Attributes) Attributes[a.Key] = a.Value;
            }
        }

        internal string? Get(string attribute) => Attributes.TryGetValue(attribute, out string? v) ? v : null;

        public string? Name
        {
            get => Get("name");
            set => Attributes["name"] = value;
        }

        public string? SamAccountName => Get("sAMAccountName");
        public string? UserPrincipalName => Get("userPrincipalName");
        public string? Description => Get("description");
        public string? DisplayName => Get("displayName");
        public string? DistinguishedName => Get("distinguishedName");
        public SecurityIdentifier? Sid => Stored?.Sid;
        public Guid? Guid => Stored?.Guid;

        /// <summary>
        /// The directory entry behind the principal, holding all its attributes of the file under their
        /// LDAP names (Properties["extensionAttribute1"] ...). Mono's DirectoryEntry loads its properties
        /// from an LDAP server unless it is marked as a new entry not yet written, so it is marked so and
        /// its property cache filled here; it is never committed.
        /// </summary>
        public object GetUnderlyingObject()
        {
            if (Stored == null)
                throw new InvalidOperationException("The principal has not been persisted, so it has no underlying object.");
            if (underlyingObject == null)
            {
                var entry = new DirectoryEntry("LDAP://" + Context.Domain.DnsName + "/" + Stored.Attributes["distinguishedName"]);
                newEntryFlag!.SetValue(entry, true);
                foreach (KeyValuePair<string, string> a in Stored.Attributes) entry.Properties[a.Key].Add(a.Value);
                underlyingObject = entry;
            }
            return underlyingObject;
        }

        internal static Principal Create(PrincipalContext context, DirectoryObject stored)
        {
            return stored.IsGroup ? new GroupPrincipal(context, stored) : (Principal)new UserPrincipal(context, stored);
        }
    }
}
