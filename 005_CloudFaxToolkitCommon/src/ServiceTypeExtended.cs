/*
 * Service types; each nonzero value is a separate bit, so types can be combined with bitwise OR,
 * and Unknown is 0.
 */
namespace CloudFaxToolkit.Common
{
    public enum ServiceTypeExtended
    {
        Unknown = 0,
        KernelDriver = 0x0000001,
        FileSystemDriver = 0x00000002,
        Adapter = 0x00000004,
        RecognizerDriver = 0x00000008,
        Win32OwnProcess = 0x00000010,
        Win32ShareProcess = 0x00000020,
        InteractiveProcess = 0x00000100

    }
}
