using System;
using Microsoft.Win32;

namespace SuperCommon
{
    /// <summary>
    /// The name of the operating system this process runs on, as Windows gives it ("Windows Server
    /// 2016 Standard"), or the runtime's own description elsewhere.
    /// </summary>
    public static class OSVersionInfo
    {
        public static string Name
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                    {
                        var productName = key?.GetValue("ProductName") as string;
                        if (!string.IsNullOrEmpty(productName))
                            return productName;
                    }
                }
                return Environment.OSVersion.VersionString;
            }
        }
    }
}
