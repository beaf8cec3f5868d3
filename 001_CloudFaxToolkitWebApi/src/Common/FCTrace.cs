/*
 * Static trace writer. The string overloads check verbocity with LogHelper.CheckFilter, then build
 * an FCLogMessage with the given or configured user and the configured host and process names.
 * That message goes to System.Diagnostics.Trace as its XML form, which FCLogMessage.Parse can read
 * back. WriteLine(FCLogMessage) skips the filter.
 */
using System.Diagnostics;
using CloudFaxToolkit.WebApi.Config;

namespace CloudFaxToolkit.WebApi.Common
{
    public static class FCTrace
    {
        /// <summary>
        /// Defaults to Info severity and Verbose verbocity.
        /// </summary>
        public static void WriteLine(string message)
        {
            WriteLine(message, LogSeverity.Info, LogVerbocity.Verbose);
        }

        public static void WriteLine(string message, LogSeverity severity, LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine_Private(message, "", Config.Config.WindowsUserName, severity);
            }
        }

        public static void WriteLine(string message, string moduleName, LogSeverity severity, LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine_Private(message, moduleName, Config.Config.WindowsUserName, severity);
            }
        }

        public static void WriteLine(string message, string moduleName, string user, LogSeverity severity, LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine_Private(message, moduleName, user, severity);
            }
        }

        /// <summary>
        /// Output goes to whatever trace listeners are configured. No verbocity check is made here.
        /// </summary>
        public static void WriteLine(FCLogMessage msg)
        {
            Trace.WriteLine(msg.ToXMLString());
        }


        private static void WriteLine_Private(string message, string moduleName, string user, LogSeverity severity)
        {
            WriteLine(new FCLogMessage(message, moduleName, severity, user, Config.Config.LocalHostName, Config.Config.ProcessName));
        }
    }
}
