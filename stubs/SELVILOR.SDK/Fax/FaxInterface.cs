// Stands in for the cloud fax service's client SDK, which can't be had here: the fax calls,
// answered by the stand-in account where RestUrlTemplate points.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Store;

namespace SELVILOR.SDK.Fax
{
    /// <summary>
    /// Sending faxes, reading their results and documents, and the account's fax lines.
    /// </summary>
    public static class FaxInterface
    {
        private const int SEARCH_PAGE_SIZE = 25;

        /// <summary>
        /// "{endpoint}/REST/{0}/{encoding}"; the endpoint names the folder of the account.
        /// </summary>
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }
        /// <summary>
        /// Recorded on each fax sent, as the application it came from.
        /// </summary>
        public static string AppSource { get; set; }

        /// <summary>
        /// Succeeds, giving the message back, when the service answers at the endpoint.
        /// </summary>
        public static ApiResult<string> Ping(string message)
        {
            return ServiceCall.Run(RestUrlTemplate, false, store => message);
        }

        /// <summary>
        /// Checks a user name and password; the result is the login's id.
        /// </summary>
        public static ApiResult<string> Authenticate(string userName, string password)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) => login.Id.ToString());
        }

        public static ApiResult<AccountInfo> GetAccountInfo(string userName, string password)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) => store.Account());
        }

        /// <summary>
        /// One page (counted from 1) of the fax lines the login may send through.
        /// </summary>
        public static ApiResult<Page<Product>> SearchF2EProducts(string userName, string password, int pageNumber)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
            {
                List<Product> products = store.ProductsOf(login).Where(i => i.ProductType == ProductType.F2E).ToList();
                Page<Product> page = new Page<Product>();
                page.PageNumber = Math.Max(1, pageNumber);
                page.TotalItems = products.Count;
                page.Items = products.Skip((page.PageNumber - 1) * SEARCH_PAGE_SIZE).Take(SEARCH_PAGE_SIZE).Select(i => CloudStore.Copy(i)).ToList();
                return page;
            });
        }

        public static ApiResult<Product> GetF2EProductDetail(string userName, string password, Guid productId)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) => CloudStore.Copy(store.RequireProduct(login, productId, UserRoleLevel.SendOnly)));
        }

        public static ApiResult<List<Product>> GetF2EProductList(string userName, string password)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) => store.ProductsOf(login).Where(i => i.ProductType == ProductType.F2E).Select(i => CloudStore.Copy(i)).ToList());
        }

        /// <summary>
        /// Sends the documents to each recipient through the fax line and gives the new fax's
        /// id. Each call's outcome comes from its number: one that cannot be dialled (letters,
        /// or fewer than 7 or more than 15 digits) fails with InvalidNumber; the fax is Completed
        /// when every call succeeded, else Failed. The calling number and CSID are the ones given,
        /// else the fax line's. extraParams holds SendFaxExtraParams.ToDictionary().
        /// </summary>
        public static ApiResult<string> SendFax(string userName, string password, Guid productId, List<string> recipients, List<string> attachmentPaths,
            string origCsid, string origNumber, string senderName, string resolution, string jobName, string header, string billingCode,
            string feedbackEmail, string callBackUrl, List<string> custKeys, Dictionary<string, string> extraParams)
        {
            string appSource = AppSource;
            return ServiceCall.Run(RestUrlTemplate, userName, password, true, (store, login) =>
            {
                Product product = store.RequireProduct(login, productId, UserRoleLevel.SendOnly);
                if (recipients == null || recipients.Count == 0 || recipients.Any(string.IsNullOrWhiteSpace))
                    throw new ApiException("A fax needs at least one recipient number.");
                if (attachmentPaths == null || attachmentPaths.Count == 0)
                    throw new ApiException("A fax needs at least one document.");
                foreach (string path in attachmentPaths)
                {
                    if (string.IsNullOrEmpty(path) || !File.Exists(path))
                        throw new ApiException("Document " + path + " does not exist.");
                }
                if (!string.IsNullOrEmpty(resolution) && !resolution.Equals("Fine", StringComparison.OrdinalIgnoreCase) && !resolution.Equals("Standard", StringComparison.OrdinalIgnoreCase))
                    throw new ApiException("Unknown resolution " + resolution + ": Fine or Standard.");

                Dictionary<string, string> options = extraParams ?? new Dictionary<string, string>();
                LoginInfo sender = login;
                string text;
                if (options.TryGetValue("ImpersonateLoginId", out text))
                {
                    sender = store.RequireLogin(Guid.Parse(text));
                    if (sender != login)
                        store.RequireAccountAdmin(login);
                    store.RequireProduct(sender, productId, UserRoleLevel.SendOnly);
                }

                Guid coverPageId = Guid.Empty;
                if (options.TryGetValue("CoverPageId", out text))
                {
                    coverPageId = Guid.Parse(text);
                    if (!store.CoverPagesOf(sender, productId).Exists(i => i.Id == coverPageId))
                        throw new ApiException("Cover page " + coverPageId + " does not exist for fax line " + product.Name + ".");
                }
                else if (options.TryGetValue("coverPageUseDefault", out text) && bool.Parse(text))
                {
                    coverPageId = product.DefaultCoverPageId != Guid.Empty ? product.DefaultCoverPageId : sender.DefaultCoverPageId;
                }
                bool mergeCoverPage = options.TryGetValue("coverPageMergeFirstFile", out text) && bool.Parse(text);

                StoredFax fax = new StoredFax();
                fax.Id = Guid.NewGuid();
                fax.ProductId = product.Id;
                fax.LoginId = sender.Id;
                fax.Direction = Direction.Outbound;
                fax.CreatedUtc = DateTime.UtcNow;
                fax.JobName = jobName;
                fax.Header = string.IsNullOrEmpty(header) ? product.FaxHeader : header;
                fax.BillingCode = billingCode;
                fax.FeedbackEmail = feedbackEmail;
                fax.CallBackUrl = callBackUrl;
                fax.Resolution = string.IsNullOrEmpty(resolution) ? "Fine" : resolution;
                fax.SenderName = senderName;
                fax.AppSource = appSource;
                fax.CoverPageId = coverPageId;
                if (custKeys != null)
                    fax.CustKeys.AddRange(custKeys);
                foreach (KeyValuePair<string, string> option in options)
                    fax.Params[option.Key] = option.Value;

                foreach (string path in attachmentPaths)
                    store.AddDocument(fax, path);
                fax.PageCount = fax.Documents.Sum(i => DocumentPages.Count(i.FullPath(store.Folder))) + (coverPageId != Guid.Empty && !mergeCoverPage ? 1 : 0);

                foreach (string recipient in recipients)
                {
                    string digits = new string(recipient.Where(char.IsDigit).ToArray());
                    bool dialable = !recipient.Any(char.IsLetter) && digits.Length >= 7 && digits.Length <= 15;
                    FaxCallInfo call = new FaxCallInfo();
                    call.CallResult = dialable ? CallResult.Success : CallResult.InvalidNumber;
                    call.OrigNumber = string.IsNullOrEmpty(origNumber) ? product.OutboundANI : origNumber;
                    call.OrigCSID = string.IsNullOrEmpty(origCsid) ? product.OutboundCSID : origCsid;
                    call.TermNumber = recipient;
                    call.TermCSID = dialable ? digits : null;
                    call.CompletedUTC = DateTime.UtcNow;
                    fax.Calls.Add(call);
                }
                fax.FaxStatus = fax.Calls.All(i => i.CallResult == CallResult.Success) ? FaxStatus.Completed : FaxStatus.Failed;

                store.Faxes.Add(fax);
                return fax.Id.ToString();
            });
        }

        /// <summary>
        /// The descriptions of the faxes asked, each of which must be a fax of the fax line.
        /// </summary>
        public static ApiResult<List<IFaxId>> GetFaxDescriptions(string userName, string password, Guid productId, List<IFaxId> faxIds)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
                FaxesOfProduct(store, login, productId, faxIds).Select(i => (IFaxId)store.Describe(i)).ToList());
        }

        /// <summary>
        /// The descriptions of the faxes asked, each with its documents in FaxFileList[0]. The
        /// stand-in converts no document: it gives the documents kept in the format asked (a TIFF
        /// for Tiff and TiffG4, a PDF for PdfFromRaw), or, where it keeps none in that format,
        /// the documents as they were sent or received.
        /// </summary>
        public static ApiResult<List<IFaxId>> GetFaxDocuments(string userName, string password, Guid productId, List<IFaxId> faxIds, FileFormat fileFormat)
        {
            return ServiceCall.Run(RestUrlTemplate, userName, password, false, (store, login) =>
            {
                List<IFaxId> rValue = new List<IFaxId>();
                foreach (StoredFax fax in FaxesOfProduct(store, login, productId, faxIds))
                {
                    FileFormat wanted = fileFormat == FileFormat.TiffG4 ? FileFormat.Tiff : fileFormat;
                    List<StoredDocument> documents = fax.Documents.Where(i => (i.Format == FileFormat.TiffG4 ? FileFormat.Tiff : i.Format) == wanted).ToList();
                    if (documents.Count == 0)
                        documents = fax.Documents;
                    if (documents.Count == 0)
                        throw new ApiException("Fax " + fax.Id + " has no document.");

                    FaxFileInfo files = new FaxFileInfo();
                    foreach (StoredDocument document in documents)
                    {
                        string path = document.FullPath(store.Folder);
                        if (!File.Exists(path))
                            throw new ApiException("The document of fax " + fax.Id + " is no longer available.");
                        files.FaxFiles.Add(new FaxFile() { FileContents = File.ReadAllBytes(path) });
                    }
                    FaxDesc description = store.Describe(fax);
                    description.FaxFileList.Add(files);
                    rValue.Add(description);
                }
                return rValue;
            });
        }

        private static List<StoredFax> FaxesOfProduct(CloudStore store, LoginInfo login, Guid productId, List<IFaxId> faxIds)
        {
            Product product = store.RequireProduct(login, productId, UserRoleLevel.SendOnly);
            if (faxIds == null || faxIds.Count == 0)
                throw new ApiException("No fax id was given.");
            List<StoredFax> rValue = new List<StoredFax>();
            foreach (IFaxId faxId in faxIds)
            {
                StoredFax fax = store.Faxes.FirstOrDefault(i => i.Id == faxId.Id && i.ProductId == product.Id);
                if (fax == null)
                    throw new ApiException("Fax " + faxId.Id + " does not exist on fax line " + product.Name + ".");
                rValue.Add(fax);
            }
            return rValue;
        }
    }
}
