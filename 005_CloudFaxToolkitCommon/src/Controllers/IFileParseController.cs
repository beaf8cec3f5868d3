/*
 * Contract for parsers that turn one dropped file into a list of outbound faxes.
 */
using CloudFaxToolkit.Common.DAL;
using System.Collections.Generic;

namespace CloudFaxToolkit.Common.Controllers
{
    public interface IFileParseController
    {
        List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo);
    }
}
