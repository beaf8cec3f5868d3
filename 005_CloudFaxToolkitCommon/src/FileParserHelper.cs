/*
 * Builds an outbound fax record for a dropped file from the drop folder's configuration and values
 * pulled from the file, and also checks FCL faxes and scans text for marked-up merge fields.
 * CreateFaxFromConfiguration first resolves up to four lookup records: a table mapping's fax
 * config, a device, a login and a product. Each is fetched only when some source-type setting on
 * the folder asks for it. It then passes them to the private set functions, which each start from
 * the folder's own FaxConfig and override it from the chosen source. Those functions run in a
 * fixed order because later ones read fields that earlier ones wrote on the fax.
 */
using System;
using System.Collections.Generic;
using SELVILOR.SDK;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Models;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.Common 
{
    public static class FileParserHelper 
    {
        /// <summary>
        /// A static initializer, so the config lookup runs once, when the class is first touched;
        /// an exception there surfaces as a TypeInitializationException on any member of the class.
        /// </summary>
        private static string apiUsername = DalController.ConfigGet().WfApiUser;
                
        /// <summary>
        /// Returns the five keys that CreateFaxFromConfiguration reads, all set to null, for the
        /// parser to fill in. Starting from this shape matters because mapValues["..."] throws
        /// KeyNotFoundException on a missing key, while a null value is passed on to the lookups
        /// or, for TableMapField, skips that lookup.
        /// </summary>
        public static Dictionary<string, string> CreateNewMapDictionary()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("TableMapField", null);
            dic.Add("DeviceName", null);
            dic.Add("DeviceIp", null);
            dic.Add("ApiLoginField", null);
            dic.Add("FaxLineField", null);

            return dic;            
        }

        /// <summary>
        /// Returns a populated FaxInfoOutbound with a new FaxId and UTC creation time. A lookup
        /// that finds several rows keeps the first, and one that finds none leaves its mapped value
        /// null, so the set functions keep the folder default for that item.
        /// </summary>
        public static FaxInfoOutbound CreateFaxFromConfiguration(DropFileInfo dropFileInfo, Dictionary<string,string> mapValues)
        {
            //Get folder config for this drop path
            DropFolderConfig dfc = dropFileInfo.SourceFolderConfig;

            //empty fax info
            FaxInfoOutbound fax = new FaxInfoOutbound();
            
            //things to get
            Device mappedDevice = null;
            FaxConfigOutbound mappedFaxConfig = null;
            LoginInfo mappedLoginInfo = null;
            Product mappedProductConfig = null;

            fax.FaxId = Guid.NewGuid();
            fax.CreatedUtc = DateTime.UtcNow;

            //get the mapped LOGIN INFO and MAPPED DEVICE INFO if needed
            if ((dfc.WfUserSourceType == LoginConfigSource.MapToTable 
                || dfc.ProductSourceType == ProductConfigSource.MapToTable
                || dfc.FaxParamSourceType == FaxParamSource.MapToTable
                || dfc.CoversheetSourceType == CoversheetConfigSource.MapToTable
                || dfc.CoversheetParamSourceType == CoversheetDataConfigSource.MapToTable
                || dfc.FeedbackEmailSourceType == FeedbackEmailSource.MapToTable)
                && mapValues["TableMapField"] != null)
            {
                // Runs only when some setting maps to the table and the file supplied a
                // TableMapField value; the one mapping record supplies the whole FaxConfigOutbound
                // that every MapToTable branch below reads.
                FaxConfigOutboundMapping mappedConfigOutboundMapping = DalController.FaxConfigOutboundMappingGetByMappingValue(mapValues["TableMapField"]);
                if (mappedConfigOutboundMapping != null)
                    mappedFaxConfig = mappedConfigOutboundMapping.FaxConfig;
            }

            if ((dfc.WfUserSourceType == LoginConfigSource.MapToDevice 
                    || dfc.ProductSourceType == ProductConfigSource.MapToDevice
                    || dfc.FaxParamSourceType == FaxParamSource.MapToDevice
                    || dfc.CoversheetSourceType == CoversheetConfigSource.MapToDevice
                    || dfc.CoversheetParamSourceType == CoversheetDataConfigSource.MapToDevice)
                || dfc.FeedbackEmailSourceType == FeedbackEmailSource.MapToDevice)
            {
                // Matches on both DeviceName and DeviceIp from the file; unlike the table lookup,
                // this one runs even when those values are null.
                List<Device> l = DalController.DeviceGet(mapValues["DeviceName"], mapValues["DeviceIp"]);
                if (l.Count > 0)
                    mappedDevice = l[0];
            }

            if (dfc.WfUserSourceType == LoginConfigSource.MapToLogin)
            {
                // The folder's LoginConfigMapField names which login field is matched against the
                // file's ApiLoginField value.
                List<LoginInfo> l = DalController.LoginInfoGetByFilter(dfc.LoginConfigMapField, mapValues["ApiLoginField"]);
                if (l.Count > 0)
                    mappedLoginInfo = l[0];
            }

            if (dfc.ProductSourceType == ProductConfigSource.MapToFaxLine)
            {
                // Matches products whose ProductConfigMapField equals the file's FaxLineField,
                // using the "=" operator.
                List<Product> l = DalController.ProductGetByFilter(dfc.ProductConfigMapField, mapValues["FaxLineField"], "=");
                if (l.Count > 0)
                    mappedProductConfig = l[0];
            }

            //fax LOGIN
            setFaxLogin(fax, dfc, mappedDevice, mappedLoginInfo, mappedFaxConfig);

            //If EITHER condition is satisfied, we need LoginInfo
            if ((dfc.ProductSourceType == ProductConfigSource.LoginDefault || dfc.CoversheetSourceType == CoversheetConfigSource.LoginDefault || dfc.FeedbackEmailSourceType == FeedbackEmailSource.LoginEmail) && mappedLoginInfo == null && dfc.WfUserSourceType != LoginConfigSource.None)
            {
                // Loads the login when a later step needs it but no MapToLogin lookup ran, using
                // the WfUserId that setFaxLogin just wrote, which is why setFaxLogin runs first.
                // The None guard matters because that case sets WfUserId to Guid.Empty, leaving
                // nothing to look up.
                mappedLoginInfo = DalController.LoginInfoGetById(fax.WfUserId);                
            }

            //fax product
            setFaxProduct(fax, dfc, mappedProductConfig , mappedLoginInfo, mappedDevice, mappedFaxConfig);
            //set fax coversheet
            setFaxCoversheet(fax, dfc, mappedDevice, mappedFaxConfig , mappedLoginInfo);
                        //fax coversheet data
            setFaxCoversheetParams(fax, dfc, mappedDevice, mappedFaxConfig);
            //set fax params
            setFaxParameters(fax, dfc, mappedDevice, mappedFaxConfig);

            //set feedback email
            setFeedbackEmail(fax, dfc, mappedDevice, mappedFaxConfig , mappedLoginInfo);            

            // Source metadata and GetResult are copied last; none of the set functions read them.
            AssignDropFileInfoPropertiesToFax(fax, dropFileInfo);
            AssignDropConfigPropertiesToFax(fax, dfc);

            return fax;
        }

        #region fax "set" functions
        /// <summary>
        /// Picks the product from the source named by ProductSourceType, starting from the folder
        /// default. It must run before setFaxCoversheet, whose FaxLineDefault case reads
        /// fax.WfProductId.
        /// </summary>
        private static void setFaxProduct(FaxInfoOutbound fax, DropFolderConfig dfc, Product mappedProduct, LoginInfo mappedLoginInfo, Device mappedDevice, FaxConfigOutbound mappedFaxConfigOutbound)
        {
            fax.WfProductId = dfc.FaxConfig.WfProductId; //default value to start

            switch (dfc.ProductSourceType)
            {
                case ProductConfigSource.FolderDefault:
                    //do nothing - default value is fine.
                    break;
                case ProductConfigSource.LoginDefault:
                    //login exists - get its default product
                    if (mappedLoginInfo != null)
                        fax.WfProductId = mappedLoginInfo.DefaultProductId;
                    break;
                case ProductConfigSource.MapToFaxLine:
                    //we have a mapped product - use its value
                    if (mappedProduct != null)
                        fax.WfProductId = mappedProduct.Id;
                    break;
                case ProductConfigSource.MapToDevice:
                    //we have a mapped device - use its product
                    if (mappedDevice != null)
                        fax.WfProductId = mappedDevice.FaxConfigOutbound.WfProductId;
                    break;
                case ProductConfigSource.MapToTable:
                    if (mappedFaxConfigOutbound != null)
                        fax.WfProductId = mappedFaxConfigOutbound.WfProductId;
                    break;
            }

            // A source that yields Guid.Empty falls back to the folder product; for example,
            // LoginDefault with a login whose DefaultProductId is empty ends with
            // dfc.FaxConfig.WfProductId.
            if(fax.WfProductId == System.Guid.Empty)
                fax.WfProductId = dfc.FaxConfig.WfProductId; //if not assigned, set default again
        }

        /// <summary>
        /// Sets WfUserId from the source named by WfUserSourceType. Unlike the product, an empty id
        /// from a mapped record is kept, and None clears the id, which later stops the login lookup
        /// in CreateFaxFromConfiguration.
        /// </summary>
        private static void setFaxLogin(FaxInfoOutbound fax, DropFolderConfig dfc, Device mappedDevice, LoginInfo mappedLoginInfo, FaxConfigOutbound mappedFaxConfig)
        {
            fax.WfUserId = dfc.FaxConfig.WfUserId; //default login

            switch (dfc.WfUserSourceType)
            {
                case LoginConfigSource.None:
                    fax.WfUserId = System.Guid.Empty;
                    break;
                case LoginConfigSource.FolderDefault:
                    //do nothing, assigned at beginning
                    break;
                case LoginConfigSource.MapToDevice:
                    if (mappedDevice != null) //we have a mapped device
                        fax.WfUserId = mappedDevice.FaxConfigOutbound.WfUserId;
                    break;
                    
                case LoginConfigSource.MapToLogin:
                    //we have a mapped login record
                    if (mappedLoginInfo != null)
                        fax.WfUserId = mappedLoginInfo.Id;
                    break;
                case LoginConfigSource.MapToTable:
                    if ( mappedFaxConfig != null)
                        fax.WfUserId = mappedFaxConfig.WfUserId;
                    break;
            }                        
        }

        /// <summary>
        /// Decides whether a coversheet is used and which one. Every listed case except None turns
        /// UseCoversheet on, and the device, table and login cases fall back to the folder
        /// coversheet when their record is missing.
        /// </summary>
        private static void setFaxCoversheet(FaxInfoOutbound fax, DropFolderConfig dfc, Device mappedDevice, FaxConfigOutbound mappedFaxConfig , LoginInfo mappedLoginInfo)
        {
            switch (dfc.CoversheetSourceType)
            {
                case CoversheetConfigSource.None:
                    fax.UseCoversheet = false;
                    fax.WfCoversheetId = System.Guid.Empty;
                    break;
                case CoversheetConfigSource.FolderDefault:
                    fax.UseCoversheet = true;
                    fax.WfCoversheetId = dfc.FaxConfig.WfCoversheetId;
                    break;
                case CoversheetConfigSource.FaxLineDefault:
                    fax.UseCoversheet = true;
                    // Reads the default cover page of the product already chosen by setFaxProduct,
                    // which is why that call comes first.
                    fax.WfCoversheetId = DalController.ProductGetById(fax.WfProductId).DefaultCoverPageId;
                    break;

                case CoversheetConfigSource.MapToDevice:
                    fax.UseCoversheet = true;
                    if (mappedDevice != null) //we have a mapped device
                        fax.WfCoversheetId = mappedDevice.FaxConfigOutbound.WfCoversheetId;
                    else
                        fax.WfCoversheetId = dfc.FaxConfig.WfCoversheetId;
                    break;

                case CoversheetConfigSource.MapToTable:

                    fax.UseCoversheet = true;
                    //if we have a mapped fax config use its coversheet
                    if (mappedFaxConfig != null)
                        fax.WfCoversheetId = mappedFaxConfig.WfCoversheetId;
                    else
                        fax.WfCoversheetId = dfc.FaxConfig.WfCoversheetId;
                    break;

                case CoversheetConfigSource.LoginDefault:
                    fax.UseCoversheet = true;
                    if (mappedLoginInfo != null)
                        fax.WfCoversheetId = mappedLoginInfo.DefaultCoverPageId;
                    else
                        fax.WfCoversheetId = dfc.FaxConfig.WfCoversheetId;
                    break;

            }
                        
            // When a coversheet is wanted but none resolved, for example a login whose
            // DefaultCoverPageId is empty, the folder coversheet is used. If the folder also has
            // none, UseWFDefaultCoversheet is set; this method only ever sets that flag and never
            // clears it.
            if (fax.UseCoversheet && fax.WfCoversheetId == System.Guid.Empty)
            {
                if (dfc.FaxConfig.WfCoversheetId == System.Guid.Empty)
                    fax.UseWFDefaultCoversheet = true;
                else
                    fax.WfCoversheetId = dfc.FaxConfig.WfCoversheetId;
            }

        }

        /// <summary>
        /// Copies every coversheet text field from one FaxConfigOutbound chosen by
        /// CoversheetParamSourceType, so the fields never mix sources. Unlisted source types, and
        /// mapped sources whose record was not found, keep the folder config, while None copies
        /// from a freshly constructed config.
        /// </summary>
        private static void setFaxCoversheetParams(FaxInfoOutbound fax, DropFolderConfig dfc, Device mappedDevice, FaxConfigOutbound mappedFaxConfig)
        {           
            FaxConfigOutbound fc = dfc.FaxConfig; //default start with folder config

            switch (dfc.CoversheetParamSourceType)
            {
                case CoversheetDataConfigSource.None:
                    fc = new FaxConfigOutbound();
                    break;
                case CoversheetDataConfigSource.MapToDevice:
                    if (mappedDevice != null) //we have a mapped device
                        fc = mappedDevice.FaxConfigOutbound;
                    break;
                
                case CoversheetDataConfigSource.MapToTable:                   
                    //if we have a mapped fax config use it
                    if (mappedFaxConfig != null)
                        fc = mappedFaxConfig;
                    break;
            }

            fax.CoversheetFrom = fc.CoversheetFrom;
            fax.CoversheetTo = fc.CoversheetTo;
            fax.CoversheetToCompany = fc.CoversheetToCompany;
            fax.CoversheetToFax = fc.CoversheetToFax;
            fax.CoversheetToPhone = fc.CoversheetToPhone;
            fax.CoversheetFromCompany = fc.CoversheetFromCompany;
            fax.CoversheetFromFax = fc.CoversheetFromFax;
            fax.CoversheetFromPhone = fc.CoversheetFromPhone;
            fax.CoversheetMessage = fc.CoversheetMessage;
            fax.CoversheetMergeFirstFile = fc.CoversheetMergeFirstFile;            
        }

        /// <summary>
        /// Starts from the folder email and overrides it per FeedbackEmailSource, with None giving
        /// an empty string rather than null. LoginEmail relies on the login loaded in
        /// CreateFaxFromConfiguration, which happens only when WfUserSourceType is not None, so
        /// otherwise the folder email stays.
        /// </summary>
        private static void setFeedbackEmail(FaxInfoOutbound fax, DropFolderConfig dfc, Device mappedDevice, FaxConfigOutbound mappedFaxConfig , LoginInfo mappedLoginInfo)
        {                      
            fax.FeedbackEmail = dfc.FaxConfig.FeedbackEmail;

            switch (dfc.FeedbackEmailSourceType)
            {
                case FeedbackEmailSource.None:
                    fax.FeedbackEmail = "";
                    break;
                case FeedbackEmailSource.FolderDefault:
                    break;
                case FeedbackEmailSource.MapToDevice:
                    if (mappedDevice != null) //we have a mapped device
                        fax.FeedbackEmail = mappedDevice.FaxConfigOutbound.FeedbackEmail;
                    break;

                case FeedbackEmailSource.MapToTable:
                    //if we have a mapped fax config use its feedback email
                    if (mappedFaxConfig != null)
                        fax.FeedbackEmail = mappedFaxConfig.FeedbackEmail;
                    break;
                case FeedbackEmailSource.LoginEmail:
                    if (mappedLoginInfo != null)
                        fax.FeedbackEmail = mappedLoginInfo.Contact.Email;
                    break;
            }           
        }        

        /// <summary>
        /// Uses the same single-source pattern as setFaxCoversheetParams, here for the originating
        /// number, CSID, header, job name, billing code, callback URL and sender name.
        /// </summary>
        private static void setFaxParameters(FaxInfoOutbound fax, DropFolderConfig dfc, Device mappedDevice, FaxConfigOutbound mappedFaxConfig)
        {
            FaxConfigOutbound fc = dfc.FaxConfig; //default start with folder config

            switch (dfc.FaxParamSourceType)
            {
                case FaxParamSource.None:
                    fc = new FaxConfigOutbound();
                    break;
                case FaxParamSource.MapToDevice:
                    if (mappedDevice != null) //we have a mapped device
                        fc = mappedDevice.FaxConfigOutbound;
                    break;
                
                case FaxParamSource.MapToTable:                    
                    //if we have a mapped fax config use it
                    if (mappedFaxConfig != null)
                        fc = mappedFaxConfig;
                    break;

            }

            fax.OrigNumber = fc.OrigNumber;
            fax.OrigCsid = fc.OrigCsid;
            fax.Header = fc.Header;
            fax.JobName = fc.JobName;
            fax.BillingCode = fc.BillingCode;
            fax.CallBackUrl = fc.CallBackUrl;
            fax.FromName = fc.FromName;
        }

        /// <summary>
        /// Records where the fax came from: node claim, drop record id, original path, and a source
        /// type translated from the processor that parsed the file. A ParseFileType not in the
        /// switch leaves SourceType unchanged.
        /// </summary>
        public static void AssignDropFileInfoPropertiesToFax(FaxInfoOutbound faxInfo, DropFileInfo dropInfo)
        {
            faxInfo.CreationNode = dropInfo.NodeClaim;
            faxInfo.SourceId = dropInfo.Id;
            switch (dropInfo.ParseFileType)
            {
                case ProcessorType.DotFaxFileProcessor:
                    faxInfo.SourceType = FaxSourceType.DropDotFax;
                    break;
                case ProcessorType.EmailFileProcessor:
                    faxInfo.SourceType = FaxSourceType.DropEmail;
                    break;
                case ProcessorType.FclFileProcessor:
                    faxInfo.SourceType = FaxSourceType.DropFCL;
                    break;
                case ProcessorType.SimpleFileProcessor:
                    faxInfo.SourceType = FaxSourceType.DropSimple;
                    break;
                case ProcessorType.CtlFileProcessor:
                    faxInfo.SourceType = FaxSourceType.DropCTL;
                    break;
                case ProcessorType.CsvFileProcessor:
                    faxInfo.SourceType = FaxSourceType.DropCsv;
                    break;
            }
            faxInfo.Source = dropInfo.OriginalFullPath;
        }


        public static void AssignDropConfigPropertiesToFax(FaxInfoOutbound faxInfo, DropFolderConfig dfc)
        {
            faxInfo.GetResult = dfc.GetResult;
        }

        #endregion fax "set" functions
        
        

        #region validator functions
        /// <summary>
        /// Checks an FCL fax for a terminating number and at least one attachment. Both checks
        /// always run, so when both fail the result is false and errorMessage holds only the later
        /// attachment message.
        /// </summary>
        public static bool isValidFclFax(FaxInfoOutbound faxInfoOutbound, out string errorMessage)
        {
            bool isValid = true;
            errorMessage = "";

            if (string.IsNullOrEmpty(faxInfoOutbound.TermNumber))
            {
                errorMessage = "No TermNumber exists.";
                isValid = false;
            }

            if (faxInfoOutbound.AttachmentPaths.Count == 0)
            {
                errorMessage = "No attachments on fax.";
                isValid = false;
            }


            return isValid;

        }
        #endregion validators

        #region generic fax parsing functions
        /// <summary>
        /// Returns the text between each start marker and the next end marker, in order of
        /// appearance, taken from one character after the start index. For example, "Dear {name},
        /// re {ref}" with "{" and "}" gives ["name", "ref"].
        /// </summary>
        public static List<string> GetMergeFields(string contents, string markupStartString, string markupEndString)
        {
			List<string> mf = new List<string>();
			int searchIndex = 0;
			int startIndex = 0;
			int endIndex = 0;
			bool done = false;

			while (!done)
			{
				startIndex = contents.IndexOf(markupStartString, searchIndex);
				// Searching from one past the start stops identical markers such as "#name#" from
				// matching the same character. When no start is found, startIndex is -1 and this
				// search runs from 0, but the check below still ends the loop.
				endIndex = contents.IndexOf(markupEndString, startIndex + 1);
				// A start marker with no end marker after it makes endIndex -1, which also ends
				// scanning.
				if (startIndex >= 0 && endIndex >= startIndex)
				{
					string s = contents.Substring(startIndex + 1, endIndex - startIndex - 1);
					mf.Add(s);
					// The next search resumes after the end marker, so it works when both markers are
					// the same character.
					searchIndex = endIndex + markupEndString.Length;
				}
				else
				{
					done = true;
				}
			}

			return mf;
        }
        #endregion generic fax parsing functions
    }    
}
