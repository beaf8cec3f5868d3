/*
 * File processor kinds, numbered 0 to 11 without gaps. Each has a DisplayName label that is
 * separate text from the member name, so a member can be renamed without changing its label. The
 * numbers are explicit, so reordering the members leaves them unchanged.
 */
using SuperCommon;

namespace CloudFaxToolkit.Common
{
    public enum ProcessorType
    {
        [DisplayName("Email File Processor")]
        EmailFileProcessor = 0,
        [DisplayName("Dot Fax File Processor")]
        DotFaxFileProcessor = 1,
        [DisplayName("Simple File Processor")]
        SimpleFileProcessor = 2,
        [DisplayName("FCL File Processor")]
        FclFileProcessor = 3,
        [DisplayName("CTL File Processor")]
        CtlFileProcessor = 4,
        [DisplayName("Execute File Processor")]
        ExecuteFileProcessor = 5,
        [DisplayName("Xerox SMB Processor")]
        XeroxSmbProcessor = 6,
        [DisplayName("FMI File Processor")]
        FmiFileProcessor = 7,
        [DisplayName("CFT Printer File Processor (Network)")]
        CftPrinterProcessor = 8,
        [DisplayName("CFT Printer File Processor (IPP)")]
        CftIppPrinterProcessor = 9,
        [DisplayName("COPIA Protonet File Processor")]
        CopiaProtonetProcessor = 10,
        [DisplayName("CSV File Processor")]
        CsvFileProcessor = 11
    }
}
