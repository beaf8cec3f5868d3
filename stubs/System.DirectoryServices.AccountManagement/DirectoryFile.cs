// Stand-in for the Active Directory domain (and the machine's local accounts) that the framework's
// System.DirectoryServices.AccountManagement talks to. There is no domain here: a run supplies one
// as an XML file, named by the environment variable CFT_AD_DIRECTORY, else ActiveDirectory.xml in
// the program's base folder. The file is read again for every PrincipalContext.
//
// <directory>
//   <domain name="CORP" dnsName="corp.example.local" sid="S-1-5-21-1004336348-1177238915-682003330">
//     <user rid="1101" sAMAccountName="ann" name="Ann Lee" userPrincipalName="ann@corp.example.local"
//           mail="ann@example.com" givenName="Ann" sn="Lee" displayName="Ann Lee"
//           telephoneNumber="555-0101" extensionAttribute1="EMR-7" password="Secret1" />
//     <user rid="1102" sAMAccountName="bob" enabled="false" />
//     <group rid="2001" sAMAccountName="FaxUsers" name="Fax Users">
//       <member>ann</member>            (the sAMAccountName of a user or group of the same domain)
//     </group>
//   </domain>
//   <machine sid="S-1-5-21-1-2-3"> users only: the local accounts of ContextType.Machine </machine>
// </directory>
//
// The first <domain> is the one this machine belongs to (ContextType.Domain with no name); others
// are found by name or dnsName. Every XML attribute of a user or group is a directory attribute
// under its LDAP name, except rid (the SID is the domain's sid plus "-" rid), password (only for
// ValidateCredentials), enabled (users; default true) and objectGUID (a GUID; by default one made
// from the SID). name defaults to sAMAccountName, distinguishedName to CN=name,CN=Users,DC=... .
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Xml.Linq;

namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// One domain, or the machine, of the directory file: its users and groups.
    /// </summary>
    internal sealed class DirectoryDomain
    {
        public string Name { get; private set; } = "";
        public string DnsName { get; private set; } = "";
        public List<DirectoryObject> Objects { get; } = new List<DirectoryObject>();

        /// <summary>
        /// The path of the directory file this run uses.
        /// </summary>
        public static string FilePath
        {
            get
            {
                string? path = Environment.GetEnvironmentVariable("CFT_AD_DIRECTORY");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ActiveDirectory.xml") : path!;
            }
        }

        /// <summary>
        /// Reads the domain a context binds to. A domain that the file does not hold (or no file)
        /// cannot be contacted, as on a machine outside any domain; the machine itself always exists,
        /// with no accounts unless the file lists them.
        /// </summary>
        public static DirectoryDomain Load(ContextType contextType, string? name)
        {
            string path = FilePath;
            XElement? root = File.Exists(path) ? XDocument.Load(path).Root : null;

            if (contextType == ContextType.Machine)
            {
                XElement? machine = root?.Element("machine");
                return machine == null ? new DirectoryDomain { Name = Environment.MachineName } : Read(machine, Environment.MachineName);
            }

            XElement? domain = root?.Elements("domain").FirstOrDefault(d => string.IsNullOrEmpty(name)
                || string.Equals((string?)d.Attribute("name"), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals((string?)d.Attribute("dnsName"), name, StringComparison.OrdinalIgnoreCase));
            if (domain == null)
                throw new InvalidOperationException("The server could not be contacted: the directory file " + path + " holds no domain " + (string.IsNullOrEmpty(name) ? "for this machine" : name) + ".");
            return Read(domain, (string?)domain.Attribute("name") ?? "");
        }

        private static DirectoryDomain Read(XElement element, string name)
        {
            var domain = new DirectoryDomain { Name = name, DnsName = (string?)element.Attribute("dnsName") ?? "" };
            string domainSid = (string?)element.Attribute("sid") ?? "";
            string dcPart = string.Join(",", domain.DnsName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(p => "DC=" + p));

            foreach (XElement e in element.Elements().Where(e => e.Name == "user" || e.Name == "group"))
            {
                var o = new DirectoryObject { IsGroup = e.Name == "group" };
                foreach (XAttribute a in e.Attributes())
                {
                    switch (a.Name.LocalName)
                    {
                        case "rid": o.Sid = new SecurityIdentifier(domainSid + "-" + a.Value); break;
                        case "password": o.Password = a.Value; break;
                        case "enabled": o.Enabled = bool.Parse(a.Value); break;
                        case "objectGUID": o.Guid = new Guid(a.Value); break;
                        default: o.Attributes[a.Name.LocalName] = a.Value; break;
                    }
                }
                if (!o.Attributes.ContainsKey("name") && o.Attributes.ContainsKey("sAMAccountName"))
                    o.Attributes["name"] = o.Attributes["sAMAccountName"];
                if (!o.Attributes.ContainsKey("distinguishedName") && o.Attributes.ContainsKey("name"))
                    o.Attributes["distinguishedName"] = "CN=" + o.Attributes["name"] + ",CN=Users" + (dcPart.Length > 0 ? "," + dcPart : "");
                if (o.Guid == null && o.Sid != null)
                {
                    using (MD5 md5 = MD5.Create())
                        o.Guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(o.Sid.Value)));
                }
                o.Members.AddRange(e.Elements("member").Select(m => m.Value.Trim()));
                domain.Objects.Add(o);
            }
            return domain;
        }
    }

    /// <summary>
    /// A user or group of the directory file.
    /// </summary>
    internal sealed class DirectoryObject
    {
        public bool IsGroup { get; set; }
        public SecurityIdentifier? Sid { get; set; }
        public Guid? Guid { get; set; }
        public bool Enabled { get; set; } = true;
        public string? Password { get; set; }
        /// <summary>The directory attributes by LDAP name (sAMAccountName, mail, extensionAttribute1 ...).</summary>
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>For a group, the sAMAccountNames of its direct members.</summary>
        public List<string> Members { get; } = new List<string>();
    }
}
