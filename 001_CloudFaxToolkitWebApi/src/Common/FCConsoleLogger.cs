/*
 * Logger that prints each message to the console as a pipe-delimited row. The escape string is
 * empty, so fields are not quoted. Init and Dispose do nothing, and any failure while writing is
 * ignored.
 */
using System;

namespace CloudFaxToolkit.WebApi.Common
{
    public class FCConsoleLogger : FCBaseLogger
    {
        public const string MODNAME = "FCConsoleLogger";

        public FCConsoleLogger()
            : base()
        {
        }

        public override void Init()
        {
            /* no-op */
        }
        public override void WriteLine(FCLogMessage msg)
        {
            try
            {
                Console.WriteLine(msg.ToDelimitedRowString("|", ""));
            }
            catch { }
        }

        public override void Dispose()
        {
            /*      no-op        */
        }

    }
}
