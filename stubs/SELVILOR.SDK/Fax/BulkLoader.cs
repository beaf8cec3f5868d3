// Stands in for the cloud fax service's client SDK, which can't be had here: loads a login's
// view of the stand-in account in one go.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Fax
{
    /// <summary>
    /// Loads what its options ask for, as the given login, through FaxInterface's endpoint:
    /// Account the account's cover pages, Products every product the login uses (of any
    /// product type), Logins every login of the account (for an account administrator). Runs
    /// on a background thread, or on the caller's when async is false, and calls onDone once
    /// finished, whether it succeeded (LoadErr empty) or not.
    /// </summary>
    public class BulkLoader
    {
        private readonly string _userName;
        private readonly string _password;
        private readonly LoadOptions _options;
        private readonly Action<BulkLoader> _onDone;

        public BulkLoaderData Data { get; private set; } = new BulkLoaderData();
        public bool LoadComplete { get; private set; } = false;
        public string LoadErr { get; private set; } = null;
        public string LoadStatus { get; private set; } = "Waiting to load.";

        public BulkLoader(string userName, string password, LoadOptions options, Action<BulkLoader> onDone, bool async = true)
        {
            _userName = userName;
            _password = password;
            _options = options;
            _onDone = onDone;

            if (async)
            {
                Thread thread = new Thread(Load);
                thread.IsBackground = true;
                thread.Name = "BulkLoader";
                thread.Start();
            }
            else
            {
                Load();
            }
        }

        private void Load()
        {
            LoadStatus = "Loading " + _options + ".";
            ApiResult<BulkLoaderData> result = ServiceCall.Run(FaxInterface.RestUrlTemplate, _userName, _password, false, (store, login) =>
            {
                BulkLoaderData data = new BulkLoaderData();
                if (_options.HasFlag(LoadOptions.Account))
                    data.CoverPages = store.CoverPagesOf(login, null);
                if (_options.HasFlag(LoadOptions.Products))
                    data.Products = store.ProductsOf(login).Select(i => CloudStore.Copy(i)).ToList();
                if (_options.HasFlag(LoadOptions.Logins))
                {
                    store.RequireAccountAdmin(login);
                    data.Logins = store.Logins.Select(i => store.PublicLogin(i)).ToList();
                }
                return data;
            });

            if (result.Success)
            {
                Data = result.Result;
                LoadStatus = $"Loaded {Data.Products?.Count ?? 0} products, {Data.Logins?.Count ?? 0} logins and {Data.CoverPages?.Count ?? 0} cover pages.";
            }
            else
            {
                LoadErr = result.ErrorString;
                LoadStatus = "Load failed: " + result.ErrorString;
            }
            LoadComplete = true;
            _onDone?.Invoke(this);
        }
    }

    /// <summary>
    /// What a BulkLoader loaded; a list it was not asked for stays null.
    /// </summary>
    public class BulkLoaderData
    {
        public List<Product> Products { get; set; }
        public List<LoginInfo> Logins { get; set; }
        public List<FaxCoverPage> CoverPages { get; set; }
    }
}
