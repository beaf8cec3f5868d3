/*
 * Fields a parsed value can be mapped to, numbered 0 to 30 by position. FclFileParser switches on
 * strings spelled like these member names, such as "TermNumber", not on these numbers.
 */
namespace CloudFaxToolkit.Common
{
    public enum ParseParameterMappings
    {
        AttachmentPath = 0,
        AttachmentFileName = 1,
        AttachmentFileExtension = 2,
        CoversheetFrom = 3,
        CoversheetFromCompany = 4,
        CoversheetMessage = 5,
        CoversheetTo = 6,
        CoversheetToFax = 7,
        CoversheetToCompany = 8,
        BillingCode = 9,
        Header = 10,
        FeedbackEmail = 11,
        JobName = 12,
        FromName = 13,
        TableMapField = 14,
        TermNumber = 15,
        ToName = 16,
        DeviceName = 17,
        DeviceIp = 18,
        ApiLoginField = 19,
        FaxLineField = 20,
        Custom1 = 21,
        Custom2 = 22,
        Custom3 = 23,
        Custom4 = 24,
        Custom5 = 25,
        Custom6 = 26,
        Custom7 = 27,
        Custom8 = 28,
        Custom9 = 29,
        Custom10 = 30
    }
}
