/*
 * Static logging front end. Init stores the node name and an ILogger, and every method funnels
 * into the five-argument WriteLine, which forwards to that logger with the module name prefixed by
 * the node name. The LogError, LogWarning, LogStatus and LogInfo helpers also prefix the message
 * with the node name and a level word, and pass an empty user.
 */
using CloudFaxToolkit.WebApi.Common;
using System;

namespace CloudFaxToolkit.WebApi.Controllers
{
    public static class LogController
    {
        #region Members

        private static String nodeName;

        private static ILogger logger;

        public static ILogger LoggerInstance { get { return logger; } }

        #endregion

        #region Init



        public static void Init(String nodeName, ILogger logger)
        {
            LogController.nodeName = nodeName;
            LogController.logger = logger;
        }

        #endregion

        #region Log

        /// <summary>
        /// Default verbosity differs per level: Error uses Silent, Warning Quiet, Status Verbose
        /// and Info Everything. Example: with node "N1", LogError("DalController", "x") sends "N1
        /// Error: x" with module "N1:DalController".
        /// </summary>
        public static void LogError(String controllerName, String Message, LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent)
        {
            WriteLine(nodeName + " Error: " + Message, controllerName, "", severity, verbocity);
        }

        public static void LogWarning(String controllerName, String Message, LogSeverity severity = LogSeverity.Warning, LogVerbocity verbocity = LogVerbocity.Quiet)
        {
            WriteLine(nodeName + " Warning: " + Message, controllerName, "", severity, verbocity);
        }

        public static void LogStatus(String controllerName, String Message, LogSeverity severity = LogSeverity.Status, LogVerbocity verbocity = LogVerbocity.Verbose)
        {
            WriteLine(nodeName + " Status: " + Message, controllerName, "", severity, verbocity);
        }

        public static void LogInfo(String controllerName, String Message, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Everything)
        {
            WriteLine(nodeName + " Info: " + Message, controllerName, "", severity, verbocity);
        }

        public static void WriteLine(String message, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose)
        {
            WriteLine(message, "", "", severity, verbocity);
        }

        /// <summary>
        /// A call with two strings and a severity binds to this overload, not to the three-string
        /// one.
        /// </summary>
        public static void WriteLine(String message, String MODNAME, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose)
        {
            WriteLine(message, MODNAME, "", severity, verbocity);
        }


        public static void WriteLine(String message, String MODNAME, String user, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose)
        {
            // Before Init the logger is null, so this call throws.
            logger.WriteLine(message, nodeName + ":" + MODNAME, user, severity, verbocity);
        }

        #endregion
    }
}
