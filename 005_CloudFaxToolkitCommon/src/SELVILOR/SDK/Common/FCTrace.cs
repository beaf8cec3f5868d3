/*
 * Writes log messages to System.Diagnostics.Trace as XML. Every string overload first checks the
 * verbosity with LogHelper.CheckFilter and drops the message if the check fails. Otherwise
 * WriteLine_Private wraps the message in an FCLogMessage together with the module, user, host and
 * process name. The FCLogMessage overload writes directly and skips the filter.
 */
using System.Diagnostics;

namespace SELVILOR.SDK.Common
{
    public static class FCTrace
    {
        #region C# Method

        public static void WriteLine(string message)
        {
            // Defaults to Info severity, Verbose verbosity, no module name and the current Windows
            // user.
            WriteLine(message, LogSeverity.Info, LogVerbocity.Verbose);
        }

        public static void WriteLine(string message, LogSeverity severity, LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine_Private(message, "", Config.WindowsUserName, severity);
            }
        }

        public static void WriteLine(string message, string moduleName, LogSeverity severity, LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine_Private(message, moduleName, Config.WindowsUserName, severity);
            }
        }

        public static void WriteLine(string message, string moduleName, string user, LogSeverity severity,
            LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine_Private(message, moduleName, user, severity);
            }
        }

        public static void WriteLine(FCLogMessage msg)
        {
            Trace.WriteLine(msg.ToXMLString());
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Adds the local host name and process name from Config to every message, then passes it
        /// to the unfiltered overload.
        /// </summary>
        private static void WriteLine_Private(string message, string moduleName, string user, LogSeverity severity)
        {
            WriteLine(new FCLogMessage(message, moduleName, severity, user, Config.LocalHostName, Config.ProcessName));
        }

        #endregion
    }
}
