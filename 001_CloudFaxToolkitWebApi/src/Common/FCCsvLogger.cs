/*
 * File logger that writes comma-separated rows with each field wrapped in double quotes. On
 * construction it tries to log a header row of column names. Severity decides which log4net level
 * each row is written at.
 */
using log4net;
using CloudFaxToolkit.WebApi.Config;

namespace CloudFaxToolkit.WebApi.Common
{
    public class FCCsvLogger : FCFileLogger
    {
        public const string MODNAME = "FCCsvLogger";

        /// <summary>
        /// Uses the configured log folder, a fixed CSV file name and the log name "CsvLog".
        /// </summary>
        public FCCsvLogger()
            : this(Config.Config.LogFolder, "CloudFaxToolKit.csv", "CsvLog")
        {

        }

        public FCCsvLogger(string folder, string filename, string logname = "CsvLog")
            : base(folder, filename, logname)
        {
            try
            {
                // A default-constructed message is used only to produce the column header names
                // from ToDelimitedColumnString. Any error here is swallowed.
                var K = new FCLogMessage();

                logger.Info(K.ToDelimitedColumnString(","));
            }
            catch { }
        }

        public override void WriteLine(FCLogMessage msg)
        {
            try
            {
                var K = msg.ToDelimitedRowString(",");

                // Info and Status map to Info, Warning to Warn, Error to Error and UnhandledError
                // to Fatal. Any other severity falls back to Info.
                if (msg.Severity == LogSeverity.Info || msg.Severity == LogSeverity.Status)
                    logger.Info(K);
                else
                    if (msg.Severity == LogSeverity.Warning)
                        logger.Warn(K);
                    else
                        if (msg.Severity == LogSeverity.Error)
                            logger.Error(K);
                        else
                            if (msg.Severity == LogSeverity.UnhandledError)
                                logger.Fatal(K);
                            else
                                logger.Info(K);
            }
            catch { }
        }

    }
}
