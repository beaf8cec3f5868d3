/*
 * Defines the logging contract and the enums that classify entries by output target, amount logged
 * and seriousness. WriteLine overloads accept plain text, message lists, module and user names,
 * exceptions or FCLogMessage objects. Init is a separate call from construction, and loggers are
 * IDisposable.
 */
using System;
using System.Collections.Generic;

namespace SELVILOR.SDK.Common
{
    public enum LogType
    {
        Null = 0,
        Trace,
        Console,
        Csv,
        File,
        DebugForm
    };

    /// <summary>
    /// Starts at 1 (Silent 1, Quiet 2, Verbose 3, Everything 4), so default(LogVerbocity) is 0 and
    /// matches no member.
    /// </summary>
    public enum LogVerbocity
    {
        Silent = 1,
        Quiet,
        Verbose,
        Everything
    };

    /// <summary>
    /// Runs from Info 1 to UnhandledError 5, so default(LogSeverity) is 0 and matches no member.
    /// </summary>
    public enum LogSeverity
    {
        Info = 1,
        Status,
        Warning,
        Error,
        UnhandledError
    };

    public interface ILogger : IDisposable
    {
        void Init();

        void WriteLine(string message, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);

        void WriteLine(List<string> messages, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);

        void WriteLine(string message, string moduleName, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);

        void WriteLine(string message, string moduleName, string user, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose);

        /// <summary>
        /// The exception overload defaults to Error and Silent, while the text overloads default to
        /// Info and Verbose.
        /// </summary>
        void WriteLine(Exception e, string moduleName = "", string user = "", LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent);

        void WriteLine(FCLogMessage msg);

        void WriteLine(FCLogMessage msg, LogVerbocity verbocity);
    }
}
