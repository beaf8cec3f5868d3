// Stands in for the cloud fax service's client SDK, which can't be had here: runs one SDK call
// on the stand-in account and turns its outcome into the call's ApiResult.
using System;
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Store
{
    internal static class ServiceCall
    {
        /// <summary>
        /// A call made as a login: the user name and password must be those of a stored login.
        /// </summary>
        public static ApiResult<T> Run<T>(string restUrlTemplate, string userName, string password, bool save, Func<CloudStore, LoginInfo, T> call)
        {
            return Run(restUrlTemplate, save, store => call(store, store.Authenticate(userName, password)));
        }

        /// <summary>
        /// A call that needs no login. A refusal or a failure of the account gives Success false
        /// with the reason in ErrorString and the endpoint in InfoString.
        /// </summary>
        public static ApiResult<T> Run<T>(string restUrlTemplate, bool save, Func<CloudStore, T> call)
        {
            try
            {
                return new ApiResult<T>(true, null, null, CloudStore.Use(restUrlTemplate, save, call));
            }
            catch (ApiException ex)
            {
                return new ApiResult<T>(false, ex.Message, "Endpoint template: " + restUrlTemplate, default(T));
            }
            catch (Exception ex)
            {
                return new ApiResult<T>(false, "The cloud fax service failed: " + ex.Message, "Endpoint template: " + restUrlTemplate, default(T));
            }
        }
    }
}
