// Stands in for the cloud fax service's account, which can't be had here: the account lives in
// a folder on this machine, named by the endpoint part of an interface's RestUrlTemplate, as a
// data file (account.xml) plus the fax documents, shared by every process that uses the SDK.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Store
{
    /// <summary>
    /// The stand-in cloud account: loaded from its data file at the start of each call and saved
    /// at its end, under a lock that holds across processes.
    /// </summary>
    internal sealed class CloudStore
    {
        public const string DataFileName = "account.xml";
        public const string LockFileName = "account.lock";
        public const string DocumentsFolderName = "documents";

        private static readonly object ProcessLock = new object();

        public string Folder { get; private set; }
        public Guid AccountId { get; private set; }
        public string AccountName { get; private set; }
        public List<LoginInfo> Logins { get; } = new List<LoginInfo>();
        public List<Product> Products { get; } = new List<Product>();
        public List<FaxCoverPage> CoverPages { get; } = new List<FaxCoverPage>();
        public List<Contact> Contacts { get; } = new List<Contact>();
        public List<AllowedSender> AllowedSenders { get; } = new List<AllowedSender>();
        public List<StoredBrandedApp> BrandedApps { get; } = new List<StoredBrandedApp>();
        public List<StoredFax> Faxes { get; } = new List<StoredFax>();

        /// <summary>
        /// Set when loading had to fill in what the file lacked (ids, dates), so that the
        /// file is saved with them even by a call that changes nothing.
        /// </summary>
        private bool _completed = false;

        #region Location, lock, load and save

        /// <summary>
        /// The endpoint is the part of the template before "/REST/": a file: URL or an absolute
        /// path of a folder on this machine.
        /// </summary>
        public static string FolderOf(string restUrlTemplate)
        {
            if (string.IsNullOrEmpty(restUrlTemplate))
                throw new ApiException("No endpoint is set: RestUrlTemplate is empty.");

            int rest = restUrlTemplate.IndexOf("/REST/", StringComparison.OrdinalIgnoreCase);
            string endpoint = (rest >= 0 ? restUrlTemplate.Substring(0, rest) : restUrlTemplate).Trim();
            if (endpoint.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                return new Uri(endpoint).LocalPath;
            if (Path.IsPathRooted(endpoint))
                return endpoint;
            throw new ApiException("The cloud fax service at " + endpoint + " cannot be reached.");
        }

        /// <summary>
        /// Runs one call on the account. What the call changed is saved only when it asks
        /// (save) and returns without an exception.
        /// </summary>
        public static T Use<T>(string restUrlTemplate, bool save, Func<CloudStore, T> call)
        {
            string folder = FolderOf(restUrlTemplate);
            if (!File.Exists(Path.Combine(folder, DataFileName)))
                throw new ApiException("No cloud fax service answers at " + folder + ".");

            lock (ProcessLock)
            {
                using (AccountLock.Take(Path.Combine(folder, LockFileName)))
                {
                    CloudStore store = Load(folder);
                    T rValue = call(store);
                    if (save || store._completed)
                        store.Save();
                    return rValue;
                }
            }
        }

        private static CloudStore Load(string folder)
        {
            XElement root = XDocument.Load(Path.Combine(folder, DataFileName)).Root;
            CloudStore store = new CloudStore();
            store.Folder = folder;
            store.AccountId = string.IsNullOrEmpty((string)root.Attribute("Id")) ? Guid.Empty : Guid.Parse((string)root.Attribute("Id"));
            store.AccountName = (string)root.Attribute("Name");
            if (store.AccountId == Guid.Empty)
                store.AccountId = store.NewId();

            foreach (XElement element in root.Elements("Login"))
            {
                LoginInfo login = StoreXml.FromElement<LoginInfo>(element);
                if (login.Id == Guid.Empty)
                    login.Id = store.NewId();
                if (login.PrimaryAccountId == Guid.Empty)
                    login.PrimaryAccountId = store.AccountId;
                login.Contact = element.Element("User") == null ? new User() : StoreXml.FromElement<User>(element.Element("User"));
                login.AclList = element.Elements("Acl").Select(i => StoreXml.FromElement<LoginACL>(i)).ToList();
                login.AclList.ForEach(i => { i.LoginId = login.Id; i.Inherited = false; });
                store.Logins.Add(login);
            }
            foreach (XElement element in root.Elements("FaxLine"))
                store.Products.Add(store.WithId(StoreXml.FromElement<Product>(element)));
            foreach (XElement element in root.Elements("CoverPage"))
                store.CoverPages.Add(store.WithId(StoreXml.FromElement<FaxCoverPage>(element)));
            foreach (XElement element in root.Elements("Contact"))
                store.Contacts.Add(store.WithId(StoreXml.FromElement<Contact>(element)));
            foreach (XElement element in root.Elements("AllowedSender"))
                store.AllowedSenders.Add(StoreXml.FromElement<AllowedSender>(element));
            foreach (XElement element in root.Elements("BrandedApp"))
                store.BrandedApps.Add(StoreXml.FromElement<StoredBrandedApp>(element));
            foreach (XElement element in root.Elements("Fax"))
            {
                StoredFax fax = StoreXml.FromElement<StoredFax>(element);
                if (fax.Id == Guid.Empty)
                    fax.Id = store.NewId();
                if (!fax.CreatedUtc.HasValue)
                {
                    fax.CreatedUtc = DateTime.UtcNow;
                    store._completed = true;
                }
                fax.Calls.AddRange(element.Elements("Call").Select(i => StoreXml.FromElement<FaxCallInfo>(i)));
                fax.Documents.AddRange(element.Elements("Document").Select(i => StoreXml.FromElement<StoredDocument>(i)));
                fax.AppStates.AddRange(element.Elements("AppState").Select(i => StoreXml.FromElement<StoredAppState>(i)));
                fax.CustKeys.AddRange(element.Elements("CustKey").Select(i => (string)i.Attribute("Value")));
                foreach (XElement param in element.Elements("Param"))
                    fax.Params[(string)param.Attribute("Name")] = (string)param.Attribute("Value");
                store.CompleteFax(fax);
                store.Faxes.Add(fax);
            }
            return store;
        }

        /// <summary>
        /// Fills in what a fax placed in the file may leave out: the call that brought an inbound
        /// fax in and the number it dialled (its fax line's), when each call ended (when the fax was made), and
        /// the format of each document (from its content).
        /// </summary>
        private void CompleteFax(StoredFax fax)
        {
            Product product = Products.FirstOrDefault(i => i.Id == fax.ProductId);
            if (fax.Direction == Direction.Inbound && product != null)
            {
                if (fax.Calls.Count == 0)
                    fax.Calls.Add(new FaxCallInfo() { CallResult = CallResult.Success });
                foreach (FaxCallInfo call in fax.Calls.Where(i => i.TermNumber == null))
                {
                    call.TermNumber = product.InboundNumber;
                    call.TermCSID = call.TermCSID ?? product.InboundCSID;
                    _completed = true;
                }
            }
            foreach (FaxCallInfo call in fax.Calls.Where(i => !i.CompletedUTC.HasValue))
            {
                call.CompletedUTC = fax.CreatedUtc;
                _completed = true;
            }
            foreach (StoredDocument document in fax.Documents.Where(i => !i.Format.HasValue && File.Exists(i.FullPath(Folder))))
            {
                document.Format = DocumentPages.FormatOf(document.FullPath(Folder));
                _completed |= document.Format.HasValue;
            }
        }

        private void Save()
        {
            XElement root = new XElement("CloudAccount", new XAttribute("Id", AccountId), new XAttribute("Name", AccountName ?? ""));
            foreach (LoginInfo login in Logins)
            {
                XElement element = StoreXml.ToElement("Login", login);
                element.Add(StoreXml.ToElement("User", login.Contact ?? new User()));
                foreach (LoginACL acl in login.AclList)
                {
                    XElement aclElement = StoreXml.ToElement("Acl", acl);
                    aclElement.SetAttributeValue("LoginId", null);
                    aclElement.SetAttributeValue("Inherited", null);
                    element.Add(aclElement);
                }
                root.Add(element);
            }
            Products.ForEach(i => root.Add(StoreXml.ToElement("FaxLine", i)));
            CoverPages.ForEach(i => root.Add(StoreXml.ToElement("CoverPage", i)));
            Contacts.ForEach(i => root.Add(StoreXml.ToElement("Contact", i)));
            AllowedSenders.ForEach(i => root.Add(StoreXml.ToElement("AllowedSender", i)));
            BrandedApps.ForEach(i => root.Add(StoreXml.ToElement("BrandedApp", i)));
            foreach (StoredFax fax in Faxes)
            {
                XElement element = StoreXml.ToElement("Fax", fax);
                fax.Calls.ForEach(i => element.Add(StoreXml.ToElement("Call", i)));
                fax.Documents.ForEach(i => element.Add(StoreXml.ToElement("Document", i)));
                fax.AppStates.ForEach(i => element.Add(StoreXml.ToElement("AppState", i)));
                fax.CustKeys.ForEach(i => element.Add(new XElement("CustKey", new XAttribute("Value", i ?? ""))));
                foreach (KeyValuePair<string, string> param in fax.Params)
                    element.Add(new XElement("Param", new XAttribute("Name", param.Key), new XAttribute("Value", param.Value ?? "")));
                root.Add(element);
            }

            // Written beside the data file and then put in its place, so that a process stopped
            // while saving leaves the account as it was.
            string dataFile = Path.Combine(Folder, DataFileName);
            string newFile = dataFile + ".new";
            new XDocument(root).Save(newFile);
            File.Replace(newFile, dataFile, null);
        }

        private Guid NewId()
        {
            _completed = true;
            return Guid.NewGuid();
        }

        private T WithId<T>(T item)
        {
            var property = typeof(T).GetProperty("Id");
            if ((Guid)property.GetValue(item) == Guid.Empty)
                property.SetValue(item, NewId());
            return item;
        }

        /// <summary>
        /// The lock file's lock: flock on Unix, which the system drops with the process that
        /// held it; elsewhere the file opened for this process alone.
        /// </summary>
        private sealed class AccountLock : IDisposable
        {
            private const int LOCK_EX = 2;
            private const int LOCK_UN = 8;

            [DllImport("libc", SetLastError = true)]
            private static extern int flock(int fd, int operation);

            private FileStream _file;
            private bool _flocked;

            public static AccountLock Take(string path)
            {
                AccountLock rValue = new AccountLock();
                bool unix = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
                DateTime giveUp = DateTime.UtcNow.AddSeconds(60);
                while (true)
                {
                    try
                    {
                        if (unix)
                        {
                            rValue._file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                            int fd = rValue._file.SafeFileHandle.DangerousGetHandle().ToInt32();
                            while (flock(fd, LOCK_EX) != 0)
                            {
                                if (DateTime.UtcNow > giveUp)
                                    throw new IOException("The account stays locked: " + path);
                            }
                            rValue._flocked = true;
                        }
                        else
                        {
                            rValue._file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        }
                        return rValue;
                    }
                    catch (IOException) when (!unix && DateTime.UtcNow < giveUp)
                    {
                        Thread.Sleep(20);
                    }
                }
            }

            public void Dispose()
            {
                if (_flocked)
                    flock(_file.SafeFileHandle.DangerousGetHandle().ToInt32(), LOCK_UN);
                _file.Dispose();
            }
        }

        #endregion

        #region Logins and rights

        public LoginInfo Authenticate(string userName, string password)
        {
            LoginInfo login = FindLogin(userName);
            if (login == null || string.IsNullOrEmpty(password) || login.PassWord != password)
                throw new ApiException("Authentication failed: invalid user name or password.");
            return login;
        }

        public LoginInfo FindLogin(string userName)
        {
            return Logins.FirstOrDefault(i => !string.IsNullOrEmpty(userName) && string.Equals(i.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        public LoginInfo RequireLogin(Guid loginId)
        {
            LoginInfo login = Logins.FirstOrDefault(i => i.Id == loginId);
            if (login == null)
                throw new ApiException("Login " + loginId + " does not exist.");
            return login;
        }

        /// <summary>
        /// An Admin entry, or an Account entry on this account, at Admin level or above.
        /// </summary>
        public bool IsAccountAdmin(LoginInfo login)
        {
            return login.AclList.Any(i => (i.ACLType == ACLType.Admin || (i.ACLType == ACLType.Account && i.EntityId == AccountId)) && i.UserRoleLevel >= UserRoleLevel.Admin);
        }

        public void RequireAccountAdmin(LoginInfo login)
        {
            if (!IsAccountAdmin(login))
                throw new ApiException("Access denied: login " + login.UserName + " does not administer the account.");
        }

        /// <summary>
        /// The highest level the login holds on the fax line, from Admin entries, Account entries
        /// on this account and Product entries on the line; null when it holds none.
        /// </summary>
        public UserRoleLevel? RoleOn(LoginInfo login, Product product)
        {
            var levels = login.AclList.Where(i => i.ACLType == ACLType.Admin
                                               || (i.ACLType == ACLType.Account && i.EntityId == AccountId)
                                               || (i.ACLType == ACLType.Product && i.EntityId == product.Id))
                                      .Select(i => (UserRoleLevel?)i.UserRoleLevel);
            return levels.Max();
        }

        public Product RequireProduct(LoginInfo login, Guid productId, UserRoleLevel minimum)
        {
            Product product = Products.FirstOrDefault(i => i.Id == productId);
            if (product == null)
                throw new ApiException("Fax line " + productId + " does not exist.");
            if (!(RoleOn(login, product) >= minimum))
                throw new ApiException("Access denied: login " + login.UserName + " has no " + minimum + " rights on fax line " + product.Name + ".");
            return product;
        }

        public List<Product> ProductsOf(LoginInfo login)
        {
            return Products.Where(i => RoleOn(login, i) >= UserRoleLevel.SendOnly).ToList();
        }

        /// <summary>
        /// The entry must name something the account holds: a fax line of it, or the account.
        /// </summary>
        public void CheckAclEntity(LoginACL acl)
        {
            if (acl.ACLType == ACLType.Product && !Products.Exists(i => i.Id == acl.EntityId))
                throw new ApiException("ACL on fax line " + acl.EntityId + ", which does not exist.");
            if (acl.ACLType == ACLType.Account && acl.EntityId != AccountId)
                throw new ApiException("ACL on account " + acl.EntityId + ", which does not exist.");
        }

        /// <summary>
        /// What the service shows of a login: no password, its own ACL entries, and one inherited
        /// Product entry per fax line that an Account entry covers above the login's own entry
        /// on that line.
        /// </summary>
        public LoginInfo PublicLogin(LoginInfo stored)
        {
            LoginInfo rValue = Copy(stored);
            rValue.PassWord = null;
            rValue.Contact = Copy(stored.Contact ?? new User());
            rValue.AclList = stored.AclList.Select(i => Copy(i)).ToList();

            UserRoleLevel? accountLevel = stored.AclList.Where(i => i.ACLType == ACLType.Account && i.EntityId == AccountId).Select(i => (UserRoleLevel?)i.UserRoleLevel).Max();
            if (accountLevel.HasValue)
            {
                foreach (Product product in Products)
                {
                    if (!stored.AclList.Exists(i => i.ACLType == ACLType.Product && i.EntityId == product.Id && i.UserRoleLevel >= accountLevel.Value))
                        rValue.AclList.Add(new LoginACL() { LoginId = stored.Id, ACLType = ACLType.Product, EntityId = product.Id, UserRoleLevel = accountLevel.Value, Inherited = true });
                }
            }
            return rValue;
        }

        public AccountInfo Account()
        {
            return new AccountInfo() { Id = AccountId, AccountId = AccountId, AccountName = AccountName };
        }

        /// <summary>
        /// Cover pages of the account, of the fax lines the login uses (or of the one asked) and
        /// of the login itself.
        /// </summary>
        public List<FaxCoverPage> CoverPagesOf(LoginInfo login, Guid? productId)
        {
            List<Guid> productIds = productId.HasValue
                ? new List<Guid>() { RequireProduct(login, productId.Value, UserRoleLevel.SendOnly).Id }
                : ProductsOf(login).Select(i => i.Id).ToList();
            return CoverPages.Where(i => (i.RefEntityType == ACLType.Account && i.RefEntityId == AccountId)
                                      || (i.RefEntityType == ACLType.Product && productIds.Contains(i.RefEntityId))
                                      || (i.RefEntityType == ACLType.Login && i.RefEntityId == login.Id))
                             .Select(i => Copy(i)).ToList();
        }

        #endregion

        #region Faxes

        public StoredFax RequireFax(Guid faxId)
        {
            StoredFax fax = Faxes.FirstOrDefault(i => i.Id == faxId);
            if (fax == null)
                throw new ApiException("Fax " + faxId + " does not exist.");
            return fax;
        }

        /// <summary>
        /// The faxes in the state asked for the application, in the direction asked, ended
        /// between start and end (either may be left open), oldest first.
        /// </summary>
        public IEnumerable<StoredFax> FaxesInState(IEnumerable<Guid> productIds, ApplicationName application, ApplicationState state, Direction direction, DateTime? startUtc, DateTime? endUtc, bool onlyWithFaxFile)
        {
            return Faxes.Where(i => productIds.Contains(i.ProductId)
                                 && i.Direction == direction
                                 && i.StateFor(application) == state
                                 && (!startUtc.HasValue || i.FaxUtc >= StoreXml.AsUtc(startUtc.Value))
                                 && (!endUtc.HasValue || i.FaxUtc <= StoreXml.AsUtc(endUtc.Value))
                                 && (!onlyWithFaxFile || i.HasFaxFile(Folder)))
                        .OrderBy(i => i.FaxUtc);
        }

        public FaxDesc Describe(StoredFax fax)
        {
            FaxDesc rValue = new FaxDesc();
            rValue.Id = fax.Id;
            rValue.LoginId = fax.LoginId;
            rValue.FaxStatus = fax.FaxStatus;
            rValue.PageCount = fax.PageCount;
            if (!rValue.PageCount.HasValue && fax.Documents.Count > 0)
                rValue.PageCount = fax.Documents.Where(i => File.Exists(i.FullPath(Folder))).Sum(i => DocumentPages.Count(i.FullPath(Folder)));
            rValue.FaxCallInfoList = fax.Calls.Select(i => Copy(i)).ToList();
            return rValue;
        }

        /// <summary>
        /// Keeps a copy of a document under documents\{fax id}\ and names it in the fax.
        /// </summary>
        public StoredDocument AddDocument(StoredFax fax, string sourcePath)
        {
            string relative = Path.Combine(DocumentsFolderName, fax.Id.ToString(), (fax.Documents.Count + 1) + "_" + Path.GetFileName(sourcePath));
            string target = Path.Combine(Folder, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(sourcePath, target, true);
            StoredDocument document = new StoredDocument() { Format = DocumentPages.FormatOf(target), File = relative.Replace(Path.DirectorySeparatorChar, '/') };
            fax.Documents.Add(document);
            return document;
        }

        #endregion

        /// <summary>
        /// A copy of a record's plain properties, so that what a caller changes stays out of the
        /// account until it is sent back.
        /// </summary>
        public static T Copy<T>(T item) where T : new()
        {
            return StoreXml.FromElement<T>(StoreXml.ToElement("Copy", item));
        }
    }
}
