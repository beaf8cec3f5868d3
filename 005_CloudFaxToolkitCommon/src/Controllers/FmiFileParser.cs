/*
 * Turns one FMI drop file of tag=value lines into a single outbound fax. parseFileContents
 * collects the tag/value pairs. determineMapValues picks out the routing values, which
 * FileParserHelper.CreateFaxFromConfiguration uses to build the fax. mapCodesToParameters then
 * copies mapped tags onto fax fields and builds the attachment paths. Tags are matched against
 * ParseParameter in the drop folder's ParameterMappings. Failures are recorded on the shared
 * DropFileInfo through ParseProcessStatus and ParseInfoStr rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SuperCommon;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Common.Controllers
{
    public class FmiFileParser : IFileParseController
    {
        /// <summary>
        /// Parses an FMI file and returns a list containing a single fax information object.
        /// </summary>
        /// <param name="dropFileInfo"></param>
        /// <returns></returns>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            // The returned list always has exactly one element. If fax creation throws, that
            // element is whatever OutboundXaction holds at that point, which can be null.
            List<FaxInfoOutbound> allFaxes = new List<FaxInfoOutbound>();
            FaxInfoOutbound OutboundXaction = null;
            try
            {
                List<fmiTagValuePair> parsedDataPairs = parseFileContents(dropFileInfo);
                Dictionary<string, string> mapValues = determineMapValues(dropFileInfo.SourceFolderConfig, parsedDataPairs, dropFileInfo);
                OutboundXaction = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, mapValues);
                mapCodesToParameters(parsedDataPairs, dropFileInfo, OutboundXaction, dropFileInfo.SourceFolderConfig);
            }
            catch (Exception exc)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr += exc.Message;
            }
            allFaxes.Add(OutboundXaction);
            return allFaxes;
        }

        /// <summary>
        /// Returns and loads each line of the FMI file into the parsedDataPairs object list.
        /// </summary>
        /// <param name="dropFileInfo">DropFileInfo via App configuration object</param>
        /// <returns></returns>
        private List<fmiTagValuePair> parseFileContents(DropFileInfo dropFileInfo)
        {
            string fileName = dropFileInfo.CurrentFullPath;
            List<fmiTagValuePair> parsedDataPairs = new List<fmiTagValuePair>();

            // Thrown outside the per-line try, so it reaches ParseFile's catch, which appends the
            // message.
            if (!File.Exists(fileName))
                throw new Exception("Unable to find FMI file " + fileName);

            string theLine;
            using (var instream = new System.IO.StreamReader(fileName))
            {
                while ((theLine = instream.ReadLine()) != null)
                {
                    try
                    {
                        //skip blank lines or [DATA] lines
                        if (theLine.Trim().Length == 0)
                        {
                            continue;
                        }
                        // Looks only at the first character of the untrimmed line. A section line
                        // with leading spaces is not skipped here and falls through to the '='
                        // check.
                        if (theLine.Substring(0, 1) == "[")
                        {
                            continue;
                        }

                        //seperate out the data parts of the line
                        int cutPosition = theLine.IndexOf("=");
                        if (cutPosition < 0)
                        {
                            continue; //line must not contain data we care about. Below the '=' we have what we need.
                        }
                        if (cutPosition == 0)
                        {
                            continue; //line must not contain data we care about either.
                        }
                        // The line is split at the first '=' only, so "Custom1=a=b" gives tag
                        // "Custom1" and value "a=b". Both parts are trimmed, and duplicate tags
                        // are all kept in file order.
                        string tag = theLine.Substring(0, cutPosition).Trim();
                        string valuePart = theLine.Substring(cutPosition + 1).Trim();
                        parsedDataPairs.Add(new fmiTagValuePair(tag, valuePart));
                    }
                    catch (Exception innerExc)
                    {
                        dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                        dropFileInfo.ParseInfoStr = innerExc.Message;
                    }
                }
            }


            return parsedDataPairs;
        }

        /// <summary>
        /// isolates the values in a data file (like a FMI) that give instructions for mapping a Fax transmission to the Fax Table.
        /// </summary>
        /// <param name="dfc">Drop Folder Config Object</param>
        /// <param name="parsedDataPairs">Collection of parsed values from an FMI file</param>
        /// <returns></returns>
        private Dictionary<string, string> determineMapValues(DropFolderConfig dfc, List<fmiTagValuePair> parsedDataPairs, DropFileInfo dropFileInfo)
        {
            Dictionary<string, string> mapValues = FileParserHelper.CreateNewMapDictionary();

            foreach (ParseParameterMapping ppm in dfc.ParameterMappings)
            {
                try
                {
                    switch (ppm.PrireniaParameter)
                    {
                        case "TableMapField":
                            foreach (fmiTagValuePair pair in parsedDataPairs)
                            {
                                if (ppm.ParseParameter == pair.Tag) mapValues["TableMapField"] = pair.Value;
                            }
                            break;
                        case "DeviceName":
                            foreach (fmiTagValuePair pair in parsedDataPairs)
                            {
                                if (ppm.ParseParameter == pair.Tag) mapValues["DeviceName"] = pair.Value;
                            }
                            break;
                        case "DeviceIp":
                            foreach (fmiTagValuePair pair in parsedDataPairs)
                            {
                                if (ppm.ParseParameter == pair.Tag) mapValues["DeviceIp"] = pair.Value;
                            }
                            break;
                        case "ApiLoginField":
                            foreach (fmiTagValuePair pair in parsedDataPairs)
                            {
                                if (ppm.ParseParameter == pair.Tag) mapValues["ApiLoginField"] = pair.Value;
                            }
                            break;
                        case "FaxLineField":
                            foreach (fmiTagValuePair pair in parsedDataPairs)
                            {
                                if (ppm.ParseParameter == pair.Tag) mapValues["FaxLineField"] = pair.Value;
                            }
                            break;
                        default:
                            break;
                    }//end switch
                }
                catch (Exception innerEx) { dropFileInfo.ParseProcessStatus = ProcessStatus.Error; dropFileInfo.ParseInfoStr = innerEx.Message; }
            }

            return mapValues;
        }

        /// <summary>
        /// Maps FMI codes to Fax Table field values.
        /// </summary>
        /// <param name="fmlPairs">Parsed FMI tags and values</param>
        /// <param name="faxInfo">Our new Fax Transmission info for this parsed file set</param>
        /// <param name="dropConfig">Drop folder configuration object</param>
        /// <param name="dropFileInfo">Drop file info to report back any errors.</param>
        private void mapCodesToParameters(List<fmiTagValuePair> fmlPairs, DropFileInfo dropFileInfo, FaxInfoOutbound faxInfo,
            DropFolderConfig dropConfig)
        {
            try
            {
                faxInfo.AttachmentPaths.Add(dropFileInfo.DropDirectoryPath);

                foreach (fmiTagValuePair pair in fmlPairs)
                {
                    // DocumentCount is handled whether or not any mapping names it. Its line is
                    // never passed to the mapping loop.
                    if (pair.Tag == "DocumentCount")
                    {
                        // int.Parse throws on a value that is not a number. The catch below then
                        // stops all remaining tags for this fax.
                        int docCount = int.Parse(pair.Value);
                        // The ".MULTI" match is case-sensitive. For example, path
                        // "C:\Drop\job.MULTI" with DocumentCount=3 becomes C:\Drop\job_1.pdf,
                        // C:\Drop\job_2.pdf and C:\Drop\job_3.pdf. This only works if the name and
                        // extension lines come before DocumentCount in the file.
                        string directoryPath = faxInfo.AttachmentPaths[0].Replace(".MULTI", ""); //has no filename in it.
                        // Replaces the whole list, so a later AttachmentFileName or extension line
                        // changes only the first numbered path. With a count of 0 the list is
                        // empty, so that later index 0 access throws and is caught below.
                        faxInfo.AttachmentPaths = new List<string>();
                        for (int i = 1; i <= docCount; i++)
                        {
                            faxInfo.AttachmentPaths.Add(directoryPath + "_" + i.ToString() + ".pdf");
                        }
                        continue;
                    }

                    foreach (ParseParameterMapping ppm in dropConfig.ParameterMappings)
                    {
                        if (pair.Tag != ppm.ParseParameter) continue;
                        switch (ppm.PrireniaParameter)
                        {
                            case "TermNumber":
                                faxInfo.TermNumber = SuperCommon.StringHelper.StripNonNumeric(pair.Value);
                                // Keeps the last 10 characters of the StripNonNumeric result. For
                                // example, "15551234567" becomes "5551234567".
                                if (faxInfo.TermNumber.Length > 10) faxInfo.TermNumber = faxInfo.TermNumber.Substring(faxInfo.TermNumber.Length - 10); break;
                            case "ToName": faxInfo.ToName = pair.Value; break;
                            case "FromName": faxInfo.FromName = pair.Value; break;
                            case "JobName": faxInfo.JobName = pair.Value; break;
                            case "BillingCode": faxInfo.BillingCode = pair.Value; break;
                            case "Header": faxInfo.Header = pair.Value; break;
                            case "FeedbackEmail": faxInfo.FeedbackEmail = pair.Value; break;
                            case "AttachmentFileName":
                                string attachFileName = pair.Value.Trim();
                                attachFileName = attachFileName.Replace("\"", ""); //do not want quotes in filename.
                                faxInfo.AttachmentPaths[0] = faxInfo.AttachmentPaths[0] + "\\" + attachFileName;
                                break;
                            case "AttachmentFileExtension":
                                faxInfo.AttachmentPaths[0] = faxInfo.AttachmentPaths[0] + "." + pair.Value.Trim(); break;
                            case "CoversheetTo": faxInfo.CoversheetTo = pair.Value; break;
                            case "CoversheetToCompany": faxInfo.CoversheetToCompany = pair.Value; break;
                            case "CoversheetToFax": faxInfo.CoversheetToFax = pair.Value; break;
                            case "CoversheetFrom": faxInfo.CoversheetFrom = pair.Value; break;
                            case "CoversheetFromCompany": faxInfo.CoversheetFromCompany = pair.Value; break;
                            case "CoversheetMessage": faxInfo.CoversheetMessage = pair.Value; break;
                            case "Custom1": faxInfo.Custom1 = pair.Value; break;
                            case "Custom2": faxInfo.Custom2 = pair.Value; break;
                            case "Custom3": faxInfo.Custom3 = pair.Value; break;
                            case "Custom4": faxInfo.Custom4 = pair.Value; break;
                            case "Custom5": faxInfo.Custom5 = pair.Value; break;
                            case "Custom6": faxInfo.Custom6 = pair.Value; break;
                            case "Custom7": faxInfo.Custom7 = pair.Value; break;
                            case "Custom8": faxInfo.Custom8 = pair.Value; break;
                            case "Custom9": faxInfo.Custom9 = pair.Value; break;
                            case "Custom10": faxInfo.Custom10 = pair.Value; break;
                        }
                    }
                }
            }
            catch (Exception innerEx) { dropFileInfo.ParseProcessStatus = ProcessStatus.Error; dropFileInfo.ParseInfoStr = innerEx.Message; }
        }

        /// <summary>
        /// One trimmed tag and value from a tag=value line.
        /// </summary>
        private class fmiTagValuePair
        {
            public string Tag { get; set; } = "";
            public string Value { get; set; } = "";
            public fmiTagValuePair(string tag, string value) { Tag = tag; Value = value; }
        }
    }
}
