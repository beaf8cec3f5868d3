/*
 * Caches the account, product, login and cover page data, filled first from the local data layer
 * and then lazily from the fax service. Each list getter treats null as "not loaded" and calls
 * Init(false) when no bulk load is pending. Init fetches the account and starts a BulkLoader whose
 * completion callback, LoadDone, stores the results, sets IsLoaded and clears the loader. The Set
 * methods and the list-taking Init overload let callers supply the data directly instead.
 */
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Mgt;
using CloudFaxToolkit.Common.Controllers;
using System.Collections.Generic;
using System.Linq;

namespace CloudFaxToolkit.Common
{
    public class AppCache
    {
        public const string MODNAME = "AppCache";

        /// <summary>
        /// Null in these fields means "not loaded yet", which is what makes the getters below start
        /// a load.
        /// </summary>
        private AccountInfo _account = null;
        private List<Product>? _products = null;
        public List<LoginInfo> _logins = null;
        private List<FaxCoverPage> _coverPages = null;

        /// <summary>
        /// Non-null only while a load started by Init is pending; LoadDone clears it, and the
        /// getters skip starting another load while it is set.
        /// </summary>
        BulkLoader loader = null;

        public bool IsLoaded { get; private set; } = false;
        public string LoadError = null;

        /// <summary>
        /// An empty list from the data layer is replaced with null, so the first getter access
        /// fetches fresh data from the service instead of returning an empty cache.
        /// </summary>
        public AppCache()
        {
            _logins = DalController.LoginInfoGetAll();
            if (_logins.Count == 0)
                _logins = null;

            _products = DalController.ProductGetAll();
            if (_products.Count == 0)
                _products = null;

            _coverPages = DalController.FaxCoverPageGetAll();
            if (_coverPages.Count == 0)
                _coverPages = null;
        }

        public AccountInfo? Account
        {
            get
            {
                if (_account != null)
                {
                    return _account;
                }
                else
                {
                    // This getter only fetches the account, not the lists; while a bulk load is
                    // pending it does not fetch and returns null.
                    if ((_account == null) && (loader == null))
                    {
                        InitAccountInfo();
                    }

                    if (_account != null)
                        return _account;
                    else
                        return null;
                }
            }

            private set
            {
                _account = value;
            }
        }

        public List<SELVILOR.SDK.Models.Product>? Products
        {
            get
            {
                if (_products != null)
                {
                    return _products;
                }
                else
                {
                    // Init(false) passes false as the async argument. If the load has not filled
                    // the list by the time Init returns, or if it fails, the getter still returns
                    // null.
                    if ((_products == null) && (loader == null))
                    {
                        Init(false);
                    }

                    if (_products != null)
                        return _products;
                    else
                        return null;
                }
            }

            private set
            {
                _products = value;
            }
        }

        /// <summary>
        /// These setters replace a list without touching IsLoaded or any pending loader.
        /// </summary>
        public void SetProducts(List<Product> products)
        {
            _products = products;
        }

        public void SetLoginInfos(List<SELVILOR.SDK.Models.LoginInfo> loginInfos)
        {
            _logins = loginInfos;
        }

        public void SetFaxCoverPages(List<FaxCoverPage> faxCoverPages)
        {
            _coverPages = faxCoverPages;
        }

        public List<SELVILOR.SDK.Models.LoginInfo>? Logins
        {
            get
            {
                if (_logins != null)
                {
                    return _logins;
                }
                else
                {
                    if ((_logins == null) && (loader == null))
                    {
                        Init(false);
                    }

                    if (_logins != null)
                        return _logins;
                    else
                        return null;
                }
            }

            private set
            {
                _logins = value;
            }
        }

        public List<SELVILOR.SDK.Models.FaxCoverPage>? CoverPages
        {
            get
            {
                if (_coverPages != null)
                {
                    return _coverPages;
                }
                else
                {
                    if ((_coverPages == null) && (loader == null))
                    {
                        Init(false);
                    }

                    if (_coverPages != null)
                        return _coverPages;
                    else
                        return null;
                }
            }

            private set
            {
                _coverPages = value;
            }
        }

        /// <summary>
        /// Uses the admin credentials from AppConfig; on failure Account keeps its previous value
        /// and false is returned.
        /// </summary>
        public bool InitAccountInfo()
        {
            var result = FaxInterface.GetAccountInfo(AppConfig.AdminUser, AppConfig.AdminPass);
            if (result.Success)
                Account = result.Result;
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// If the account lookup fails, nothing changes and false is returned. Otherwise the lists
        /// are taken as given; a null list triggers a load on the next getter access.
        /// </summary>
        public bool Init(List<Product> prods, List<SELVILOR.SDK.Models.LoginInfo> logins, List<FaxCoverPage> coverPages)
        {
            if (!InitAccountInfo())
                return false;

            Products = prods;
            Logins = logins;
            CoverPages = coverPages;
            IsLoaded = true;
            return true;
        }

        public bool Init(bool async = true)
        {
            // The account is fetched again on every call, even when a bulk load is already
            // running.
            if (!InitAccountInfo())
                return false;

            // A pending load is not restarted; the caller is still told it succeeded.
            if ((loader != null) && (!loader.LoadComplete))
            {
                return true;
            }

            loader = new BulkLoader(AppConfig.AdminUser,
                                    AppConfig.AdminPass,
                                    LoadOptions.Account | LoadOptions.Products | LoadOptions.Logins,
                                    (a) => LoadDone(a), async);
            return true;
        }

        /// <summary>
        /// Returns an empty string when no loader exists, before any Init or after LoadDone; the
        /// resulting null access is caught.
        /// </summary>
        public string LoadStatus
        {
            get
            {
                try
                {
                    return loader.LoadStatus;
                }
                catch
                {
                    return "";
                }
            }
        }

        private void LoadDone(BulkLoader l)
        {   // Always set the lists to a non-null value first
            // Empty lists are set first, so after any load, even a failed one, the getters see
            // non-null values and do not start another load.
            Products = new List<SELVILOR.SDK.Models.Product>();
            Logins = new List<SELVILOR.SDK.Models.LoginInfo>();
            CoverPages = new List<SELVILOR.SDK.Models.FaxCoverPage>();
            if (string.IsNullOrEmpty(l.LoadErr) && l.LoadComplete)
            {
                Products = l.Data.Products ?? new List<SELVILOR.SDK.Models.Product>();
                // Drops products of type Feature and VBad, so only the remaining types are
                // exposed.
                Products = Products.Where(x => (x.ProductType != ProductType.Feature) && (x.ProductType != ProductType.VBad)).ToList();

                Logins = l.Data.Logins ?? new List<SELVILOR.SDK.Models.LoginInfo>();
                CoverPages = l.Data.CoverPages ?? new List<SELVILOR.SDK.Models.FaxCoverPage>();
                IsLoaded = true;
            }
            else if (Products != null)
            {
                // Both fallback branches set IsLoaded, so IsLoaded is true after every completed
                // load; callers must check LoadError to detect a failure.
                IsLoaded = true;
            }
            else
            {
                IsLoaded = true;
            }

            LoadError = l.LoadErr;
            // Clearing the loader lets the next Init start a fresh load.
            loader = null;
        }
    }
}
