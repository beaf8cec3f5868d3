/*
 * Reads a tagged drop file line by line into tag and value pairs, then builds one outbound fax
 * from them. ParseFile runs three steps in order: parseFileContents collects the pairs,
 * determineMapValues picks out the five lookup keys that FileParserHelper needs to build the fax,
 * and mapCodesToParameters copies the other mapped tags onto that fax. Each ParseParameterMapping
 * links a file tag (ParseParameter) to a fax field name (PrireniaParameter), and both are compared
 * by exact, case-sensitive string match. Errors are recorded on the DropFileInfo as an Error
 * status and a message rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common.DAL;
using SuperCommon;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Holds no fields, so one instance can parse any number of files.
    /// </summary>
    public class FclFileParser : IFileParseController
    {        
        /// <summary>
        /// Returns a list with exactly one entry; if a step throws before the fax is built, that
        /// entry is null, and the failure shows only in ParseProcessStatus and ParseInfoStr.
        /// </summary>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> outFaxInfoList = new List<FaxInfoOutbound>();

            //No defaults for fax
            FaxInfoOutbound fax = null;

            try
            {   
                List<fclTagValuePair> pairs = parseFileContents(dropFileInfo);
                Dictionary<string, string> mapValues = determineMapValues(dropFileInfo.SourceFolderConfig, pairs, dropFileInfo);
                // The fax is built only once the map values are known, because the helper takes
                // them as input. It is built before mapCodesToParameters, so values from the file
                // overwrite whatever the helper set.
                fax = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, mapValues);
                mapCodesToParameters(pairs, dropFileInfo, fax, dropFileInfo.SourceFolderConfig);
            }
            catch (Exception ex)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                // Appends here, while the step methods assign ParseInfoStr and so replace any
                // earlier message.
                dropFileInfo.ParseInfoStr += ex.Message;
            }
    
            outFaxInfoList.Add(fax);           
            return outFaxInfoList;
        }

        /// <summary>
        /// Returns the pairs in file order, at most one per line, with a cover text block spanning
        /// several lines. Lines without {{ are skipped. A line that fails to parse sets the Error
        /// status but does not stop reading, so the list can be partial.
        /// </summary>
        private List<fclTagValuePair> parseFileContents(DropFileInfo dropFileInfo)
        {
            string filepath = dropFileInfo.CurrentFullPath;
            
            List<fclTagValuePair> pairs = new List<fclTagValuePair>();

            // Thrown out of this method, so ParseFile's catch records it and nothing from the file
            // is parsed.
            if (!File.Exists(filepath))
                throw new Exception("Unable to find FCL file "+filepath);

            using (StreamReader sr = new StreamReader(filepath))
            {
                string issString;
                while ((issString = sr.ReadLine()) != null)
                {
                    try
                    { 
                    //We may have an {{}} tag on this line
                    if (issString.Contains("{{"))
                    {
                        int startIndex = issString.IndexOf("{{");                        
                        startIndex = startIndex + 2;  //starting index of tag
                        int spaceIndex = 0;
                        int valueIndex = 0;
                        int endIndex = 0;
                        string fclTag = "";
                        string fclValue = "";

                        //Determine if this is covertext
                        if (issString.Contains("{{covertext"))
                        {
                            fclTag = "covertext";

                            // The cover text starts right after the first }}. For
                            // "{{covertext}}Hi", valueIndex is 13 and the text begins at "Hi".
                            valueIndex = issString.IndexOf("}}") + 2;
                            // Each line up to the one holding {{endcovertext}} is appended,
                            // followed by the folder's CoversheetNewline. valueIndex is reset to 0
                            // because only the opening line has a prefix to skip.
                            while (!issString.Contains("{{endcovertext}}"))
                            {
                                fclValue = fclValue + issString.Substring(valueIndex) + dropFileInfo.SourceFolderConfig.CoversheetNewline;
                                valueIndex = 0;
                                // Throws into the per-line catch. The outer ReadLine then also
                                // returns null, so reading ends.
                                if ((issString = sr.ReadLine()) == null) throw new Exception("File ended before endcovertext tag.");
                            }

                            endIndex = issString.IndexOf("{{endcovertext}}");
                            // Takes the closing line up to the end tag. For example,
                            // "{{covertext}}Line1" then "Line2{{endcovertext}}" gives "Line1" +
                            // CoversheetNewline + "Line2", and the single line
                            // "{{covertext}}Hi{{endcovertext}}" gives "Hi".
                            fclValue = fclValue + issString.Substring(valueIndex, endIndex - valueIndex);

                        }
                        else
                        {
                            // A space anywhere after the tag start means the tag has a value: the
                            // tag ends at that space and the value runs up to the first }}. For
                            // example, "{{name Bob Lee}}" gives tag "name" and value "Bob Lee".
                            if (issString.IndexOf(" ", startIndex) > -1)  //tag and value?
                            {
                                spaceIndex = issString.IndexOf(" ", startIndex);
                                valueIndex = spaceIndex + 1;
                                endIndex = issString.IndexOf("}}");
                                fclTag = issString.Substring(startIndex, spaceIndex - startIndex);
                                fclValue = issString.Substring(valueIndex, endIndex - valueIndex);
                            }
                            else  //tag only                            
                            {
                                // With no space, the whole text between {{ and }} is the tag, as
                                // in "{{begin}}", and the value is empty.
                                endIndex = issString.IndexOf("}}");                                
                                fclTag = issString.Substring(startIndex, endIndex - startIndex);
                                fclValue = "";
                            }
                        }

                        pairs.Add(new fclTagValuePair(fclTag, fclValue));                       

                    }
                    }
                    catch (Exception ex)
                    {
                        // Assigns rather than appends, so only the last failing line's message is
                        // kept; reading continues with the next line.
                        dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                        dropFileInfo.ParseInfoStr = ex.Message;
                    } 
                }
            }

            return pairs;
        }

        //Map Field is finished here
        private static Dictionary<string,string> determineMapValues(DropFolderConfig dfc, List<fclTagValuePair> parsedDataPairs, DropFileInfo dropFileInfo)
        {
            // Starts from the helper's fresh dictionary and fills only the five keys below.
            // Mappings with any other PrireniaParameter fall through the switch and are left for
            // mapCodesToParameters.
            Dictionary<string, string> mapFields = FileParserHelper.CreateNewMapDictionary();

            foreach (ParseParameterMapping mapping in dfc.ParameterMappings)
            {
                try
                { 
                    switch (mapping.PrireniaParameter)
                    {
                        case "TableMapField":
                            foreach (fclTagValuePair pair in parsedDataPairs)
                            {
                                // The loop does not break, so when a tag appears more than once,
                                // the last value in the file wins. The indexer adds the key or
                                // replaces its value.
                                if (mapping.ParseParameter == pair.Tag) mapFields["TableMapField"] = pair.Value;
                            }
                            break;
                        case "DeviceName":
                            foreach (fclTagValuePair pair in parsedDataPairs)
                            {
                                if (mapping.ParseParameter == pair.Tag) mapFields["DeviceName"] = pair.Value;
                            }
                            break;
                        case "DeviceIp":
                            foreach (fclTagValuePair pair in parsedDataPairs)
                            {
                                if (mapping.ParseParameter == pair.Tag) mapFields["DeviceIp"] = pair.Value;
                            }
                            break;
                        case "ApiLoginField":
                            foreach (fclTagValuePair pair in parsedDataPairs)
                            {
                                if (mapping.ParseParameter == pair.Tag) mapFields["ApiLoginField"] = pair.Value;
                            }
                            break;
                        case "FaxLineField":
                            foreach (fclTagValuePair pair in parsedDataPairs)
                            {
                                if (mapping.ParseParameter == pair.Tag) mapFields["FaxLineField"] = pair.Value;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An error on one mapping is recorded, and the loop goes on to the next
                    // mapping.
                    dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                    dropFileInfo.ParseInfoStr = ex.Message;
                }
            }

            return mapFields;
        }

        /// <summary>
        /// Walks the pairs in file order and, for each pair, every mapping whose ParseParameter
        /// equals the tag. So one tag can fill several fields, and a repeated tag overwrites
        /// single-value fields with its later value. One try covers the whole walk: the first
        /// exception stops mapping, fields already set stay on faxInfo, and the error is recorded
        /// on dropFileInfo.
        /// </summary>
        private void mapCodesToParameters(List<fclTagValuePair> fclPairs, DropFileInfo dropFileInfo, FaxInfoOutbound faxInfo, DropFolderConfig dropConfig)
        {     
            //Map the rest of the non-map parameters
            try { 
                foreach (fclTagValuePair pair in fclPairs)
                {
                    foreach (ParseParameterMapping mapping in dropConfig.ParameterMappings)
                    {
                        if (pair.Tag == mapping.ParseParameter)
                        { 
                            switch (mapping.PrireniaParameter)
                            {
                                case "TermNumber":
                                    faxInfo.TermNumber = StringHelper.StripNonNumeric(pair.Value);
                                    // Keeps the last ten characters. If StripNonNumeric yields
                                    // "15551234567" (11 characters), Substring(1) leaves
                                    // "5551234567".
                                    if (faxInfo.TermNumber.Length > 10) faxInfo.TermNumber = faxInfo.TermNumber.Substring(faxInfo.TermNumber.Length - 10);  //Remove first digit if 11
                                    break;
                                case "ToName":
                                    faxInfo.ToName = pair.Value;
                                    break;
                                case "FromName":
                                    faxInfo.FromName = pair.Value;
                                    break;
                                case "JobName":
                                    faxInfo.JobName = pair.Value;
                                    break;
                                case "BillingCode":
                                    faxInfo.BillingCode = pair.Value;
                                    break;
                                case "Header":
                                    faxInfo.Header = pair.Value;
                                    break;
                                case "FeedbackEmail":
                                    faxInfo.FeedbackEmail = pair.Value;
                                    break;
                                case "AttachmentPath":
                                    // Trims, removes double quotes, then drops the word delete and
                                    // trims again. The value "C:\in\a.pdf" delete, with its
                                    // quotes, becomes C:\in\a.pdf delete and then C:\in\a.pdf.
                                    string attachmentPath = pair.Value.Trim();
                                    attachmentPath = attachmentPath.Replace("\"", "");
                                    if (attachmentPath.Contains("delete")) attachmentPath = attachmentPath.Replace("delete","").Trim();
                                    // Adds rather than assigns, so each AttachmentPath tag in the
                                    // file adds one more attachment.
                                    faxInfo.AttachmentPaths.Add(attachmentPath);
                                    break;
                                case "CoversheetTo":
                                    faxInfo.CoversheetTo = pair.Value;
                                    break;
                                case "CoversheetToCompany":
                                    faxInfo.CoversheetToCompany = pair.Value;
                                    break;
                                case "CoversheetToFax":
                                    faxInfo.CoversheetToFax = pair.Value;
                                    break;
                                case "CoversheetFrom":
                                    faxInfo.CoversheetFrom = pair.Value;
                                    break;
                                case "CoversheetFromCompany":
                                    faxInfo.CoversheetFromCompany = pair.Value;
                                    break;
                                case "CoversheetMessage":
                                    faxInfo.CoversheetMessage = pair.Value;
                                    break;
                                case "Custom1":
                                    faxInfo.Custom1 = pair.Value;
                                    break;
                                case "Custom2":
                                    faxInfo.Custom2 = pair.Value;
                                    break;
                                case "Custom3":
                                    faxInfo.Custom3 = pair.Value;
                                    break;
                                case "Custom4":
                                    faxInfo.Custom4 = pair.Value;
                                    break;
                                case "Custom5":
                                    faxInfo.Custom5 = pair.Value;
                                    break;
                                case "Custom6":
                                    faxInfo.Custom6 = pair.Value;
                                    break;
                                case "Custom7":
                                    faxInfo.Custom7 = pair.Value;
                                    break;
                                case "Custom8":
                                    faxInfo.Custom8 = pair.Value;
                                    break;
                                case "Custom9":
                                    faxInfo.Custom9 = pair.Value;
                                    break;
                                case "Custom10":
                                    faxInfo.Custom10 = pair.Value;
                                    break;
                            }                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr = ex.Message;
            }
        }

        /// <summary>
        /// One parsed tag and its value. Value is empty for a tag written without one.
        /// </summary>
        class fclTagValuePair
        {
            public string Tag { get; set; } = "";
            public string Value { get; set; } = "";

            public fclTagValuePair(string tag, string value)
            {
                Tag = tag;
                Value = value;
            }
        }
    }
}
