/*
 * Turns a raw print job into one outbound fax by reading the job's INI file. parsePrinterIni turns
 * the file into categories of name/value properties. determineMapValues picks out the mapped
 * values that FileParserHelper needs to build the fax from the drop folder configuration.
 * mapConfigToParameters then copies attachment paths and the other mapped fields onto that fax.
 * Each mapping in the drop folder's ParameterMappings names an INI key as "Category.Property".
 * Failures are reported through the DropFileInfo's ParseProcessStatus and ParseInfoStr rather than
 * thrown.
 */
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SELVILOR.SDK.Common;
using SuperCommon;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Converts a raw file from the drop folder into a processable FaxInfo.
    /// </summary>
    public class CftPrinterProcessor : IFileParseController
    {
        /// <summary>
        /// One INI line split at its first equals sign, with both parts trimmed.
        /// </summary>
        private class PrinterConfigProperty
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// One bracketed section and the properties read under it, in file order; duplicate section
        /// or property names are all kept as separate entries.
        /// </summary>
        private class PrinterConfigCategory
        {
            public string Name { get; set; }
            public List<PrinterConfigProperty> ConfigProperties { get; set; } = new List<PrinterConfigProperty>();
        }

        private class PrinterIniConfig
        {
            public List<PrinterConfigCategory> ConfigCategories { get; set; } = new List<PrinterConfigCategory>();
        }

        /// <summary>
        /// Called by the Drop File Watcher process to convert the Raw Print Job info into one or more queued FaxInfo to send.
        /// </summary>
        /// <param name="dropFileInfo">Drop file info, containing the file path and its drop folder config.</param>
        /// <returns>The list of FaxInfo for the DropFileWatcher to queue for upload.</returns>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            // An exception in any of the four steps sets the error status, appends the message and
            // returns null. The steps must run in this order: the map values feed fax creation,
            // and the fax must exist before INI fields are copied onto it.
            List<FaxInfoOutbound> returnList = new List<FaxInfoOutbound>();
            FaxInfoOutbound faxInfo = null;

            try
            {
                PrinterIniConfig printJobConfig = parsePrinterIni(dropFileInfo.CurrentFullPath);
                Dictionary<string, string> mapValues = determineMapValues(dropFileInfo.SourceFolderConfig, printJobConfig, dropFileInfo);
                faxInfo = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, mapValues);
                // This step catches its own exceptions, so the fax is still returned after a
                // failure there; callers must check ParseProcessStatus.
                mapConfigToParameters(printJobConfig, dropFileInfo, faxInfo, dropFileInfo.SourceFolderConfig);
            }
            catch (Exception e)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr += e.Message;
                return null;
            }

            returnList.Add(faxInfo);
            return returnList;
        }

        /// <summary>
        /// Translates simple ini file into usable config objects.
        /// </summary>
        /// <param name="filePath">Path of the raw job's ini file.</param>
        /// <returns></returns>
        private PrinterIniConfig parsePrinterIni(string filePath)
        {
            PrinterIniConfig pic = new PrinterIniConfig();

            if (!File.Exists(filePath))
                throw new Exception("Unable to find INI file " + filePath);

            using (StreamReader reader = new StreamReader(filePath))
            {
                string line = "";
                // The outer loop reads until it holds a section header; a header already left in
                // line by the inner loop is reused instead of reading past it. Blank lines are
                // skipped.
                while (line != null)
                {
                    //Keep reading till we hit a category: [someCat]
                    if (line.Trim().IndexOf("[") != 0)
                        line = reader.ReadLine();

                    if (line == null)
                        break;

                    if (string.IsNullOrEmpty(line.Trim()))
                        continue;

                    // A non-blank line outside any section is a format error. So is a header with
                    // leading spaces, since the trimmed check above passes but this untrimmed one
                    // does not.
                    if (line.IndexOf("[") != 0)
                    {
                        throw new Exception("INI format error.");
                    }

                    int endIndex = line.IndexOf("]");
                    if (endIndex < 0)
                    {
                        throw new Exception("INI format error.");
                    }

                    PrinterConfigCategory pcc = new PrinterConfigCategory();
                    // Example: "[TIFF]" gives endIndex 5 and the name "TIFF"; any text after the
                    // closing bracket is ignored.
                    pcc.Name = line.Substring(1, endIndex - 1);

                    // Reads properties until end of file or the next header; a header with no
                    // properties still yields an empty category.
                    while (true)
                    {
                        line = reader.ReadLine();

                        if (line == null)
                            break;

                        if (string.IsNullOrEmpty(line.Trim()))
                            continue;

                        if (line.Trim().IndexOf("[") == 0) //done with this category. Go back up and start next category.
                            break;

                        pcc.ConfigProperties.Add(getPropertyFromLine(line));
                    }

                    pic.ConfigCategories.Add(pcc);
                }
            }

            return pic;
        }

        /// <summary>
        /// Example: "File0 = a.tif" gives Name "File0" and Value "a.tif". The split is at the first
        /// '=', so later '=' signs stay in the value. A line with no '=' makes Substring throw,
        /// which fails the whole parse.
        /// </summary>
        private PrinterConfigProperty getPropertyFromLine(string line)
        {
            PrinterConfigProperty pcp = new PrinterConfigProperty();
            line = line.Trim();
            int equalsIndex = line.IndexOf("=");
            pcp.Name = line.Substring(0, equalsIndex).Trim();
            pcp.Value = line.Substring(equalsIndex + 1, line.Length - equalsIndex - 1).Trim();
            return pcp;
        }

        /// <summary>
        /// Uses the given mapping to set values directly from the job's ini file
        /// </summary>
        /// <param name="dfc">The Drop Folder Config to use for parameter mapping</param>
        /// <param name="printJobConfig">The job's ini file, as an object</param>
        /// <returns></returns>
        private Dictionary<string, string> determineMapValues(DropFolderConfig dfc, PrinterIniConfig printJobConfig, DropFileInfo dropFileInfo)
        {
            //We'll need to pass these map values to the FaxInfo, to satisfy the required values.
            Dictionary<string, string> mapOverrides = FileParserHelper.CreateNewMapDictionary();

            // Every property is checked against every mapping. Only the five target names listed
            // below are taken; other targets are handled by mapConfigToParameters. When several
            // properties map to the same target, the last one in file order wins.
            foreach (PrinterConfigCategory category in printJobConfig.ConfigCategories)
            {
                string categoryName = category.Name;
                foreach (PrinterConfigProperty property in category.ConfigProperties)
                {
                    string propertyName = property.Name;

                    foreach (ParseParameterMapping ppm in dfc.ParameterMappings)
                    {
                        //split ini Parameter - "config.name"
                        int splitIndex = ppm.ParseParameter.IndexOf('.');
                        // The split is at the first '.', so "Job.Fax.Number" means category "Job"
                        // and property "Fax.Number". A mapping with no '.' makes Substring throw
                        // and the fax is not created. Names are matched case-sensitively.
                        string splitCategory = ppm.ParseParameter.Substring(0, splitIndex);
                        string splitProperty = ppm.ParseParameter.Substring(splitIndex + 1, ppm.ParseParameter.Length - splitIndex - 1);

                        if (categoryName == splitCategory && propertyName == splitProperty)
                        {
                            switch (ppm.PrireniaParameter)
                            {
                                case "TableMapField":
                                case "DeviceName":
                                case "DeviceIp":
                                case "ApiLoginField":
                                case "FaxLineField":
                                    mapOverrides[ppm.PrireniaParameter] = property.Value;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            
            return mapOverrides;
        }

        private void mapConfigToParameters(PrinterIniConfig printJobConfig, DropFileInfo dropFileInfo, FaxInfoOutbound faxInfo, DropFolderConfig dropConfig)
        {
            try
            {
                // Attachment capture runs for every property, independent of the mappings.
                foreach (PrinterConfigCategory category in printJobConfig.ConfigCategories)
                {
                    string categoryName = category.Name;
                    foreach (PrinterConfigProperty property in category.ConfigProperties)
                    {
                        //Save of any attachment entries by their full file path value.
                        switch (categoryName)
                        {
                            case "TIFF":
                            case "BMP":
                            case "EMF":
                            case "JPEG":
                            case "PDF":
                            case "PNG":
                            case "RAW":
                            case "TXT":
                                // Only properties in these categories whose name starts with
                                // "File" are attachments. If the listed path is missing but a file
                                // of the same name exists in the drop folder, that copy is used;
                                // otherwise the listed path is added as is.
                                if (property.Name.IndexOf("File") == 0)
                                {
                                    string fullPath = property.Value;
                                    string backupPath = Path.Combine(dropConfig.DropPath.FullPath, new FileInfo(fullPath).Name);

                                    //The given file path doesn't exist...Let's try a sibling path in the drop folder. 
                                    if (!File.Exists(fullPath) && File.Exists(backupPath))
                                        fullPath = backupPath;

                                    faxInfo.AttachmentPaths.Add(fullPath);
                                }
                                break;
                            default:
                                break;
                        }

                        string propertyName = property.Name;

                        foreach (ParseParameterMapping ppm in dropConfig.ParameterMappings)
                        {
                            //split ini Parameter - "config.name"
                            int splitIndex = ppm.ParseParameter.IndexOf('.');
                            string splitCategory = ppm.ParseParameter.Substring(0, splitIndex);
                            string splitProperty = ppm.ParseParameter.Substring(splitIndex + 1, ppm.ParseParameter.Length - splitIndex - 1);

                            if (categoryName == splitCategory && propertyName == splitProperty)
                            {
                                // Targets not listed here, including the five read by
                                // determineMapValues, are ignored in this switch.
                                switch (ppm.PrireniaParameter)
                                {
                                    case "TermNumber":
                                        // Keeps at most the last ten characters after
                                        // StripNonNumeric. For example, if it yields
                                        // "15551234567", the leading "1" is dropped, leaving
                                        // "5551234567"; shorter values are kept whole.
                                        faxInfo.TermNumber = StringHelper.StripNonNumeric(property.Value);
                                        if (faxInfo.TermNumber.Length > 10)
                                            faxInfo.TermNumber = faxInfo.TermNumber.Substring(faxInfo.TermNumber.Length - 10);
                                        break;
                                    case "ToName":
                                        faxInfo.ToName = property.Value;
                                        break;
                                    case "FromName":
                                        faxInfo.FromName = property.Value;
                                        break;
                                    case "JobName":
                                        faxInfo.JobName = property.Value;
                                        break;
                                    case "BillingCode":
                                        faxInfo.BillingCode = property.Value;
                                        break;
                                    case "Header":
                                        faxInfo.Header = property.Value;
                                        break;
                                    case "FeedbackEmail":
                                        faxInfo.FeedbackEmail = property.Value;
                                        break;
                                    case "CoversheetTo":
                                        faxInfo.CoversheetTo = property.Value;
                                        break;
                                    case "CoversheetToCompany":
                                        faxInfo.CoversheetToCompany = property.Value;
                                        break;
                                    case "CoversheetToFax":
                                        // Same ten-character trimming as TermNumber.
                                        faxInfo.CoversheetToFax = StringHelper.StripNonNumeric(property.Value);
                                        if (faxInfo.CoversheetToFax.Length > 10)
                                            faxInfo.CoversheetToFax = faxInfo.CoversheetToFax.Substring(faxInfo.CoversheetToFax.Length - 10);
                                        break;
                                    case "CoversheetFrom":
                                        faxInfo.CoversheetFrom = property.Value;
                                        break;
                                    case "CoversheetFromCompany":
                                        faxInfo.CoversheetFromCompany = property.Value;
                                        break;
                                    case "CoversheetMessage":
                                        faxInfo.CoversheetMessage = property.Value;
                                        break;
                                    case "Custom1":
                                        faxInfo.Custom1 = property.Value;
                                        break;
                                    case "Custom2":
                                        faxInfo.Custom2 = property.Value;
                                        break;
                                    case "Custom3":
                                        faxInfo.Custom3 = property.Value;
                                        break;
                                    case "Custom4":
                                        faxInfo.Custom4 = property.Value;
                                        break;
                                    case "Custom5":
                                        faxInfo.Custom5 = property.Value;
                                        break;
                                    case "Custom6":
                                        faxInfo.Custom6 = property.Value;
                                        break;
                                    case "Custom7":
                                        faxInfo.Custom7 = property.Value;
                                        break;
                                    case "Custom8":
                                        faxInfo.Custom8 = property.Value;
                                        break;
                                    case "Custom9":
                                        faxInfo.Custom9 = property.Value;
                                        break;
                                    case "Custom10":
                                        faxInfo.Custom10 = property.Value;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Assigns rather than appends, replacing any earlier parse message. The loops stop
                // at the first failure, so fields after it stay unset.
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr = e.Message;
            }
        }
    }
}
