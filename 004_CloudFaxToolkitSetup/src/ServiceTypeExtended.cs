/*
 * Windows service type codes, each a single bit, so a combined type such as 0x10 | 0x100 gives
 * 0x110 and can be tested bit by bit.
 */
using System.Runtime.InteropServices;	// basic win32 functionality
using System.ComponentModel;			// used by Win32Exception class

namespace CloudFaxToolkit.Setup
{
    public enum ServiceTypeExtended
    {
        Unknown = 0x00000000,
        KernelDriver = 0x00000001,
        FileSystemDriver = 0x00000002,
        Adapter = 0x00000004,
        RecognizerDriver = 0x00000008,
        Win32OwnProcess = 0x00000010,
        Win32ShareProcess = 0x00000020,
        InteractiveProcess = 0x00000100,
    }
}
