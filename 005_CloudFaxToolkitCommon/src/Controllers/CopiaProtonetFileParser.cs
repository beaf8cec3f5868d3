/*
 * Builds one outbound fax from a Copia Protonet drop file whose first five lines are, in order:
 * the attachment folder, the fax number, a user name, a passive id and a "File: " line naming the
 * attachment. The fax is created from the drop folder configuration with an empty map. It is given
 * the trimmed number and a single attachment path built from the folder and name.
 */
using CloudFaxToolkit.Common.DAL;
using System.Collections.Generic;
using System.IO;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;
using System;
using System.Management;
using SuperCommon;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Cloud Fax Toolkit Protonet Copia Drop File Parser.
    /// </summary>
    public class CopiaProtonetFileParser : IFileParseController
    {
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> returnList = new List<FaxInfoOutbound>();
            string filePath = "";
            string faxNumber = "";
            string username = "";
            string passiveId1 = "";
            string attachmentName = "";

            // Missing lines leave their values empty. Reading happens outside the try, so a file
            // that cannot be opened throws to the caller instead of setting the error status.
            using (StreamReader sr = new StreamReader(dropFileInfo.CurrentFullPath))
            {
                string line;
                if ((line = sr.ReadLine()) != null)
                    filePath = line;

                if ((line = sr.ReadLine()) != null)
                    faxNumber = line;

                if ((line = sr.ReadLine()) != null)
                    username = line;

                if ((line = sr.ReadLine()) != null)
                    passiveId1 = line;

                if ((line = sr.ReadLine()) != null)
                    attachmentName = line;
            }

            // Example: "File: scan.pdf " becomes "scan.pdf". Every occurrence of "File: " is
            // removed, not just a leading one.
            if (!string.IsNullOrEmpty(attachmentName))
                attachmentName = attachmentName.Replace("File: ", "").Trim();

            try
            {
                FaxInfoOutbound faxInfo = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, FileParserHelper.CreateNewMapDictionary());
                faxInfo.TermNumber = StringHelper.StripNonNumeric(faxNumber);
                // Same last-ten-characters rule as the printer parser: eleven digits lose the
                // first one.
                if (faxInfo.TermNumber.Length > 10)
                    faxInfo.TermNumber = faxInfo.TermNumber.Substring(faxInfo.TermNumber.Length - 10);

                faxInfo.AttachmentPaths = new List<string>() { Path.Combine(filePath.Trim(), attachmentName) };
                returnList.Add(faxInfo);
            }
            catch (Exception e)
            {
                // On error the returned list is empty rather than null.
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr += e.Message;
                return returnList;
            }

            return returnList;
        }
    }
}
