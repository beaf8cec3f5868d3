/*
 * Fax origins; the numbers are explicit, not positional, so DropCTL is 6 and DropCsv is 13.
 */
namespace CloudFaxToolkit.Common
{
    public enum FaxSourceType
    {
        DropEmail = 0,
        DropFCL = 1,
        DropSimple = 2,
        DropDotFax = 3,
        DropCTL = 6,
        MFP = 4,
        CloudSync = 5,
        EnterprisePrinterClient = 7,
        DropCsv = 13
    }
}
