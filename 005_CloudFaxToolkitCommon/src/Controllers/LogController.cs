/*
 * Routes each log line to one of two file loggers and also records lines at Info severity or above
 * as Alert rows in the DAL. Init must run before any logging, because it sets the node name and
 * the loggers that every write uses. The LogError, LogWarning, LogInfo and LogStatus helpers
 * prefix the node name and a level label, then all funnel into the full WriteLine overload.
 */
using CloudFaxToolkit.Common.DAL;
using System.Collections.Generic;
using System;
using SELVILOR.SDK.Common;
using System.IO;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Logs error, warning, and status messages and saves them to a DAL.
    /// </summary>
    public static class LogController
    {
        // Name saved with DAL log entries.
        private static string nodeName;

        // File logger.
        private static ILogger logger;

        /// <summary>
        /// Second logger used when LoggerType.AdSync is requested; it stays a null logger unless a
        /// file logger can be built in Service mode.
        /// </summary>
        private static ILogger adSyncLogger;

        public static ILogger LoggerInstance
        {
            get
            {
                return logger;
            }
        }

        public static ILogger AdSyncLoggerInstance
        {
            get
            {
                return adSyncLogger;
            }
        }


        /// <summary>
        /// Stores the node name and default logger, then sets up the AdSync logger, replacing
        /// whatever an earlier call left.
        /// </summary>
        public static void Init(string nodeName, ILogger logger)
        {
            LogController.nodeName = nodeName;
            LogController.logger = logger;
            adSyncLogger = new FCNullLogger();
            // In Service mode the AdSync log sits in the main log's folder with _AdSync before the
            // extension, so cft.log becomes cft_AdSync.log. The casts require the main logger to
            // be an FCFileLogger; any failure is swallowed and the null logger stays in place.
            if (AppConfig.ApplicationType == Common.ApplicationType.Service)
            {
                try
                {

                    adSyncLogger = new FCFileLogger(((FCFileLogger)logger).LogFolder, Path.GetFileNameWithoutExtension(((FCFileLogger)logger).LogFile) + "_AdSync" + Path.GetExtension(((FCFileLogger)logger).LogFile), "AdSyncLogFile");
                    adSyncLogger.Init();
                }
                catch { }
            }
        }

        /// <summary>
        /// Log an error
        /// </summary>
        /// <param name="controllerName"></param>
        /// <param name="message"></param>
        public static void LogError(string controllerName, string logText, LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent, LoggerType loggerType = LoggerType.Default)
        {
            // Example: node N1 and text Timeout give the line N1 Error: Timeout, with the caller's
            // severity and verbosity passed on unchanged.
            WriteLine(LogController.nodeName + " Error: " + logText, controllerName, "", severity, verbocity, loggerType);
        }

        /// <summary>
        /// Log a warning
        /// </summary>
        /// <param name="controllerName"></param>
        /// <param name="message"></param>
        public static void LogWarning(string controllerName, string Message, LogSeverity severity = LogSeverity.Warning, LogVerbocity verbocity = LogVerbocity.Quiet, LoggerType loggerType = LoggerType.Default)
        {
            WriteLine(LogController.nodeName + " Warning: " + Message, controllerName, "", severity, verbocity, loggerType);
        }

        /// <summary>
        /// Log info
        /// </summary>
        /// <param name="controllerName"></param>
        /// <param name="message"></param>
        public static void LogInfo(string controllerName, string logText, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Everything, LoggerType loggerType = LoggerType.Default)
        {
            WriteLine(LogController.nodeName + " Info: " + logText, controllerName, "", severity, verbocity, loggerType);
        }

        /// <summary>
        /// Log status
        /// </summary>
        /// <param name="controllerName"></param>
        /// <param name="message"></param>
        public static void LogStatus(string controllerName, string Message, LogSeverity severity = LogSeverity.Status, LogVerbocity verbocity = LogVerbocity.Verbose, LoggerType loggerType = LoggerType.Default)
        {
            WriteLine(LogController.nodeName + " Status: " + Message, controllerName, "", severity, verbocity, loggerType);
        }


        /// <summary>
        /// Message types other than Info, Warning and Error are not logged.
        /// </summary>
        public static void LogFuncResultMessages(string controllerName, List<FuncMsg> Messages, LoggerType loggerType = LoggerType.Default)
        {
            Messages.ForEach(i =>
            {
                switch (i.MsgType)
                {
                    case FuncMsg.FuncMsgType.Info:
                        LogInfo(controllerName, i.Msg, LogSeverity.Info, LogVerbocity.Everything, loggerType);
                        break;
                    case FuncMsg.FuncMsgType.Warning:
                        LogWarning(controllerName, i.Msg, LogSeverity.Warning, LogVerbocity.Quiet, loggerType);
                        break;
                    case FuncMsg.FuncMsgType.Error:
                        LogError(controllerName, i.Msg, LogSeverity.Error, LogVerbocity.Silent, loggerType);
                        break;
                }
            });



        }


        /// <summary>
        /// This overload and the next pass the caller's severity and verbocity onward.
        /// </summary>
        public static void WriteLine(string message, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose, LoggerType loggerType = LoggerType.Default)
        {
            // Fills the missing module name and user with empty strings.
            WriteLine(message, "", "", severity, verbocity, loggerType);
        }

        public static void WriteLine(string message, string MODNAME, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose, LoggerType loggerType = LoggerType.Default)
        {
            WriteLine(message, MODNAME, "", severity, verbocity, loggerType);
        }

        /// <summary>
        /// Write a line to the log file and save it to the DAL.
        /// </summary>
        /// <param name="message"></param>
        public static void WriteLine(string message, string MODNAME, string user, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose, LoggerType loggerType = LoggerType.Default)
        {
            // Exactly one file logger is chosen by loggerType; any other value writes to no file,
            // though the DAL step below still runs. The module is written as nodeName:MODNAME.
            if (loggerType == LoggerType.Default)
                logger.WriteLine(message, nodeName + ":" + MODNAME, user, severity, verbocity);

            if (loggerType == LoggerType.AdSync)
                adSyncLogger.WriteLine(message, nodeName + ":" + MODNAME, user, severity, verbocity);

            // Save log entry to DAL.
            try
            {
                // Relies on enum order: only severities at or above Info become Alerts. Each alert
                // gets a fresh Guid and the UTC time, and a DAL failure is swallowed so it never
                // escapes to the code that was logging.
                if (severity >= LogSeverity.Info)
                {
                    Alert alert = new Alert();
                    alert.Controller = MODNAME;
                    alert.NodeName = nodeName;
                    alert.Id = Guid.NewGuid();
                    alert.Message = message;
                    alert.CreatedUtc = System.DateTime.UtcNow;
                    DalController.AlertInsert(alert);
                }
            }
            catch
            {

            }


        }


    }
}
