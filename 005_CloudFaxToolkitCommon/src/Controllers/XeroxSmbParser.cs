/*
 * Reads a Xerox SMB job file made of bracketed categories, each holding brace-delimited classes of
 * typed properties, and turns it into one outbound fax per distinct term number. ParseFile drives
 * the flow: parseXeroxXst builds the XeroxConfig tree, then getTermNumberFromParsedData and
 * getMapValuesFromParsedData read fields from that tree, and getAttachments scans the job file's
 * folder for numbered tif pages. Every fax gets the same attachment list instance and is built
 * from the same map values. Any exception marks the drop file as errored and discards partial
 * results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common.DAL;
using SuperCommon;

namespace CloudFaxToolkit.Common.Controllers
{
    public class XeroxSmbParser : IFileParseController
    {
        /// <summary>
        /// Returns one fax per unique term number, or null when anything fails, so callers must
        /// check for null as well as for an empty list.
        /// </summary>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> faxInfoOutbounds = new List<FaxInfoOutbound>();
            try
            {
                XeroxConfig xeroxConfig = parseXeroxXst(dropFileInfo.CurrentFullPath);

                List<string> termNumbers = getTermNumberFromParsedData(xeroxConfig);
                // Pages are looked up in the folder that holds the job file itself, not in any
                // path named inside the file.
                List<string> attachments = getAttachments(new FileInfo(dropFileInfo.CurrentFullPath).DirectoryName);
                Dictionary<string, string> mapValues = getMapValuesFromParsedData(xeroxConfig);

                //create fax info based on term number counts
                foreach (var termNumber in termNumbers)
                {
                    var newFax = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, mapValues);

                    newFax.TermNumber = termNumber;
                    // All faxes share this one List object, so changing one fax's attachment paths
                    // changes them for all of them.
                    newFax.AttachmentPaths = attachments;

                    //special case to lookup by friendly name and copy other attributes
                    var devices = DalController.DeviceGet(mapValues["DeviceName"], mapValues["DeviceIp"]);
                    // When the lookup finds devices, only the first match is used, and its name
                    // also becomes the billing code.
                    if (devices.Count > 0)
                    {
                        newFax.MfpName = devices[0].Name;
                        newFax.MfpIp = devices[0].Ip;
                        newFax.BillingCode = devices[0].Name;
                    }

                    faxInfoOutbounds.Add(newFax);
                }
            }
            catch (Exception ex)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                // The message is appended, so earlier parse notes on the drop file are kept.
                dropFileInfo.ParseInfoStr += ex.Message;
                return null;
            }
            return faxInfoOutbounds;
        }

        /// <summary>
        /// quick map of SMB values needed for matching to rules to submit
        /// </summary>
        private Dictionary<String, String> getMapValuesFromParsedData(XeroxConfig config)
        {
            var keyValues = FileParserHelper.CreateNewMapDictionary();

            // Only the first class of the "service xrx_svc_general" category is read; a missing
            // category or OutputURL property causes a NullReferenceException, which ParseFile
            // catches.
            var xrx_svc_fax = config.ConfigCategories.Where(i => i.Name == "service xrx_svc_general").FirstOrDefault();
            var outputUrl = xrx_svc_fax.ConfigClasses[0].ConfigProperties.Where(i => i.Name == "OutputURL").FirstOrDefault().Value;
            //strip to IP handle without stopping at colon          
            int urlIpStart = outputUrl.IndexOf("lpr://") + 6;
            keyValues["DeviceIp"] = outputUrl.Substring(urlIpStart, outputUrl.Length - urlIpStart - 1);

            return keyValues;
        }

        /// <summary>
        /// Collects tif files named 00000001.tif, 00000002.tif and so on, stopping at the first
        /// missing number; a gap hides later pages, and the list is empty when page 1 is absent.
        /// </summary>
        private List<string> getAttachments(string dirPath)
        {
            //list attachments in directory withthe following formatting 
            //00000001.tif, 00000002.tif, 00000003.tif
            var attachments = new List<string>();

            int counter = 1;
            var nextAttachment = dirPath + @"\" + get8DigitFileName(counter) + ".tif";
            while (File.Exists(nextAttachment))
            {
                attachments.Add(nextAttachment);
                counter++;
                nextAttachment = dirPath + @"\" + get8DigitFileName(counter) + ".tif";
            }

            return attachments;
        }

        private List<string> getTermNumberFromParsedData(XeroxConfig config)
        {
            var termNumbers = new List<string>();
            //look for the term numbers in the PhoneNumber property of the fax service
            //add if not already in list
            var xrx_svc_fax = config.ConfigCategories.Where(i => i.Name == "service xrx_svc_fax").FirstOrDefault();
            // PhoneNumber is a comma-separated list taken from the first class of the fax service
            // category; a missing category or property throws.
            var tns = xrx_svc_fax.ConfigClasses[0].ConfigProperties.Where(i => i.Name == "PhoneNumber").FirstOrDefault().Value.Split(',');
            foreach (var tn in tns)
            {
                //remove characters so just want numbers
                string tnNoChar = StringHelper.StripNonNumeric(tn);
                if (string.IsNullOrEmpty(tnNoChar)) continue;
                //strip only the last 10 digit for good tn
                if (tnNoChar.Length > 10) tnNoChar = tnNoChar.Substring(tnNoChar.Length - 10);
                if (!termNumbers.Contains(tnNoChar))
                    termNumbers.Add(tnNoChar);
            }
            return termNumbers;
        }

        /// <summary>
        /// Left-pads with zeros to eight characters, so 12 becomes "00000012"; longer numbers are
        /// returned unchanged.
        /// </summary>
        private String get8DigitFileName(int counter)
        {
            String returnValue = counter.ToString();
            while (returnValue.Length < 8) returnValue = "0" + returnValue;
            return returnValue;
        }

        /// <summary>
        /// Each category header must start in column 0 with "[", and its body runs until a line
        /// that starts with "end". Inside it, each class opens on a line containing "{" and closes
        /// on a line whose trimmed text starts with "}". If the file ends inside an open category
        /// or class, the parser throws.
        /// </summary>
        private XeroxConfig parseXeroxXst(String filePath)
        {
            XeroxConfig xeroxConfig = new XeroxConfig();
            if (!File.Exists(filePath))
                throw new Exception("Unable to find SMB file " + filePath);

            using (StreamReader sr = new StreamReader(filePath))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line.Trim()))
                        continue;

                    //look for opening of category
                    //start with "[", find "]" for name
                    if (line.IndexOf("[") != 0)
                    {
                        throw new Exception("XST message format error.");
                    }
                    int nameEnd = line.IndexOf("]");
                    if (nameEnd < 0)
                    {
                        throw new Exception("XST message format error.");
                    }
                    XeroxConfigCategory category = new XeroxConfigCategory();
                    // The name is the text between "[" and the first "]": "[service xrx_svc_fax]"
                    // has "]" at index 20, so Substring(1, 19) gives "service xrx_svc_fax".
                    category.Name = line.Substring(1, nameEnd - 1);

                    //continue with classes until 'end' of category
                    while (true)
                    {
                        line = sr.ReadLine();
                        if (line == null)
                        {
                            throw new Exception("XST message format error.");
                        }
                        if (string.IsNullOrEmpty(line.Trim()))
                            continue;

                        //check for end category
                        if (line.IndexOf("end") == 0)
                        {
                            //finish up this category and move onto the next
                            break;
                        }
                        //get class name
                        int classEnd = line.IndexOf("{");
                        if (classEnd < 0)
                        {
                            throw new Exception("XST message format error.");
                        }
                        XeroxConfigClass configClass = new XeroxConfigClass();
                        // Everything before "{" except its last character is used, then trimmed,
                        // so "description {" becomes "description".
                        configClass.Name = line.Substring(0, classEnd - 1).Trim();

                        //continue with class until reaching end of class
                        while (true)
                        {
                            line = sr.ReadLine();
                            if (line == null)
                            {
                                throw new Exception("XST message format error.");
                            }
                            if (string.IsNullOrEmpty(line.Trim()))
                                continue;

                            //check for end of class
                            if (line.Trim().IndexOf("}") == 0)
                            {
                                break;
                            }
                            //get property and add to configClasses
                            configClass.ConfigProperties.Add(getPropertyFromLine(line));
                        }

                        //finish up configClass and add to category
                        category.ConfigClasses.Add(configClass);
                    }

                    //done with this category, save it and move onto the next
                    xeroxConfig.ConfigCategories.Add(category);
                }
            }
            return xeroxConfig;
        }

        /// <summary>
        /// This tree mirrors the file layout: categories contain classes, and classes contain typed
        /// name/value properties.
        /// </summary>
        private class XeroxConfig
        {
            public List<XeroxConfigCategory> ConfigCategories { get; set; } = new List<XeroxConfigCategory>();
        }

        private class XeroxConfigCategory
        {
            public String Name { get; set; }
            public List<XeroxConfigClass> ConfigClasses { get; set; } = new List<XeroxConfigClass>();
        }

        private class XeroxConfigClass
        {
            public String Name { get; set; }
            public List<XeroxConfigProperty> ConfigProperties { get; set; } = new List<XeroxConfigProperty>();
        }

        private class XeroxConfigProperty
        {
            public String Type { get; set; }
            public String Name { get; set; }
            public String Value { get; set; }
        }

        /// <summary>
        /// Expects "type name = value;" with single spaces between type and name. For "string
        /// PhoneNumber = 5551234567;" the type is "string" and the name is "PhoneNumber". The value
        /// runs from after the first "=" and drops the line's last character, giving "5551234567".
        /// </summary>
        private XeroxConfigProperty getPropertyFromLine(String line)
        {
            XeroxConfigProperty xeroxConfigProperty = new XeroxConfigProperty();
            line = line.Trim();
            int typeEnd = line.IndexOf(" ");
            xeroxConfigProperty.Type = line.Substring(0, typeEnd).Trim();
            int nameEnd = line.IndexOf(" ", typeEnd + 1);
            xeroxConfigProperty.Name = line.Substring(typeEnd + 1, nameEnd - typeEnd - 1).Trim();
            int valueBegin = line.IndexOf("=");
            xeroxConfigProperty.Value = line.Substring(valueBegin + 1, line.Length - valueBegin - 2).Trim();
            return xeroxConfigProperty;
        }
    }
}
