// Stands in for the cloud fax service's client SDK, which can't be had here: the setup calls
// (licence, branded application), answered by the stand-in account where RestUrlTemplate points.
using System;
using System.Collections.Generic;
using System.Linq;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Mgt
{
    public static class SetupInterface
    {
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }

        /// <summary>
        /// Answers, for each module asked, whether the login's account holds a licence for it in
        /// the application. The stand-in account holds no licence: every module asked is answered
        /// false, whether or not the login authenticates (then Success is false as well).
        /// </summary>
        public static ApiResult<Dictionary<string, bool>> LicenseCheck(string userName, string password, string applicationName, List<string> moduleNames)
        {
            Dictionary<string, bool> refused = new Dictionary<string, bool>();
            foreach (string moduleName in moduleNames ?? new List<string>())
                refused[moduleName ?? ""] = false;

            ApiResult<string> login = ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, found) => found.UserName);
            return new ApiResult<Dictionary<string, bool>>(login.Success, login.ErrorString, login.Success ? "No module of " + applicationName + " is licensed." : login.InfoString, refused);
        }

        /// <summary>
        /// The published version of the application under the brand, where to get it, and the
        /// brand's support address.
        /// </summary>
        public static ApiResult<BrandedAppInfo> GetBrandedAppInfo(string applicationName, string brandName)
        {
            return ServiceCall.Run(RestUrlTemplate, false, store =>
            {
                StoredBrandedApp app = store.BrandedApps.FirstOrDefault(i => string.Equals(i.Application, applicationName, StringComparison.OrdinalIgnoreCase) && string.Equals(i.Brand, brandName, StringComparison.OrdinalIgnoreCase));
                if (app == null)
                    throw new ApiException("No application " + applicationName + " is published for brand " + brandName + ".");
                return new BrandedAppInfo() { CurrentVersion = app.CurrentVersion, UpdateUrl = app.UpdateUrl, SupportEmail = app.SupportEmail };
            });
        }
    }
}
