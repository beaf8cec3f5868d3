using SuperCommon;
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.WebApi.Common
{
    public enum FileType
    {
        TIFF,
        PDF
    }

    public interface ILogger : IDisposable
    {
        void Init();
        void WriteLine(string message, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);
        void WriteLine(List<string> messages, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);
        void WriteLine(string message, string moduleName, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);
        void WriteLine(string message, string moduleName, string user, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);
        /// <summary>
        /// Exception overload defaults to Error severity with Silent verbosity, unlike the message
        /// overloads that default to Info and Verbose.
        /// </summary>
        void WriteLine(Exception e, string moduleName = "", string user = "", LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent);
        void WriteLine(FCLogMessage msg);
        void WriteLine(FCLogMessage msg, LogVerbocity verbocity);
    }

    public enum ConfigType
    {
        Inbound,
        AllowedSenderSync,
        UserSync,
        Domain,
        SmtpClient,
        InboundEmailMessage,
        Global,
        Version,
        OutboundSync,
        RfConnect,
        Outbound,
        Archiver,
        PrintDriver
    }

    public enum DalType
    {
        CftSqlDb
    }

    public enum LogType
    {
        Null,
        Trace,
        Console,
        Csv,
        File,
        DebugForm
    }

    /// <summary>
    /// Values start at 1 and grow with severity, so severities can be compared numerically.
    /// </summary>
    public enum LogSeverity
    {
        Info = 1,
        Status = 2,
        Warning = 3,
        Error = 4,
        UnhandledError = 5,
    }

    /// <summary>
    /// Ordered from least to most output, with numeric values starting at 1.
    /// </summary>
    public enum LogVerbocity
    {
        Silent = 1,
        Quiet = 2,
        Verbose = 3,
        Everything = 4
    }

    /// <summary>
    /// Each member carries a readable name through DisplayName, used where the OS is shown to a
    /// person.
    /// </summary>
    public enum OSVersion
    {
        [DisplayName("Unknown OS")] Unknown,
        [DisplayName("Windows 2000 Server")] Win2KServer,
        [DisplayName("Windows 2000 Pro")] Win2KPro,
        [DisplayName("Windows XP")] WinXP,
        [DisplayName("Windows 2003 Server")] Win2003Server,
        [DisplayName("Windows 2008 Server")] Win2008Server,
        [DisplayName("Windows Vista")] WinVista,
        [DisplayName("Windows 7")] Win7,
        [DisplayName("Windows 8")] Win8,
        [DisplayName("Windows 10")] Win10,
        [DisplayName("Windows 2012 Server")] Win2012Server,
        [DisplayName("Windows 2016 Server")] Win2016Server,
        [DisplayName("Linux")] Linux,
        [DisplayName("CentOS")] CentOS
    };

    /// <summary>
    /// Marked as flags so values can be combined with bitwise OR, for example FailCriticalErrors |
    /// NoOpenFileErrorBox gives 0x8001.
    /// </summary>
    [Flags()]
    public enum ErrorModes
    {
        /// Use the system default, which is to display all error dialog boxes.
        Default = 0x0,
        /// The system does not display the critical-error-handler message box. Instead, 
        /// the system sends the error to the calling process.
        FailCriticalErrors = 0x1,
        /// The system does not display the general-protection-fault message box. This flag 
        /// should only be set by debugging applications that handle general 
        /// protection (GP) faults themselves with an exception handler.
        NoGpFaultErrorBox = 0x2,
        /// The system automatically fixes memory alignment faults and makes them invisible to the application. 
        /// It does this for the calling process and any descendant processes. This feature is only supported by 
        /// certain processor architectures.
        /// After this value is set for a process, subsequent attempts to clear the value are ignored.
        NoAlignmentFaultExcept = 0x4,
        /// <summary>
        /// Suppresses the message box shown when a file cannot be found, returning the error to the
        /// calling process instead.
        /// </summary>
        NoOpenFileErrorBox = 0x00008000
    }
}
