/*
 * Turns a CSV drop file into one outbound fax per data row. The first non-blank line is the
 * header, and each later row is paired with it column by column. For each row, determineMapValues
 * pulls out the routing values, FileParserHelper.CreateFaxFromConfiguration builds the fax from
 * them, and mapCodesToParameters fills in the remaining fax fields. Both stages read the same
 * dropFolder ParameterMappings, matching a header tag to ParseParameter. Errors are not thrown to
 * the caller; they set ParseProcessStatus to Error and write ParseInfoStr on the shared
 * DropFileInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SuperCommon;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Common.Controllers
{
    public class CsvFileParser : IFileParseController
    {
        /// <summary>
        /// Returns the faxes that could be built. A row is left out only when no fax object comes
        /// back from CreateFaxFromConfiguration; the other rows still go on. A missing file throws
        /// inside parseFileContents and lands in the outer catch, so the result is an empty list
        /// with the error recorded.
        /// </summary>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> allFaxes = new List<FaxInfoOutbound>();
            try
            {
                // Reads the whole file before any fax is built, so a failure while reading rows
                // does not stop the rows already read.
                List<List<csvFieldValuePair>> rowPairs = parseFileContents(dropFileInfo);
                foreach (List<csvFieldValuePair> singleRowPairs in rowPairs)
                {
                    FaxInfoOutbound OutboundXaction = null;
                    try
                    {
                        Dictionary<string, string> mapValues = determineMapValues(dropFileInfo.SourceFolderConfig, singleRowPairs, dropFileInfo);
                        OutboundXaction = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, mapValues);
                        // Must run after CreateFaxFromConfiguration, because it writes onto the
                        // fax object that call returns.
                        mapCodesToParameters(singleRowPairs, dropFileInfo, OutboundXaction, dropFileInfo.SourceFolderConfig);
                    }
                    catch (Exception innerEx)
                    {
                        dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                        // Appends here, while the helper methods overwrite ParseInfoStr with "=".
                        // A later helper error can therefore replace text added at this point.
                        dropFileInfo.ParseInfoStr += innerEx.Message;
                    }
                    if (OutboundXaction != null)
                    {
                        allFaxes.Add(OutboundXaction);
                    }
                }
            }
            catch (Exception exc)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr += exc.Message;
            }
            return allFaxes;
        }

        /// <summary>
        /// Each physical line from ReadLine is one record, so SplitCsvLine only ever sees a single
        /// line. Header tags are trimmed, but data values are kept exactly as split.
        /// </summary>
        private List<List<csvFieldValuePair>> parseFileContents(DropFileInfo dropFileInfo)
        {
            string fileName = dropFileInfo.CurrentFullPath;
            List<List<csvFieldValuePair>> allRowPairs = new List<List<csvFieldValuePair>>();

            if (!File.Exists(fileName))
            {
                // Thrown outside the per-line try, so it leaves this method and is handled by
                // ParseFile's outer catch.
                throw new Exception("Unable to find CSV file " + fileName);
            }

            List<string> headerTags = null;

            using (var instream = new StreamReader(fileName))
            {
                string rawLine;
                while ((rawLine = instream.ReadLine()) != null)
                {
                    try
                    {
                        if (rawLine.Trim().Length == 0) continue;

                        if (headerTags == null)
                        {
                            // The first non-blank line becomes the header. Blank lines before it
                            // are skipped by the check above.
                            headerTags = SplitCsvLine(rawLine);
                            for (int i = 0; i < headerTags.Count; i++) { headerTags[i] = headerTags[i].Trim(); }
                            continue;
                        }

                        List<string> fields = SplitCsvLine(rawLine);
                        var pairs = new List<csvFieldValuePair>();
                        // Columns are driven by the header count. For header
                        // "TermNumber,ToName,Custom1" and row "5551234567,Bob", Custom1 gets "".
                        // Any fields beyond the header count are dropped.
                        for (int i = 0; i < headerTags.Count; i++)
                        {
                            string val = i < fields.Count ? fields[i] : "";
                            pairs.Add(new csvFieldValuePair(headerTags[i], val));
                        }
                        allRowPairs.Add(pairs);
                    }
                    catch (Exception innerEx)
                    {
                        dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                        dropFileInfo.ParseInfoStr = innerEx.Message;
                    }
                }
            }

            return allRowPairs;
        }

        /// <summary>
        /// One header tag and its raw cell value for a single row.
        /// </summary>
        private class csvFieldValuePair
        {
            public string Tag { get; set; } = "";
            public string Value { get; set; } = "";
            public csvFieldValuePair(string tag, string value) { Tag = tag; Value = value; }
        }

        /// <summary>
        /// Fills only the five routing keys. Tags are compared with ordinal, case-sensitive ==. If
        /// several mappings or columns hit the same key, the last match in mapping-then-column
        /// order wins.
        /// </summary>
        private Dictionary<string, string> determineMapValues(DropFolderConfig dfc, List<csvFieldValuePair> rowPairs, DropFileInfo dropFileInfo)
        {
            Dictionary<string, string> mapValues = FileParserHelper.CreateNewMapDictionary();

            foreach (ParseParameterMapping ppm in dfc.ParameterMappings)
            {
                try
                {
                    foreach (csvFieldValuePair pair in rowPairs)
                    {
                        if (ppm.ParseParameter != pair.Tag) continue;
                        switch (ppm.PrireniaParameter)
                        {
                            case "TableMapField": mapValues["TableMapField"] = pair.Value; break;
                            case "DeviceName": mapValues["DeviceName"] = pair.Value; break;
                            case "DeviceIp": mapValues["DeviceIp"] = pair.Value; break;
                            case "ApiLoginField": mapValues["ApiLoginField"] = pair.Value; break;
                            case "FaxLineField": mapValues["FaxLineField"] = pair.Value; break;
                        }
                    }
                }
                catch (Exception innerEx)
                {
                    dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                    dropFileInfo.ParseInfoStr = innerEx.Message;
                }
            }
            return mapValues;
        }

        /// <summary>
        /// Sets fax fields from the row's cells wherever a mapping's ParseParameter equals a cell's
        /// tag. An exception stops the rest of the row, but fields already set stay on the fax.
        /// </summary>
        private void mapCodesToParameters(List<csvFieldValuePair> rowPairs, DropFileInfo dropFileInfo, FaxInfoOutbound faxInfo, DropFolderConfig dropConfig)
        {
            try
            {
                // If any mapping targets AttachmentPath, the path comes from that column, and the
                // separate file name and extension columns are not combined into a path.
                bool attachmentPathMapped = false;
                foreach (ParseParameterMapping ppm in dropConfig.ParameterMappings)
                {
                    if (ppm.PrireniaParameter == "AttachmentPath") { attachmentPathMapped = true; break; }
                }

                string pendingFileName = null;
                string pendingFileExt = null;

                foreach (csvFieldValuePair pair in rowPairs)
                {
                    foreach (ParseParameterMapping ppm in dropConfig.ParameterMappings)
                    {
                        if (pair.Tag != ppm.ParseParameter) continue;
                        switch (ppm.PrireniaParameter)
                        {
                            case "TermNumber":
                                faxInfo.TermNumber = SuperCommon.StringHelper.StripNonNumeric(pair.Value);
                                // Keeps the last 10 characters of the StripNonNumeric result. For
                                // example, an 11-character "15551234567" becomes "5551234567".
                                if (faxInfo.TermNumber.Length > 10) faxInfo.TermNumber = faxInfo.TermNumber.Substring(faxInfo.TermNumber.Length - 10); break;
                            case "ToName": faxInfo.ToName = pair.Value; break;
                            case "FromName": faxInfo.FromName = pair.Value; break;
                            case "JobName": faxInfo.JobName = pair.Value; break;
                            case "BillingCode": faxInfo.BillingCode = pair.Value; break;
                            case "Header": faxInfo.Header = pair.Value; break;
                            case "FeedbackEmail": faxInfo.FeedbackEmail = pair.Value; break;
                            case "AttachmentPath":
                                string cleanedPath = pair.Value.Trim();
                                cleanedPath = cleanedPath.Replace("\"", "");
                                // Each mapped AttachmentPath cell that is not empty after trimming
                                // and removing quotes adds one path, so several columns can give
                                // several attachments.
                                if (cleanedPath.Length > 0) faxInfo.AttachmentPaths.Add(cleanedPath);
                                break;
                            // Held until the whole row has been seen, so the name and extension
                            // can come in any column order. If more than one column maps here, the
                            // last one wins.
                            case "AttachmentFileName": pendingFileName = pair.Value.Trim().Replace("\"", ""); break;
                            case "AttachmentFileExtension": pendingFileExt = pair.Value.Trim(); break;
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

                if (!attachmentPathMapped && !string.IsNullOrWhiteSpace(pendingFileName))
                {
                    // With DropDirectoryPath "C:\Drop", name "report" and extension "pdf", the
                    // result is "C:\Drop\report.pdf". Without an extension, it is just
                    // "C:\Drop\report".
                    string fullPath = dropFileInfo.DropDirectoryPath + "\\" + pendingFileName;
                    if (!string.IsNullOrWhiteSpace(pendingFileExt))
                    {
                        fullPath = fullPath + "." + pendingFileExt;
                    }
                    faxInfo.AttachmentPaths.Add(fullPath);
                }
            }
            catch (Exception innerEx) { dropFileInfo.ParseProcessStatus = ProcessStatus.Error; dropFileInfo.ParseInfoStr = innerEx.Message; }
        }

        /// <summary>
        /// A small quote-aware state machine. For `a,"b,c","say ""hi"""` it returns a, then b,c,
        /// then say "hi". A comma inside quotes is kept as text, and a quote can open mid-field, so
        /// ab"c,d"e gives abc,de. If a quote is never closed, the rest of the line goes into that
        /// field.
        /// </summary>
        private static List<string> SplitCsvLine(string line)
        {
            var result = new List<string>();
            var current = new StringBuilder();
            bool inQuotes = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];

                if (inQuotes)
                {
                    if (c == '"')
                    {
                        // A doubled quote inside quotes stands for one literal quote. The index
                        // skips the second quote so it does not close the field.
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            current.Append('"');
                            i++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        current.Append(c);
                    }
                }
                else
                {
                    if (c == '"')
                    {
                        inQuotes = true;
                    }
                    else if (c == ',')
                    {
                        result.Add(current.ToString());
                        current.Clear();
                    }
                    else
                    {
                        current.Append(c);
                    }
                }
            }

            // The last field is always added, so a trailing comma gives a final empty field and an
            // empty line gives one empty field.
            result.Add(current.ToString());
            return result;
        }
    }
}
