// Stands in for the cloud fax service's client SDK, which can't be had here: the profile calls
// (cover pages, allowed senders), answered by the stand-in account where RestUrlTemplate points.
using System;
using System.Collections.Generic;
using System.Linq;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Mgt.Emails;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Mgt
{
    /// <summary>
    /// Cover pages, and the e-mail addresses allowed to send through each fax line. Changing a
    /// fax line's allowed senders takes Manager rights on it.
    /// </summary>
    public static class ProfileInterface
    {
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }

        /// <summary>
        /// The cover pages of the account, of the login and of the fax lines it uses, or of the
        /// one fax line given.
        /// </summary>
        public static ApiResult<List<FaxCoverPage>> GetFaxCoverPages(string userName, string password, Guid? productId = null)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) => store.CoverPagesOf(login, productId));
        }

        public static ApiResult<List<AllowedSender>> GetAllowedSenderList(string userName, string password, Guid productId)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
            {
                Product product = store.RequireProduct(login, productId, UserRoleLevel.SendOnly);
                return store.AllowedSenders.Where(i => i.ProductId == product.Id).Select(i => CloudStore.Copy(i)).ToList();
            });
        }

        /// <summary>
        /// True when the address may become an allowed sender: no fax line has it yet.
        /// </summary>
        public static ApiResult<bool> CheckAllowedSender(string emailAddress)
        {
            return ServiceCall.Run(RestUrlTemplate, false, store => HolderOf(store, emailAddress) == null);
        }

        /// <summary>
        /// Adds the address to the fax line. Fails for an address that is not one, or that
        /// another fax line already has; true when added or already there.
        /// </summary>
        public static ApiResult<bool> AddAllowedSender(string userName, string password, AllowedSender sender)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                if (sender == null)
                    throw new ApiException("No allowed sender was given.");
                Product product = store.RequireProduct(login, sender.ProductId, UserRoleLevel.Manager);
                if (!EmailAddressParser.isEmail(sender.EmailAddress))
                    throw new ApiException(sender.EmailAddress + " is not an e-mail address.");
                AllowedSender holder = HolderOf(store, sender.EmailAddress);
                if (holder != null && holder.ProductId != product.Id)
                    throw new ApiException(sender.EmailAddress + " is already an allowed sender of another fax line.");
                if (holder == null)
                    store.AllowedSenders.Add(CloudStore.Copy(sender));
                return true;
            });
        }

        /// <summary>
        /// Removes the address from the fax line; false when the fax line does not have it.
        /// </summary>
        public static ApiResult<bool> DeleteAllowedSender(string userName, string password, AllowedSender sender)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                if (sender == null)
                    return false;
                Product product = store.RequireProduct(login, sender.ProductId, UserRoleLevel.Manager);
                return store.AllowedSenders.RemoveAll(i => i.ProductId == product.Id && string.Equals(i.EmailAddress, sender.EmailAddress, StringComparison.OrdinalIgnoreCase)) > 0;
            });
        }

        private static AllowedSender HolderOf(CloudStore store, string emailAddress)
        {
            return store.AllowedSenders.FirstOrDefault(i => string.Equals(i.EmailAddress?.Trim(), emailAddress?.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }
}
