/*
 * Accepts a fax-send request for the calling login, checks it, writes its attachments to disk and
 * records it as an outbound fax row. FaxSendFromLogin drives the whole flow in a fixed order: read
 * the typed request profile, check the fax line against the login's ACLs, check the attachment
 * list, normalize and check the destination number, load the print-driver configuration, build the
 * OutboundFax, save the files and insert the row. Each handled failure returns an ApiResult with a
 * false flag and a failed result object, and most messages carry the configured node name as a
 * prefix. The private checks return booleans and treat lookup or format exceptions as invalid
 * input.
 */
using SuperCommon;
using CloudFaxToolkit.SDK.Models;
using CloudFaxToolkit.WebApi.Config;
using CloudFaxToolkit.WebApi.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CloudFaxToolkit.WebApi.Common
{
    /// <summary>
    /// Handles HTTP requests for the fax api
    /// </summary>
    internal static class FaxHelper
    {
        /// <summary>
        /// Source tag passed to every LogController.LogError call in this class, so all of its log
        /// entries group under one name.
        /// </summary>
        static string controllerName = "FaxApi";

        #region Public Functions

        /// <summary>
        /// Sends fax from provided login
        /// </summary>
        /// <returns>Result containing fax send results</returns>
        internal static ApiResult<ResultFaxSendFromLogin> FaxSendFromLogin()
        {
            // Deserialize request
            CftRequestProfile<ParamsFaxSendFromLogin> cloudRequestProfile = null;
            // Any exception while reading the request profile is logged and turned into a failed
            // result, so the code below can assume cloudRequestProfile is set.
            try
            {
                cloudRequestProfile = MgtHelper.CftRequestProfileGet<ParamsFaxSendFromLogin>();
            }
            catch (Exception ex)
            {
                string errorMsg = string.Format("Error creating fax. {0}", ex.Message);
                LogController.LogError(controllerName, errorMsg);
                return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: {1}", Config.Config.NodeName, errorMsg), new ResultFaxSendFromLogin(false));
            }


            // Check for OutboundFaxInfo parameter
            OutboundFaxInfo outboundFaxInfo = cloudRequestProfile.ApiReqParameters.Parameters.OutboundFaxInfo;
            // A request without OutboundFaxInfo stops here, before any database lookup or file
            // write is attempted.
            if (outboundFaxInfo == null)
            {
                // Invalid Outbound Fax parameter
                string errorMsg = "Error creating fax. No FaxInfoOutbound parameter passed in request.";
                LogController.LogError(controllerName, string.Format("{0}: {1}", Config.Config.NodeName, errorMsg));
                return new ApiResult<ResultFaxSendFromLogin>(false, errorMsg, new ResultFaxSendFromLogin(false));
            }

            // Check for valid fax line
            if (!IsValidFaxLine(outboundFaxInfo.FaxLineId, cloudRequestProfile.CftLoginProfile.CftLogin.LoginInfo.AclList))
            {
                // Invalid fax line specified
                return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: Fax line {1} is not valid.", Config.Config.NodeName, outboundFaxInfo.FaxLineId), new ResultFaxSendFromLogin(false));
            }


            // Check for file attachments
            if (!IsValidAttachments(outboundFaxInfo.FileAttachments))
            {
                // Invalid attachment detect
                return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: Fax attachments are not valid.", Config.Config.NodeName), new ResultFaxSendFromLogin(false));
            }

            // Strip out all nonnumeric characters
            outboundFaxInfo.TermNumber = StringHelper.StripNonNumeric(outboundFaxInfo.TermNumber);

            // Get just the last 10 digits
            if (outboundFaxInfo.TermNumber.Length > 10)
                outboundFaxInfo.TermNumber = outboundFaxInfo.TermNumber.Substring(outboundFaxInfo.TermNumber.Length - 10);

            // Check for a valid term number
            if (!IsValidTermNumber(outboundFaxInfo.TermNumber))
            {
                // The number in this message is the normalized one, so "+1 (555) 123-4567" is
                // reported as 5551234567.
                return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: Fax Number {1} is not valid.", Config.Config.NodeName, outboundFaxInfo.TermNumber), new ResultFaxSendFromLogin(false));
            }

            // Stays null unless the CloudFax branch below succeeds. Every other branch returns, so
            // later steps can dereference it.
            OutboundFax outboundFax = null;

            // Build the fax for the requesting application
            OutboundFaxParameters outboundFaxParameters = null;
            // Only the CloudFax application has a build path. Any other value is logged and
            // rejected without touching disk or database.
            switch (cloudRequestProfile.ApiReqParameters.Application)
            {
                case ApiApplication.CloudFax:

                    // The print-driver configuration supplies both the enabled flag and the
                    // attachment root directory used later by CreateAttachmentFiles.
                    outboundFaxParameters = DalController.PrintDriverConfigGet();
                    // WorkerNode is stamped from this node's configuration before validation, so
                    // an empty NodeName makes the configuration check fail.
                    if (outboundFaxParameters != null) outboundFaxParameters.WorkerNode = Config.Config.NodeName;

                    // Check the configuration of the cloud fax server
                    if (!OutboundFaxParametersAreValid(outboundFaxParameters))
                    {
                        return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: Error with Server Printer Client Configuration.", Config.Config.NodeName), new ResultFaxSendFromLogin(false));
                    }

                    // Create prefax
                    try
                    {
                        // Builds the record in memory only. AttachmentPaths and CreatedUtc are
                        // filled in by the later steps, before the insert.
                        outboundFax = CreatePrintDriverFax(outboundFaxInfo, cloudRequestProfile.CftLoginProfile.CftLogin.LoginInfo.Id);
                    }
                    catch (Exception ex)
                    {
                        string errorMsg = "Error creating fax. " + ex.Message + ".";
                        LogController.LogError(controllerName, errorMsg);
                        return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: {1}", Config.Config.NodeName, errorMsg), new ResultFaxSendFromLogin(false));
                    }
                    break;
                default:
                    // Invalid source
                    LogController.LogError(controllerName, "Error - the API has not implemented code for this application source.");
                    return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: Error - the API has not implemented code for this application source.", Config.Config.NodeName), new ResultFaxSendFromLogin(false));
            }

            //  Save attachments
            try
            {
                // Files are written before the database insert, so the row is created with the
                // paths already set. outboundFaxParameters is non-null here because the
                // configuration check rejected null.
                outboundFax.AttachmentPaths = CreateAttachmentFiles(outboundFaxInfo.FileAttachments, outboundFaxParameters.AttachmentDirPath);
            }
            catch
            {
                // The exception is not inspected here. CreateAttachmentFiles has already logged
                // the directory or file that failed.
                return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: Error processing fax attachments.", Config.Config.NodeName), new ResultFaxSendFromLogin(false));
            }

            //  Insert the row into the prefax table
            try
            {
                // Set created timestamp
                outboundFax.CreatedUtc = DateTime.UtcNow;
                // The configuration is passed along with the fax, so the insert can use it
                // alongside the record.
                DalController.OutboundFaxCreate(outboundFax, outboundFaxParameters);
            }
            catch (Exception ex)
            {
                string errorMsg = "Error inserting fax into database.";
                LogController.LogError(controllerName, errorMsg + " " + ex.Message);
                return new ApiResult<ResultFaxSendFromLogin>(false, string.Format("{0}: {1}", Config.Config.NodeName, errorMsg), new ResultFaxSendFromLogin(false));
            }

            // Build our result
            return new ApiResult<ResultFaxSendFromLogin>(true, "", new ResultFaxSendFromLogin(true));
        }

        /// <summary>
        /// Gets info on outbound faxes
        /// </summary>
        /// <returns>Result containing list of outbound faxes for login</returns>
        internal static ApiResult<ResultOutboundFaxInfoListForLoginGet> OutboundFaxInfoListForLoginGet()
        {
            return null;
        }

        internal static ApiResult<ResultFaxDocumentGet> FaxDocumentGet()
        {
            return null;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Returns false when the configuration is missing, disabled, has no worker node, or has no
        /// attachment directory. Otherwise it returns true.
        /// </summary>
        private static bool OutboundFaxParametersAreValid(OutboundFaxParameters outboundFaxParameters)
        {
            bool successFlag = true;

            if (outboundFaxParameters == null)
                return false;

            if (!outboundFaxParameters.IsEnabled)
                return false;
            if (String.IsNullOrEmpty(outboundFaxParameters.WorkerNode))
                return false;
            if (String.IsNullOrEmpty(outboundFaxParameters.AttachmentDirPath))
                return false;

            return successFlag;
        }

        /// <summary>
        /// A line passes only if it exists and the login's ACL list has an entry of type CftDomain
        /// whose EntityId equals the line id. A lookup exception or a null ACL list counts as
        /// invalid.
        /// </summary>
        private static bool IsValidFaxLine(Guid faxLineId, List<CloudLoginAcl> cloudLoginACls)
        {
            bool successFlag = true;

            // Get the fax line
            FaxLine faxLine = null;
            try
            {
                faxLine = DalController.FaxLineGetById(faxLineId);
            }
            catch
            {
                return false;
            }

            // Check for existance of fax line
            if (faxLine == null)
                return false;

            // Check that the login's ACLs grant the fax line, as FaxLinesForLoginGet lists them
            if (cloudLoginACls == null || !cloudLoginACls.Exists(i => i.ACLType == ACLType.CftDomain && i.EntityId == faxLineId))
                return false;

            return successFlag;
        }

        /// <summary>
        /// Checks only that the list is present and non-empty. Per-entry problems, such as a
        /// missing name or null content, surface later in CreateAttachmentFiles.
        /// </summary>
        private static bool IsValidAttachments(List<FileAttachment> fileAttachments)
        {
            bool successFlag = true;

            // Check for null attachment refereance
            if (fileAttachments == null)
                return false;

            // Check for zero attachments
            if (fileAttachments.Count == 0)
                return false;

            return successFlag;
        }

        /// <summary>
        /// Any exception from the format check is treated as an invalid number rather than passed
        /// on to the caller.
        /// </summary>
        private static bool IsValidTermNumber(string termNumber)
        {
            bool isValidFormat = true;
            try
            {
                isValidFormat = StringHelper.CheckIsPhoneNumberValidFormat(termNumber);
            }
            catch
            {
                isValidFormat = false;
            }
            return isValidFormat;
        }

        /// <summary>
        /// Cretes the attachment files from a list of FileAttachment objects.
        /// </summary>
        /// <param name="fileAttachments"></param>
        /// <param name="attachmentDirPath"></param>
        /// <returns>List of attachment paths</returns>
        public static List<string> CreateAttachmentFiles(List<FileAttachment> fileAttachments, string attachmentDirPath)
        {
            // Build a list of the attachment paths
            List<string> attachmentPaths = new List<string>();

            // Build the full attachment directory path
            // Get the guid directory path
            Guid attachmentGuid = Guid.NewGuid();
            // Files go under root/yyyyMMdd/HH/new-guid, using local time. The fresh guid gives
            // each request its own folder, so names only need to be unique within one call.
            string attachmentDirectory = Path.Combine(attachmentDirPath, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH"), attachmentGuid.ToString());

            // Create the sub directory
            if (!Directory.Exists(attachmentDirectory))
            {
                try
                {
                    // A failure here is logged with the exception detail, then rethrown as a plain
                    // exception that omits that detail.
                    Directory.CreateDirectory(attachmentDirectory);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Unable to create fax attachment directory " + attachmentDirectory + ". " + ex.Message);
                    throw new Exception("Unable to create fax attachment directory " + attachmentDirectory + ".");
                }
            }

            // Make sure names are unique within this fax request
            var usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Write the attachments to the system
            int attachmentIndex = 0;
            // Output order matches input order, and each written file's path is added only after
            // its write succeeds.
            foreach (var fileAttachment in fileAttachments)
            {
                attachmentIndex++;
                // Write the request data to the attachment 
                string baseFileName = Path.GetFileName(fileAttachment.FileName ?? string.Empty);
                if (string.IsNullOrWhiteSpace(baseFileName))
                {
                    baseFileName = string.Format("attachment_{0}", attachmentIndex);
                }

                // Handle duplicate names by appending _1, _2, etc. before extension
                string uniqueFileName = baseFileName;
                int duplicateSuffix = 1;
                // HashSet.Add returns false on a clash, and the comparison ignores case. For the
                // names a.pdf, a.pdf, A.PDF the results are a.pdf, a_1.pdf and A_2.pdf, because
                // A_1.PDF clashes with a_1.pdf. The suffix restarts at 1 for each attachment.
                while (!usedNames.Add(uniqueFileName))
                {
                    string namePart = Path.GetFileNameWithoutExtension(baseFileName);
                    string extPart = Path.GetExtension(baseFileName);
                    uniqueFileName = string.Format("{0}_{1}{2}", namePart, duplicateSuffix, extPart);
                    duplicateSuffix++;
                }

                string attachmentPath = Path.Combine(attachmentDirectory, uniqueFileName);
                try
                {
                    // Existing files of the same name are overwritten. Null ContentData makes
                    // WriteAllBytes throw, which is logged and rethrown like any other write
                    // error.
                    File.WriteAllBytes(attachmentPath, fileAttachment.ContentData);
                    attachmentPaths.Add(attachmentPath);
                }
                catch (Exception ex)
                {
                    LogController.LogError(controllerName, "Unable to create fax attachment " + attachmentPath + ". " + ex.Message);
                    throw new Exception("Unable to create fax attachment " + attachmentPath + ".");
                }
            }

            // If a later write throws, files already written stay in the folder and the partial
            // list is never returned.
            return attachmentPaths;
        }


        /// <summary>
        /// Creates a prefax record from the outbound fax info.
        /// </summary>
        /// <param name="outboundFaxInfo"></param>
        /// <param name="cloudLoginGuid"></param>
        /// <returns></returns>
        public static OutboundFax CreatePrintDriverFax(OutboundFaxInfo outboundFaxInfo, Guid cloudLoginGuid)
        {
            // Copies the caller's request fields one to one. The caller has already normalized
            // TermNumber to at most the last ten digits.
            OutboundFax outboundFax = new OutboundFax();

            // Move request params to pre fax   
            outboundFax.TermNumber = outboundFaxInfo.TermNumber;
            outboundFax.FaxLineId = outboundFaxInfo.FaxLineId;
            outboundFax.Reference = outboundFaxInfo.Reference;
            outboundFax.JobName = outboundFaxInfo.JobName;
            outboundFax.FeedbackEmail = outboundFaxInfo.FeedbackEmail;
            outboundFax.FaxHeader = outboundFaxInfo.FaxHeader;
            outboundFax.UseCloudCoversheet = outboundFaxInfo.UseCloudCoversheet;
            outboundFax.CoverSheetFromName = outboundFaxInfo.CoverSheetFromName;
            outboundFax.CoverSheetId = outboundFaxInfo.CoverSheetId;
            outboundFax.CoverSheetMessage = outboundFaxInfo.CoverSheetMessage;
            outboundFax.CoversheetToName = outboundFaxInfo.CoversheetToName;
            outboundFax.CoversheetToFaxNumber = outboundFaxInfo.CoversheetToFaxNumber;
            outboundFax.CoversheetSubject = outboundFaxInfo.CoversheetSubject;
            outboundFax.CoversheetMergeFirstFile = outboundFaxInfo.CoversheetMergeFirstFile;
            outboundFax.CoverSheetFromCompanyName = outboundFaxInfo.CoverSheetFromCompanyName;
            outboundFax.CoverSheetFromPhoneNumber = outboundFaxInfo.CoverSheetFromPhoneNumber;
            outboundFax.CoverSheetFromFaxNumber = outboundFaxInfo.CoverSheetFromFaxNumber;
            outboundFax.CoversheetToCompanyName = outboundFaxInfo.CoversheetToCompanyName;
            outboundFax.CoversheetToPhoneNumber = outboundFaxInfo.CoversheetToPhoneNumber;
            outboundFax.Custom1 = outboundFaxInfo.Custom1;
            outboundFax.Custom2 = outboundFaxInfo.Custom2;
            outboundFax.Custom3 = outboundFaxInfo.Custom3;
            outboundFax.Custom4 = outboundFaxInfo.Custom4;
            outboundFax.Custom5 = outboundFaxInfo.Custom5;
            outboundFax.Custom6 = outboundFaxInfo.Custom6;
            outboundFax.Custom7 = outboundFaxInfo.Custom7;
            outboundFax.Custom8 = outboundFaxInfo.Custom8;
            outboundFax.Custom9 = outboundFaxInfo.Custom9;
            outboundFax.Custom10 = outboundFaxInfo.Custom10;

            // Add new properties
            outboundFax.Id = Guid.NewGuid();
            outboundFax.SourceId = Guid.Empty;
            outboundFax.SourceType = CftFaxSourceType.PrintDriver;
            outboundFax.CloudLoginId = cloudLoginGuid;

            return outboundFax;
        }

        #endregion
    }
}
