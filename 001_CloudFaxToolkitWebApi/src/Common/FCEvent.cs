using System;
using System.Diagnostics;

namespace CloudFaxToolkit.WebApi.Common
{
    /// <summary>
    /// Writes an entry to the machine's event log, making the source under the given log when it is new.
    /// </summary>
    public static class FCEvent
    {
        public static void Publish(Exception e, EventLogEntryType type, string logName, string source)
        {
            Publish(e.ToString(), type, logName, source);
        }

        public static void Publish(string message, EventLogEntryType type, string logName, string source)
        {
            if (!EventLog.SourceExists(source))
                EventLog.CreateEventSource(source, logName);
            EventLog.WriteEntry(source, message, type);
        }
    }
}
