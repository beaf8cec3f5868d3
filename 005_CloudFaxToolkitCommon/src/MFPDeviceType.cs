/*
 * Device makes with display labels; the named makes pass three strings to DisplayName, while
 * Unknown and Default pass one.
 */
using SuperCommon;

namespace CloudFaxToolkit.Common
{
    public enum MFPDeviceType
    {
        [DisplayName("Unknown")]
        Unknown = 0,
        [DisplayName("Canon", "Canon", "Canon")]
        Canon = 1,
        [DisplayName("Xerox", "Xerox", "Xerox")]
        Xerox = 2,
        [DisplayName("Konica-Minolta", "Konica-Minolta", "KONICA")]
        KonicaMinolta = 3,
        [DisplayName("Default")] Default = 4
    }
}
