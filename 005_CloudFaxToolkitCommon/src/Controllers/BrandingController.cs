/*
 * Loads branding for one brand once per process. It reads the reseller config, logo and icon from
 * a Brand folder beside the executing assembly, points the SDK's REST template at the configured
 * endpoint, and asks the SDK for the branded app info. The update URL and the app and database
 * version strings are derived from that info. Each step sits in its own empty catch, so a missing
 * file or a failed call just leaves the matching properties unset, and the later steps still run.
 */
using CloudFaxToolkit.Common.DAL;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class BrandingController
    {
        private static bool _isInit = false;

        public static ResellerConfig CompanyConfig { get; set; }
        public static Image CompanyLogo { get; set; }
        public static Icon ApplicationIcon { get; set; }
        public static BrandedAppInfo BrandInfo { get; set; }
        public static string CurrentAppVersion { get; set; }
        public static string CurrentDbVersion { get; set; }
        public static string EndpointUrl { get; set; }
        public static string EndpointEncoding { get; set; }
        public static string UpdateUrl { get; set; }

        public static void Init(string brandName)
        {
            // The flag is set at the end whatever happened, so a second call does nothing even if
            // every step failed; nothing is retried.
            if (!_isInit)
            {
                string currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                //Load the Company.xml file with our reseller info.
                try
                {
                    CompanyConfig = XmlSerializationHelper.LoadFromDisk<ResellerConfig>(currentFolder + "\\Brand\\Company.xml");
                    if (CompanyConfig != null)
                    {
                        EndpointUrl = CompanyConfig.DefaultEndpointUrl;
                        EndpointEncoding = CompanyConfig.DefaultEndpointEncoding;
                    }
                }
                catch { }

                //Load our custom Brand for the logo
                try
                {
                    CompanyLogo = Image.FromFile(currentFolder + "\\Brand\\CompanyLogo.png");
                }
                catch { }

                //Load our custom Brand for the icon
                try
                {
                    ApplicationIcon = Icon.ExtractAssociatedIcon(currentFolder + "\\Brand\\CompanyIcon.ico");
                }
                catch { }
                   
                //Get the Branded App Info
                try
                {
                    // The template is rewritten only when Company.xml loaded; otherwise
                    // GetBrandedAppInfo runs with whatever template the SDK already holds. The
                    // "{0}" slot is left in the string as is.
                    if (CompanyConfig != null)
                        SELVILOR.SDK.Mgt.SetupInterface.RestUrlTemplate = CompanyConfig.DefaultEndpointUrl + "/REST/{0}/" + CompanyConfig.DefaultEndpointEncoding;

                    ApiResult<BrandedAppInfo> aResult = SetupInterface.GetBrandedAppInfo("CFT", brandName);
                    if(aResult.Success)
                    {
                        BrandInfo = aResult.Result;
                        UpdateUrl = BrandInfo.UpdateUrl;

                        //The db and app versions both come out of the Client versioning.
                        //For the app, Major.Minor becomes the version
                        //For the database, Build.Revision becomes the version
                        Version clientVersion = new Version(BrandInfo.CurrentVersion);
                        CurrentAppVersion = clientVersion.Major.ToString() + "." + clientVersion.Minor.ToString();
                        CurrentDbVersion = clientVersion.Build.ToString() + "." + clientVersion.Revision.ToString();                        
                    }
                }
                catch { }
                    
                _isInit = true;
            }
        }
    }
}
