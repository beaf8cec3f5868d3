/*
 * Turns a dropped file's name into one outbound fax per number. The name without its extension is
 * split on hyphens, and each piece becomes a fax to that number with the file itself attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common.DAL;
using SuperCommon;

namespace CloudFaxToolkit.Common.Controllers
{
    class SimpleFileParser : IFileParseController
    {
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> outFaxInfoList = new List<FaxInfoOutbound>();

            try
            {
                List<string> splitupFilename = Path.GetFileNameWithoutExtension(dropFileInfo.CurrentFullPath).Split('-').ToList();

                foreach (string s in splitupFilename)
                {
                    //Create Fax Info for each number in file name
                    FaxInfoOutbound fax = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, FileParserHelper.CreateNewMapDictionary()); //Doing this once would share email suffix among numbers, not desired
                    fax.TermNumber = StringHelper.StripNonNumeric(s);
                    // Keeps the last ten characters. For "15559876543-5551234567.pdf", the two
                    // faxes go to 5559876543 and 5551234567.
                    if (fax.TermNumber.Length > 10) fax.TermNumber = fax.TermNumber.Substring(fax.TermNumber.Length - 10);  //Remove first digit if 11                    
                    fax.AttachmentPaths = new List<string> { dropFileInfo.CurrentFullPath };
                    outFaxInfoList.Add(fax);
                }
            }
            catch (Exception ex)
            {
                // A failure ends the loop. Faxes already added are still returned, and the message
                // is appended to ParseInfoStr.
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr += ex.Message;
            }
            
            return outFaxInfoList;
        }
    }
}
