// Stands in for the cloud fax service's client SDK, which can't be had here: the address book,
// answered by the stand-in account where RestUrlTemplate points.
using System.Collections.Generic;
using System.Linq;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Mgt
{
    public static class ContactInterface
    {
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }

        /// <summary>
        /// The contacts the login sees: the account's (Domain), its own, and those of the fax
        /// lines it uses.
        /// </summary>
        public static ApiResult<List<Contact>> GetAllContactList(string userName, string password)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
            {
                List<System.Guid> owners = store.ProductsOf(login).Select(i => i.Id).ToList();
                owners.Add(login.Id);
                return store.Contacts.Where(i => i.Type == ContactVisibility.Domain || owners.Contains(i.OwnerId)).Select(i => CloudStore.Copy(i)).ToList();
            });
        }
    }
}
