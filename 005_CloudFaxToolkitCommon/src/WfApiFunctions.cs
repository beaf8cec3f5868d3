/*
 * Wraps the SDK's security, profile and fax interfaces so callers get plain results, or an
 * exception when a call fails. Most calls authenticate with an admin user name and password held
 * in static fields. These start from AppConfig and can be replaced at run time through
 * Init(userName, password). Each call copies both fields under one lock before calling the API, so
 * a concurrent Init cannot pair an old name with a new password. Login, CheckAllowedSender and
 * CheckUserName are the exceptions: they use the caller's arguments and not the stored pair.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using SuperCommon;
using System.Windows.Forms;
using System.Security;
using log4net;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Fax;

namespace CloudFaxToolkit.Common
{
    public static class WfApiFunctions
    {
    
        /// <summary>
        /// Read from AppConfig when the class is first used; Init(userName, password) can replace
        /// them afterwards.
        /// </summary>
        private static string _userName = AppConfig.AdminUser;
        private static string _password = AppConfig.AdminPass;

        /// <summary>
        /// Guards the name/password pair as a unit. Readers copy both inside the lock so they see a
        /// matching pair.
        /// </summary>
        private static object _locker = new object();

        #region Secure Api

        /// <summary>
        /// Only calls AppConfig.Step3_InitApi; it leaves the stored credentials unchanged.
        /// </summary>
        public static void Init()
        {
            AppConfig.Step3_InitApi();
        }

        /// <summary>
        /// Replaces both credentials in one locked step, so later API calls use the new pair.
        /// </summary>
        public static void Init(string userName, string password)
        {

            lock (_locker)
            {
                _userName = userName;
                _password = password;
            }
        }

        /// <summary>
        /// Checks the given credentials directly and does not store them. Any failed API result,
        /// whatever the cause, comes back as false.
        /// </summary>
        public static bool Login(string userName, string password)
        {

            ApiResult<string> result = SecurityInterface.Authenticate(userName, password, null);

            if (result.Success)
            {
                return true;
            }
            else
            {
                // error occurred.
                return false;
            }
        }

        #endregion //Secure Api

        #region Allowed Sender

        /// <summary>
        /// Throws with the API's error text on failure instead of returning an empty list, so an
        /// empty result means the API actually returned no senders.
        /// </summary>
        public static List<AllowedSender> GetAllowedSenders(Guid productId)
        {

            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }


            List<AllowedSender> sendersList = new List<AllowedSender>();

            ApiResult<List<AllowedSender>> result = ProfileInterface.GetAllowedSenderList(userName, password, productId);

            if (result.Success)
            {
                sendersList = result.Result;
            }
            else
            {
                 throw new Exception("An error has occured on GetAllowedSenders call. " + result.ErrorString);
            }

            return sendersList;
        }

        /// <summary>
        /// Unlike most methods here, an API failure is turned into false instead of an exception,
        /// so a failed check looks the same as a sender that is not allowed.
        /// </summary>
        public static bool CheckAllowedSender(string emailAddress)
        {
            bool ret = false;
            ApiResult<bool> result = ProfileInterface.CheckAllowedSender(emailAddress);

            if (result.Success)
            {
                ret = result.Result;
            }
            else
            {
                ret = false;
            }

            return ret;
        }
        #endregion  //Allowed Sender

        /// <summary>
        /// Throws unless the API reports both success and a true result, so true is the only value
        /// this method ever returns.
        /// </summary>
        public static bool AddAllowedSender(AllowedSender sender)
        {
            string userName = string.Empty;
            string password = string.Empty;
            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }
            bool ret = false;
            ApiResult<bool> result = ProfileInterface.AddAllowedSender(userName, password, sender);
            if (result.Success && result.Result == true)
            {
                ret = true;
            }
            else
            {
                throw new Exception("Adding allowed Sender Failed. " + result.ErrorString);
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as AddAllowedSender: a false result from the API is treated as a failure
        /// and throws.
        /// </summary>
        public static bool DeleteAllowedSender(AllowedSender sender)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            bool ret = false;
            ApiResult<bool> result = ProfileInterface.DeleteAllowedSender(userName, password, sender);
            if (result.Success && result.Result == true)
            {
                ret = true;
            }
            else
            {
                throw new Exception("Deleting allowed Sender Failed. " + result.ErrorString);
            }

            return ret;
        }

        #region Login

        /// <summary>
        /// The null, false and null arguments are passed to the API unchanged. On failure it throws
        /// with the API's error text.
        /// </summary>
        public static List<LoginInfo> GetLogins()
        {

            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }


            List<LoginInfo> loginList = new List<LoginInfo>();
            ApiResult<List<LoginInfo>> result = SecurityInterface.GetLogins(userName, password, null, false, null, null);

            if (result.Success)
            {
                loginList = result.Result;
            }
            else
            {
                throw new Exception("Something happened to GetLogins call. " + result.ErrorString);

            }
            return loginList;
        }

        /// <summary>
        /// Uses no stored credentials. It returns the API's boolean when the call succeeds and
        /// throws when it does not.
        /// </summary>
        public static bool CheckUserName(string newUserName)
        {
            bool ret = false;
            ApiResult<bool> result = SecurityInterface.CheckUserName(newUserName);

            if (result.Success)
            {
                ret = result.Result;
            }
            else
            {
                throw new Exception("Something happened to CheckUserName call. " + result.ErrorString);
            }

            return ret;
        }

        /// <summary>
        /// Returns the LoginInfo sent back by the API, not the object passed in, so callers should
        /// use the returned value afterwards.
        /// </summary>
        public static LoginInfo CreateLogin(LoginInfo login)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }


            LoginInfo retLogin = new LoginInfo();
            ApiResult<LoginInfo> result = SecurityInterface.CreateLogin(userName, password, login);

            if (result.Success)
            {
                retLogin = result.Result;
            }
            else
            {
                 throw new Exception("Something happened to CreateLogin call. " + result.ErrorString);
            }

            return retLogin;
        }

        /// <summary>
        /// Like CreateLogin: the updated record returned by the API replaces the caller's copy, and
        /// a failure throws.
        /// </summary>
        public static LoginInfo SetLogin(LoginInfo login)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            LoginInfo retLogin = new LoginInfo();
            ApiResult<LoginInfo> result = SecurityInterface.SetLogin(userName, password, login);

            if (result.Success)
            {
                retLogin = result.Result;
            }
            else
            {
                 throw new Exception("Something happened to SetLogin call. " + result.ErrorString);
            }

            return retLogin;
        }

        /// <summary>
        /// Returns the API's own boolean on success, so false can come back without an exception.
        /// </summary>
        public static bool DeleteLogin(LoginInfo login)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            bool ret = false;
            ApiResult<bool> result = SecurityInterface.DeleteLogin(userName, password, login);

            if (result.Success)
            {
                ret = result.Result;
            }
            else
            {
                 throw new Exception("Something happened to DeleteLogin call. " + result.ErrorString);
            }

            return ret;
        }

        #endregion //Login

        #region ACL

        /// <summary>
        /// The ACL calls return the affected LoginInfo, not the ACL, and throw on any API failure.
        /// </summary>
        public static LoginInfo CreateACL(LoginACL acl)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            LoginInfo login = new LoginInfo();
            ApiResult<LoginInfo> result = SecurityInterface.CreateAcl(userName, password, acl);

            if (result.Success)
            {
                login = result.Result;
            }
            else
            {
                throw new Exception("Something happened to CreateACL call. " + result.ErrorString);
            }

            return login;
        }

        public static LoginInfo SetACL(LoginACL acl)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            LoginInfo login = new LoginInfo();
            ApiResult<LoginInfo> result = SecurityInterface.SetAcl(userName, password, acl);

            if (result.Success)
            {
                login = result.Result;
            }
            else
            {
                throw new Exception("Something happened to SetACL call. " + result.ErrorString);
            }

            return login;
        }

        public static LoginInfo DeleteACL(LoginACL acl)
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            LoginInfo login = new LoginInfo();
            ApiResult<LoginInfo> result = SecurityInterface.DeleteAcl(userName, password, acl);

            if (result.Success)
            {
                login = result.Result;
            }
            else
            {
                throw new Exception("Something happened to DeleteACL call. " + result.ErrorString);
            }

            return login;
        }

        #endregion //ACL

        #region Products

        /// <summary>
        /// Returns the product list from the API's F2E product call and throws on failure, so a
        /// returned list is never from a failed call.
        /// </summary>
        public static System.Collections.Generic.List<Product> GetProducts()
        {
            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            ApiResult<System.Collections.Generic.List<Product>> result = FaxInterface.GetF2EProductList(userName, password);

            System.Collections.Generic.List<Product> productList;
            if (result.Success)
            {
                productList = result.Result;
            }
            else
            {
                 throw new Exception("Something happened to GetProducts call. " + result.ErrorString);
            }

            return productList;
        }

        #endregion //Products

        #region CoverPages

        public static List<FaxCoverPage> GetCoverPages()
        {

            string userName = string.Empty;
            string password = string.Empty;

            lock (_locker)
            {
                userName = _userName;
                password = _password;
            }

            // Passes null as the third argument unchanged. Failures throw with the API's error
            // text instead of returning an empty list.
            ApiResult<List<FaxCoverPage>> result = ProfileInterface.GetFaxCoverPages(userName, password, null);

            List<FaxCoverPage> coverPageList;
            if (result.Success)
            {
                coverPageList = result.Result;
            }
            else
            {
                 throw new Exception("Something happened to GetCoverPages call. " + result.ErrorString);
            }

            return coverPageList;
        }

        #endregion //CoverPages

    }

}
