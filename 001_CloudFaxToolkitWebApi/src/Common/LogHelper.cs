namespace CloudFaxToolkit.WebApi.Common
{
    public static class LogHelper
    {
        /// <summary>
        /// A message passes when its verbosity is at or below the configured one (LogVerbosity) in
        /// enum order.
        /// </summary>
        public static bool CheckFilter(LogVerbocity verbocity)
        {
            return verbocity <= Config.Config.LogVerbocity;
        }

        /// <summary>
        /// Returns the logger without calling Init. The site has the console, CSV and file loggers;
        /// any other type writes to the console.
        /// </summary>
        public static ILogger GetLogger(LogType type)
        {
            switch (type)
            {
                case LogType.Csv:
                    return new FCCsvLogger();
                case LogType.File:
                    return new FCFileLogger();
                default:
                    return new FCConsoleLogger();
            }
        }
    }
}
