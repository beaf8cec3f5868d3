/*
 * Lists operating systems, each with a display name given by the DisplayNameAttribute from
 * SuperCommon.
 */
using SuperCommon;

namespace SELVILOR.SDK.Common
{
	/// <summary>
	/// Values are explicit from 0 to 13, so Unknown is what an unset field holds. Numeric order is
	/// not release order: WinVista 6 follows Win2008Server 5, and Win2012Server 10 follows Win10 9,
	/// so &lt; and &gt; do not rank versions by age.
	/// </summary>
	public enum OSVersion
	{
        [DisplayNameAttribute("Unknown OS")]
        Unknown = 0,

        [DisplayNameAttribute("Windows 2000 Server")]
		Win2KServer = 1,

        [DisplayNameAttribute("Windows 2000 Pro")]
        Win2KPro = 2,

        [DisplayNameAttribute("Windows XP")]
        WinXP = 3,

        [DisplayNameAttribute("Windows 2003 Server")]
        Win2003Server = 4,

        [DisplayNameAttribute("Windows 2008 Server")]
        Win2008Server = 5,

        [DisplayNameAttribute("Windows Vista")]
        WinVista = 6,

        [DisplayNameAttribute("Windows 7")]
        Win7 = 7,

        [DisplayNameAttribute("Windows 8")]
        Win8 = 8,

        [DisplayNameAttribute("Windows 10")]
        Win10 = 9,

        [DisplayNameAttribute("Windows 2012 Server")]
        Win2012Server = 10,

        [DisplayNameAttribute("Windows 2016 Server")]
        Win2016Server = 11,

        /// <summary>
        /// Linux and CentOS are separate members, so a CentOS value does not compare equal to
        /// Linux.
        /// </summary>
        [DisplayNameAttribute("Linux")]
        Linux = 12,

        [DisplayNameAttribute("CentOS")]
        CentOS = 13
    };
}
