/*
 * Reads a drop file whose text holds labelled fields such as TO:, PHONE: and SUBJECT:, split on
 * '|' and across lines, and turns them into one outbound fax record. ParseFile starts from a fax
 * built from configuration and fills in the names, header, number, job name and billing code from
 * the matched labels. It attaches the cover and body files only when their paths resolve inside
 * the drop directory and exist. GetTokenValues does the scanning, and IsWithinFolder does the path
 * containment check. Any failure, including a label missing from the file, marks the drop file as
 * errored but still returns the partly filled fax in a one-item list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SuperCommon;
using SELVILOR.SDK.Common;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Common.Controllers
{
    public class CtlFileParser : IFileParseController
    {
        #region IFileParseController Members

        /// <summary>
        /// Parse the specified drop file object
        /// </summary>
        /// <param name="dropFileInfo">Drop file object</param>
        /// <returns></returns>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> faxList = new List<FaxInfoOutbound>();
            // The fax is created outside the try so that the list always holds it, even when
            // parsing fails part way through.
            FaxInfoOutbound faxInstance = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, FileParserHelper.CreateNewMapDictionary());

            List<string> lookFor = new List<string>();
            try
            {
                // "ORGN:" appears twice; the second match only overwrites the same dictionary
                // entry. A label that is absent from the file makes the indexer below throw
                // KeyNotFoundException, which the catch turns into an error status.
                List<string> lines = new List<string>
                                    {"TO:","PHONE:","ORGN:","COVER:","FROM:",
                                        "NAME:","ORGN:","SUBJECT:","BDY:"
                                    };
                Dictionary<string, string> tokens = GetTokenValues(dropFileInfo.CurrentFullPath, lines);

                faxInstance.ToName = tokens["TO:"];
                faxInstance.Header = "To: " + tokens["TO:"] + " " + StringHelper.GetDisplayPhoneNumber(tokens["PHONE:"], true, true, "");
                faxInstance.TermNumber = StringHelper.StripNonNumeric(tokens["PHONE:"]);

                faxInstance.FromName = tokens["ORGN:"];

                // The subject value is used for both the job name and the billing code.
                faxInstance.JobName = tokens["SUBJECT:"];
                faxInstance.BillingCode = tokens["SUBJECT:"];
                faxInstance.AttachmentPaths = new List<string>();

                string coverFilePath = dropFileInfo.DropDirectoryPath;
                // Path.Combine returns the second argument alone when it is rooted, so an absolute
                // path in COVER: escapes the drop folder; the IsWithinFolder check rejects it,
                // along with ".." paths. An empty value combines to the directory itself, which
                // File.Exists reports as false.
                coverFilePath = Path.Combine(coverFilePath, tokens["COVER:"]);
                if (IsWithinFolder(dropFileInfo.DropDirectoryPath, coverFilePath) && File.Exists(coverFilePath)) { faxInstance.AttachmentPaths.Add(coverFilePath); }

                string bodyFilePath = dropFileInfo.DropDirectoryPath;
                bodyFilePath = Path.Combine(bodyFilePath, tokens["BDY:"]);
                // The body is checked after the cover, so when both exist the attachment order is
                // cover first, then body.
                if (IsWithinFolder(dropFileInfo.DropDirectoryPath, bodyFilePath) && File.Exists(bodyFilePath)) { faxInstance.AttachmentPaths.Add(bodyFilePath); }
            }
            catch (Exception e)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                // The message is appended rather than assigned, so earlier parse notes on the drop
                // file are kept.
                dropFileInfo.ParseInfoStr += e.Message;
            }

            faxList.Add(faxInstance);
            return faxList;
        }

        /// <summary>
        /// Normalises both paths to full form and tests a case-insensitive prefix. The trailing
        /// separator stops a sibling such as C:\drop2\x from matching a base of C:\drop. An empty
        /// or null base falls back to the current directory.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Splits every line on '|', trims each piece, and stores the text after each label that
        /// the piece starts with. For example, the line "TO: Sales | PHONE: 555-0100" gives {"TO:":
        /// "Sales", "PHONE:": "555-0100"}. When a label occurs more than once, the last occurrence
        /// wins. The StartsWith match is case-sensitive, so "to:" is not found.
        /// </summary>
        private Dictionary<string, string> GetTokenValues(string file, List<string> tokens)
        {
            Dictionary<string, string> matchedTokenValues = new Dictionary<string, string>();

            char delimiterChar = '|';
            List<string> allLines = File.ReadAllLines(file).ToList();

            List<string> allParts = new List<string>();
            foreach (var line in allLines)
            {
                var values = line.Split(delimiterChar).ToList();
                allParts.AddRange(values);
            }

            allParts = allParts.Select(i => i.Trim()).ToList();

            foreach (var tokenPart in allParts)
            {
                foreach (var token in tokens)
                {
                    if (tokenPart.StartsWith(token))
                    {
                        var value = tokenPart.Replace(token, "").Trim();

                        if (matchedTokenValues.ContainsKey(token))
                            matchedTokenValues[token] = value;
                        else
                            matchedTokenValues.Add(token, value);
                    }
                    else
                    {
                        // noop
                    }
                }
            }
            return matchedTokenValues;
        }

        #endregion IFileParseController Members
    }
}
