/*
 * Startup wiring. It reads the node name and log type from Config, creates and initializes the
 * logger, and hands it to LogController. It then builds the DAL for the configured type, hands it
 * to DalController and logs whether the DAL answered as up. The logger is set up first so that the
 * DAL messages have somewhere to go.
 */
using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.WebApi.Controllers;
using CloudFaxToolkit.WebApi.DAL;
using System;

namespace CloudFaxToolkit.WebApi.Config
{
    public static class AppConfig
    {
        public static void Init()
        {
            String nodeName = Config.NodeName;

            ILogger logger = CloudFaxToolkit.WebApi.Common.LogHelper.GetLogger(Config.LogType);
            logger.Init();


            LogController.Init(nodeName, logger);

            LogController.LogInfo("Application_Start",
                "New " + Config.LogType.ToString() + " logger has been created and initialized.");

            IDal dal = null;

            // Only CftSqlDb creates a DAL; any other value leaves dal null when it reaches
            // DalController.Init.
            switch (Config.DalType)
            {
                case CloudFaxToolkit.WebApi.Common.DalType.CftSqlDb:
                    dal = new CloudFaxToolkit.WebApi.DAL.DalCftSqlDb(Config.ConnString);
                    break;
            }

            DalController.Init(dal, nodeName);

            // This is a single check with no waiting; a down DAL is only logged as an error, and
            // startup carries on.
            Boolean isUp = DalController.DalIsUp();

            LogController.LogInfo("Application_Start",
                String.Format("Dal Controller ({0}) has been initialized.", Config.DalType));

            if (isUp)
            {
                LogController.LogInfo("Application_Start",
                    String.Format("Dal Controller ({0}) is Up.", Config.DalType));
            }
            else
            {
                LogController.LogError("Application_Start",
                    String.Format("Dal Controller ({0}) is Down.", Config.DalType));
            }
        }
    }
}
