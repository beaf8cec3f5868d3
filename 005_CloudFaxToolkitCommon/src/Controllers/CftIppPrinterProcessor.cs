using CloudFaxToolkit.Common.DAL;
using System.Collections.Generic;
using System.IO;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;
using System;
using System.Management;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Cloud Fax Toolkit Windows IPP Printer Data/File Parser.
    /// </summary>
    public class CftIppPrinterProcessor : IFileParseController
    {
        /// <summary>
        /// Uses the same ini parsing as CftPrinterProcessor, then writes raw attachments out as
        /// files for each fax. One conversion failure marks the whole drop file Error and returns
        /// null, dropping every fax in the list.
        /// </summary>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            CftPrinterProcessor cftPrintProcessor = new CftPrinterProcessor();
            List<FaxInfoOutbound> faxList = cftPrintProcessor.ParseFile(dropFileInfo);

            // Also catches errors that mapConfigToParameters records without throwing, where the
            // inner parser still returns a list.
            if (dropFileInfo.ParseProcessStatus == ProcessStatus.Error)
                return null;

            //We use the same parsing method for both Printer and IPP jobs, however raw attachments (Mail Merge, EDI/XML data file maps)need saved out as attachments.
            //Lets do so now.
            foreach (FaxInfoOutbound faxInfo in faxList)
            {
                try
                {
                    DropFolderController.ConvertRawAttachments(faxInfo);
                }
                catch (Exception ecx)
                {
                    dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                    dropFileInfo.ParseInfoStr += "Error converting Raw attachment. " + ecx.Message;
                    return null;
                }
            }

            return faxList;
        }
    }
}
