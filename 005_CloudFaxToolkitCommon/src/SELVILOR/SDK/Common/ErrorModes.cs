/*
 * Names bit flags for process error modes; values combine with bitwise OR, and Default, zero, sets
 * none.
 */
using log4net;
using Microsoft.Win32;
using SuperCommon;
using System;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Xml.Serialization;

namespace SELVILOR.SDK.Common
{
    [Flags]
    public enum ErrorModes
    {
        Default = 0x0,
        FailCriticalErrors = 0x1,
        NoGpFaultErrorBox = 0x2,
        NoAlignmentFaultExcept = 0x0004,
        /// <summary>
        /// Sits on bit 15, so FailCriticalErrors | NoOpenFileErrorBox gives 0x8001.
        /// </summary>
        NoOpenFileErrorBox = 0x8000
    }
}
