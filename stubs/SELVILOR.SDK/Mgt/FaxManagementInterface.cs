// Stands in for the cloud fax service's client SDK, which can't be had here: the fax management
// calls (per-application fax states), answered by the stand-in account where
// FaxManagementInterfaceRaw.RestUrlTemplate points.
using System;
using System.Collections.Generic;
using System.Linq;
using SELVILOR.SDK.Mgt.Internal;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Models.Internal;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Mgt
{
    /// <summary>
    /// Finds faxes by the state an application has on them, and sets that state. A fax no
    /// application has marked is in Complete_Sent_GotResult (outbound) or
    /// Complete_Received_GotResult (inbound). Start and end bound when the fax ended (either may
    /// be null); onlyWithFaxFile keeps only faxes whose document is there to fetch. The stand-in
    /// account has no sub-accounts, so includeSubAccounts changes nothing.
    /// </summary>
    public static class FaxManagementInterface
    {
        /// <summary>
        /// The fax lines, of those the login uses, that have faxes in the state.
        /// </summary>
        public static ApiResult<List<ProductItem>> GetProductsByStatus(string userName, string password, ApplicationName applicationName, ApplicationState applicationState, Direction direction, DateTime? startUtc, DateTime? endUtc, bool onlyWithFaxFile, bool includeSubAccounts)
        {
            return ServiceCall.Run(FaxManagementInterfaceRaw.RestUrlTemplate, userName, password, false, (store, login) =>
            {
                List<Guid> productIds = store.ProductsOf(login).Select(i => i.Id).ToList();
                return store.FaxesInState(productIds, applicationName, applicationState, direction, startUtc, endUtc, onlyWithFaxFile)
                            .Select(i => i.ProductId).Distinct()
                            .Select(i => new ProductItem() { Id = i }).ToList();
            });
        }

        /// <summary>
        /// The fax line's faxes in the state, oldest first, at most maxCount of them (all when
        /// maxCount is 0 or less).
        /// </summary>
        public static ApiResult<List<FaxDesc>> GetFaxesByStatus(string userName, string password, Guid productId, ApplicationName applicationName, ApplicationState applicationState, Direction direction, DateTime? startUtc, DateTime? endUtc, int maxCount, bool onlyWithFaxFile, bool includeSubAccounts)
        {
            return ServiceCall.Run(FaxManagementInterfaceRaw.RestUrlTemplate, userName, password, false, (store, login) =>
            {
                Product product = store.RequireProduct(login, productId, UserRoleLevel.SendOnly);
                var faxes = store.FaxesInState(new[] { product.Id }, applicationName, applicationState, direction, startUtc, endUtc, onlyWithFaxFile);
                if (maxCount > 0)
                    faxes = faxes.Take(maxCount);
                return faxes.Select(i => store.Describe(i)).ToList();
            });
        }

        /// <summary>
        /// How many faxes are in the state, on the fax line given, or on every fax line the login
        /// uses when productId is null.
        /// </summary>
        public static ApiResult<int> GetFaxStateCount(string userName, string password, ApplicationName applicationName, ApplicationState applicationState, Direction direction, Guid? productId, DateTime? startUtc, DateTime? endUtc, bool onlyWithFaxFile, bool includeSubAccounts)
        {
            return ServiceCall.Run(FaxManagementInterfaceRaw.RestUrlTemplate, userName, password, false, (store, login) =>
            {
                List<Guid> productIds = productId.HasValue
                    ? new List<Guid>() { store.RequireProduct(login, productId.Value, UserRoleLevel.SendOnly).Id }
                    : store.ProductsOf(login).Select(i => i.Id).ToList();
                return store.FaxesInState(productIds, applicationName, applicationState, direction, startUtc, endUtc, onlyWithFaxFile).Count();
            });
        }

        /// <summary>
        /// Sets the application's state on the fax, for faxes on a fax line the login uses.
        /// </summary>
        public static ApiResult<bool> SetFaxApplicationState(string userName, string password, Guid faxId, ApplicationName applicationName, ApplicationState applicationState)
        {
            return ServiceCall.Run(FaxManagementInterfaceRaw.RestUrlTemplate, userName, password, true, (store, login) =>
            {
                StoredFax fax = store.RequireFax(faxId);
                store.RequireProduct(login, fax.ProductId, UserRoleLevel.SendOnly);
                fax.AppStates.RemoveAll(i => i.Application == applicationName);
                fax.AppStates.Add(new StoredAppState() { Application = applicationName, State = applicationState });
                return true;
            });
        }
    }
}
