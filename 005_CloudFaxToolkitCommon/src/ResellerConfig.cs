/*
 * Loads and saves the ResellerConfig.xml file in the executing assembly's folder through
 * XmlSerializationHelper. It also carries the branding, endpoint and support strings that the file
 * stores.
 */
using SELVILOR.SDK.Common;
using System;
using System.IO;
using System.Reflection;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class ResellerConfig
    {
        /// <summary>
        /// Any failure, such as a missing or unreadable file, returns null, so callers must handle
        /// a null result.
        /// </summary>
        public static ResellerConfig LoadResellerConfig()
        {
            try
            {
                string fileName = "ResellerConfig.xml";
                // The path depends on where the running assembly is located, not on the current
                // working directory.
                string TargetFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string xmlDest = Path.Combine(TargetFolder, fileName);
                return XmlSerializationHelper.LoadFromDisk<ResellerConfig>(xmlDest, null, null, false, false, null, true);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes to the same path that LoadResellerConfig reads from. Any exception is swallowed,
        /// so the caller gets no sign that saving failed.
        /// </summary>
        public static void SaveResellerConfig(ResellerConfig cfg)
        {
            try
            {
                string fileName = "ResellerConfig.xml";
                string TargetFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string xmlDest = Path.Combine(TargetFolder, fileName);
                XmlSerializationHelper.SaveToDisk(cfg, xmlDest, true, null, "", true, false, false, null, true, false, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every string starts empty, so a newly constructed instance has no null properties.
        /// </summary>
        public string ApplicationName { get; set; } = "";
        public string DefaultEndpointUrl { get; set; } = "";
        public string DefaultEndpointEncoding { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string CompanyUrl { get; set; } = "";
        public string CompanyPhone { get; set; } = "";
        public string SupportPhone { get; set; } = "";
        public string SupportEmail { get; set; } = "";
        public string CftUrl { get; set; } = "";
        public string HomePortalUrl { get; set; } = "";
    }
}
