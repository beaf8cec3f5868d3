/*
 * Answers management API requests on behalf of the Windows user behind the current HTTP request.
 * Each lookup starts from CftLoginGet, which maps the request's logon SID to a CFT login. The
 * per-login helpers either take a login that is already loaded or fetch one themselves, and
 * CftLoginProfileGet loads it once and passes it on to them. Fax lines come from the login's ACL
 * entries, and contacts and cover pages combine global rows with rows tied to those fax lines.
 * Errors are logged and returned as unsuccessful ApiResult values, except in CftRequestProfileGet,
 * which throws them.
 */
using SELVILOR.SDK.Common;
using CloudFaxToolkit.SDK.Models;
using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.WebApi.Controllers;
using CloudFaxToolkit.WebApi.DAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace CloudFaxToolkit.WebApi.Common
{
    internal static class MgtHelper
    {
        /// <summary>
        /// Module name passed to every LogController.LogError call in this class.
        /// </summary>
        private static string controllerName = "MgtApi";

        internal static ApiResult<ResultCftLoginGet> CftLoginGet()
        {
            try
            {
                // Looks up the CFT login by the string form of the request's Windows logon SID. An
                // unknown user is not an error here, because the call still succeeds; callers test
                // Result.CftLogin for null to tell an unknown user from a failed lookup.
                var result = new ResultCftLoginGet(DalController.CftLoginGetBySid(HttpContext.Current.Request.LogonUserIdentity.User.Value));
                return new ApiResult<ResultCftLoginGet>(true, "", result);
            }
            catch (Exception e)
            {
                // Any exception from the lookup is logged with its message, while the error string
                // returned to the caller names only the user.
                var errorString = "Error retrieving Cft Login for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                LogController.LogError(controllerName, $"{errorString} {e.Message}");
                return new ApiResult<ResultCftLoginGet>(false, errorString, null);
            }
        }

        internal static ApiResult<ResultPing> Ping()
        {
            // Reports the API as reachable, with all three optional capability flags cleared.
            var data = new ResultPing(true)
            {
                SupportsPrintDriverSettings = false,
                SupportsExtendedCoversheetFields = false,
                SupportsSplitProfileGet = false
            };

            var result = new ApiResult<ResultPing>(true, "", data);

            return result;
        }

        internal static ApiResult<ResultAuthenticate> Authenticate()
        {
            // There are three outcomes. A failed lookup gives Success false; an unknown user gives
            // Success true with ResultAuthenticate(false); a known user gives Success true with
            // ResultAuthenticate(true).
            var cftLoginResult = CftLoginGet();

            if (!cftLoginResult.Success)
            {
                var errorString = "Error Authenticating user " + HttpContext.Current.Request.LogonUserIdentity.Name;
                return new ApiResult<ResultAuthenticate>(false, errorString, new ResultAuthenticate(false));
            }

            if (cftLoginResult.Result.CftLogin == null)
            {
                return new ApiResult<ResultAuthenticate>(true, "", new ResultAuthenticate(false));
            }

            return new ApiResult<ResultAuthenticate>(true, "", new ResultAuthenticate(true));
        }

        internal static ApiResult<ResultCftLoginProfileGet> CftLoginProfileGet()
        {
            // The login is loaded once and handed to each helper below, so they skip their own
            // CftLoginGet. The steps run in order, and the first failure returns its own error
            // string with a null result.
            var cftLogin = CftLoginGet();
            
            if (!cftLogin.Success)
            {
                var errorString = "Error retrieving user profile for " + HttpContext.Current.Request.LogonUserIdentity.Name;
                return new ApiResult<ResultCftLoginProfileGet>(false, errorString, null);

            }

            // Unlike Authenticate, this method treats an unknown user as a failure rather than
            // returning an empty profile.
            if (cftLogin.Result.CftLogin == null)
            {
                var errorString = "No CFT user found for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                return new ApiResult<ResultCftLoginProfileGet>(false, errorString, null); 
            }

            var faxLines = FaxLinesForLoginGet(cftLogin.Result.CftLogin);

            if (!faxLines.Success)
            {
                var errorString = "Error retrieving FaxLines for " + HttpContext.Current.Request.LogonUserIdentity.Name;
                return new ApiResult<ResultCftLoginProfileGet>(false, errorString, null);
            }

            var contacts = ContactsForLoginGet(cftLogin.Result.CftLogin);

            if (!contacts.Success)
            {
                var errorString = "Error retrieving Contacts for " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                return new ApiResult<ResultCftLoginProfileGet>(false, errorString, null);
            }

            var coverPages = CoverPagesForLoginGet(cftLogin.Result.CftLogin);

            if (!coverPages.Success)
            {
                var errorString = "Error retrieving CoverPages for " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                return new ApiResult<ResultCftLoginProfileGet>(false, errorString, null);
            }

            return new ApiResult<ResultCftLoginProfileGet>(true, "", new ResultCftLoginProfileGet(cftLogin.Result.CftLogin, faxLines.Result.FaxLines, contacts.Result.Contacts, coverPages.Result.CoverPages));
        }

        internal static ApiResult<ResultCoverPagesForLoginGet> CoverPagesForLoginGet(CftLogin? cftLogin = null)
        {
            var associatedCoverPages = new List<CoverPage>();

            // With no login passed in, the login is resolved from the request. Failure and an
            // unknown user return early, in the same way as in FaxLinesForLoginGet and
            // ContactsForLoginGet.
            if (cftLogin == null)
            {
                var cft = CftLoginGet();

                if (!cft.Success)
                {
                    var errorString = "Error retrieving user profile for " + HttpContext.Current.Request.LogonUserIdentity.Name;
                    return new ApiResult<ResultCoverPagesForLoginGet>(false, errorString, null);
                }

                if (cft.Result.CftLogin == null)
                {
                    var errorString = "No CFT user found for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                    return new ApiResult<ResultCoverPagesForLoginGet>(false, errorString, null);
                }

                cftLogin = cft.Result.CftLogin;
            }

            try
            {
                // Cover pages are the ones referenced by ACLType.CftGlobal, followed by those
                // referenced by the id of each of the user's fax lines.
                var globalCoverPages = DalController.CoverPageGetByRefEntityType(ACLType.CftGlobal);
                var faxLineCoverPages = new List<CoverPage>();

                var faxLines = FaxLinesForLoginGet(cftLogin);

                // If the fax line lookup fails, only global cover pages are returned and the call
                // still succeeds, because that error is not passed on.
                if (faxLines.Success)
                {
                    foreach (var faxLine in faxLines.Result.FaxLines)
                    {
                        faxLineCoverPages.AddRange(DalController.CoverPageGetByRefEntityId(faxLine.Id));
                    }
                }

                associatedCoverPages.AddRange(globalCoverPages);
                associatedCoverPages.AddRange(faxLineCoverPages);
            }
            catch (Exception e)
            {
                var errorString = "Error retrieving CoverPages for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                LogController.LogError(controllerName, $"{errorString} {e.Message}");
                return new ApiResult<ResultCoverPagesForLoginGet>(false, errorString, null);
            }

            return new ApiResult<ResultCoverPagesForLoginGet>(true, "", new ResultCoverPagesForLoginGet(associatedCoverPages));
        }

        internal static ApiResult<ResultFaxLineForLoginGet> FaxLineForLoginGet()
        {
            try
            {
                // Reads the body as ApiReqParams<ParamsFaxLineForLoginGet>. A null body, missing
                // parameters or a missing id all collapse to Guid.Empty and are rejected.
                var request = DeserializeRequestBody<ParamsFaxLineForLoginGet>();
                var faxLineId = request?.Parameters?.FaxLineId ?? Guid.Empty;

                if (faxLineId == Guid.Empty)
                    return new ApiResult<ResultFaxLineForLoginGet>(false, "FaxLineId is required.", null);

                // Passing null makes FaxLinesForLoginGet resolve the caller's login, so only lines
                // granted by that login's ACLs can match.
                var faxLines = FaxLinesForLoginGet(null);
                if (!faxLines.Success)
                    return new ApiResult<ResultFaxLineForLoginGet>(false, faxLines.ErrorString, null);

                // An id that is not among those lines yields a null fax line inside a successful
                // result, not an error. For example, if the ACLs grant lines A and B and the
                // request asks for C, the result carries null.
                var faxLine = faxLines.Result?.FaxLines?.FirstOrDefault(i => i.Id == faxLineId);

                return new ApiResult<ResultFaxLineForLoginGet>(true, "", new ResultFaxLineForLoginGet(faxLine));
            }
            catch (Exception e)
            {
                var errorString = "Error retrieving fax line for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                LogController.LogError(controllerName, $"{errorString} {e.Message}");
                return new ApiResult<ResultFaxLineForLoginGet>(false, errorString, null);
            }
        }
        /// <summary>
        /// Reads the request input stream to its end into one string and deserializes it as
        /// ApiReqParams&lt;T&gt; with the management API setting (isMgtApi).
        /// </summary>
        private static ApiReqParams<T>? DeserializeRequestBody<T>()
        {
            string requestBody;
            using (var reader = new StreamReader(HttpContext.Current.Request.InputStream))
            {
                requestBody = reader.ReadToEnd();
            }
            return JSONSerializerHelper.Deserialize<ApiReqParams<T>>(requestBody, isMgtApi: true);
        }

        internal static ApiResult<ResultFaxLinesForLoginGet> FaxLinesForLoginGet(CftLogin? cftLogin = null)
        {
            var faxLines = new List<FaxLine>();

            if (cftLogin == null)
            {
                var cft = CftLoginGet();

                if (!cft.Success)
                {
                    var errorString = "Error retrieving user profile for " + HttpContext.Current.Request.LogonUserIdentity.Name;
                    return new ApiResult<ResultFaxLinesForLoginGet>(false, errorString, null);
                }

                if (cft.Result.CftLogin == null)
                {
                    var errorString = "No CFT user found for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                    return new ApiResult<ResultFaxLinesForLoginGet>(false, errorString, null);
                }

                cftLogin = cft.Result.CftLogin;
            }

            try
            {
                // Only ACL entries of type CftDomain map to fax lines, and their EntityId is used
                // as the fax line id. Ids with no stored line are skipped. For example, ACLs
                // [CftDomain A, CftGlobal G, CftDomain B] with B absent from the store give [A].
                foreach (var acl in cftLogin.LoginInfo.AclList)
                {
                    if (acl.ACLType == ACLType.CftDomain)
                    {
                        var faxLine = DalController.FaxLineGetById(acl.EntityId);
                        if (faxLine != null) faxLines.Add(DalController.FaxLineGetById(acl.EntityId));
                    }
                }
            }
            catch (Exception e)
            {
                var errorString = "Error retrieving FaxLines for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                LogController.LogError(controllerName, $"{errorString} {e.Message}");
                return new ApiResult<ResultFaxLinesForLoginGet>(false, errorString, null);
            }

            return new ApiResult<ResultFaxLinesForLoginGet>(true, "", new ResultFaxLinesForLoginGet(faxLines));
        }

        internal static ApiResult<ResultContactsForLoginGet> ContactsForLoginGet(CftLogin? cftLogin = null)
        {
            var contacts = new List<Contact>();

            if (cftLogin == null)
            {
                var cft = CftLoginGet();

                if (!cft.Success)
                {
                    var errorString = "Error retrieving user profile for " + HttpContext.Current.Request.LogonUserIdentity.Name;
                    return new ApiResult<ResultContactsForLoginGet>(false, errorString, null);
                }

                if (cft.Result.CftLogin == null)
                {
                    var errorString = "No CFT user found for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                    return new ApiResult<ResultContactsForLoginGet>(false, errorString, null);
                }

                cftLogin = cft.Result.CftLogin;
            }

            try
            {
                // Contacts come from three queries: contacts with Domain visibility, contacts
                // owned by the login's LoginInfo.Id, and contacts owned by each fax line id.
                var globalContacts = DalController.ContactGetByType(ContactVisibility.Domain);
                var loginContacts = DalController.ContactGetByOwnerId(cftLogin.LoginInfo.Id);
                var faxLineContacts = new List<Contact>();
                var faxLines = FaxLinesForLoginGet(cftLogin);
                
                // A failed fax line lookup only leaves out the fax line contacts; the call still
                // succeeds.
                if (faxLines.Success)
                {
                    foreach (var faxLine in faxLines.Result.FaxLines)
                    {
                        faxLineContacts.AddRange(DalController.ContactGetByOwnerId(faxLine.Id));
                    }
                }

                // The result lists fax line contacts first, then the login's own contacts, then
                // Domain contacts. A contact returned by more than one query is kept once per
                // query.
                contacts.AddRange(faxLineContacts);
                contacts.AddRange(loginContacts);
                contacts.AddRange(globalContacts);
            }
            catch (Exception e)
            {
                var errorString = "Error retrieving Contacts for user " + HttpContext.Current.Request.LogonUserIdentity.Name + ".";
                LogController.LogError(controllerName, $"{errorString} {e.Message}");
                return new ApiResult<ResultContactsForLoginGet>(false, errorString, null);
            }

            return new ApiResult<ResultContactsForLoginGet>(true, "", new ResultContactsForLoginGet(contacts));
        }

        internal static CftRequestProfile<T>? CftRequestProfileGet<T>()
        {
            var cftProfileGetResult = new CftRequestProfile<T>();

            // The full profile is built before the body is read, so a user without a CFT login, or
            // with any failing lookup, throws first. Unlike the other helpers, this method throws
            // on failure, appending the profile's error string to the exception message.
            var cftLogin = CftLoginProfileGet();

            if (!cftLogin.Success)
            {
                var errorString = "Error creating login profile for " + HttpContext.Current.Request.LogonUserIdentity.Name + ". " + cftLogin.ErrorString;
                LogController.LogError(controllerName, errorString);
                throw new Exception(errorString);
            }

            ApiReqParams<T>? apiParams = null;

            try
            {
                string requestBody;
                // Parses the body the same way as DeserializeRequestBody, but wraps any failure in
                // a generic exception; the original message goes only to the log.
                using (var reader = new StreamReader(HttpContext.Current.Request.InputStream))
                {
                    requestBody = reader.ReadToEnd();
                }
                apiParams = JSONSerializerHelper.Deserialize<ApiReqParams<T>>(requestBody, isMgtApi: true);
            }
            catch (Exception e)
            {
                var errString = $"Error deserializing request body.";
                LogController.LogError(controllerName, $"{errString} {e.Message}");
                throw new Exception(errString);
            }

            // Pairs the loaded login profile with the parsed request parameters.
            return new CftRequestProfile<T>(cftLogin.Result.CftLoginProfile, apiParams);
        }
    }
}
