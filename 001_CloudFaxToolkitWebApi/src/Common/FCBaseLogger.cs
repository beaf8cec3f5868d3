/*
 * Base class for loggers. Every WriteLine overload wraps its arguments in an FCLogMessage and
 * sends it to WriteLine(msg, verbocity). That method passes the message through
 * LogHelper.CheckFilter and then calls the abstract WriteLine(msg), which each subclass implements
 * to do the actual writing. Init is abstract for subclass setup, and Dispose does nothing unless a
 * subclass overrides it.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.WebApi.Common
{
    public abstract class FCBaseLogger : ILogger, IDisposable
    {
        public const string MODNAME = "FCBaseLogger";

        public abstract void Init();
        public abstract void WriteLine(FCLogMessage msg);
        public virtual void WriteLine(string message, LogSeverity severity, LogVerbocity verbocity)
        {
            WriteLine(new FCLogMessage(message, "", severity), verbocity);
        }
        public virtual void WriteLine(List<string> messages, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose)
        {
			// Each string becomes its own message with the same severity, and each one goes
			// through the filter separately. A null list throws here.
			messages.ForEach(i => this.WriteLine(new FCLogMessage(i, "", severity), verbocity));
        }
        public virtual void WriteLine(string message, string moduleName, LogSeverity severity, LogVerbocity verbocity)
        {
            WriteLine(new FCLogMessage(message, moduleName, severity), verbocity);
        }
        public virtual void WriteLine(string message, string moduleName, string user, LogSeverity severity, LogVerbocity verbocity)
        {
            WriteLine(new FCLogMessage(message, moduleName, severity, user), verbocity);
        }
        /// <summary>
        /// Exceptions default to Error severity and Silent verbocity. The message text is
        /// "Exception: " plus the exception's ToString().
        /// </summary>
        public virtual void WriteLine(Exception e, string moduleName = "", string user = "", LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent)
        {
            WriteLine(new FCLogMessage(e, moduleName, severity, user), verbocity);
        }


        /// <summary>
        /// The one place where verbocity filtering happens. Calling WriteLine(msg) directly skips
        /// the filter.
        /// </summary>
        public virtual void WriteLine(FCLogMessage msg, LogVerbocity verbocity)
        {
            if (LogHelper.CheckFilter(verbocity))
            {
                WriteLine(msg);
            }
        }


        public virtual void Dispose()
        {
            /*      no-op        */
        }
    }
}
