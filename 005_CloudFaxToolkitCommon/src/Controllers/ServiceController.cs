/*
 * Starts and stops the service's controllers in a fixed order. Start initialises the configuration
 * if needed, then logging, the health check, fax and action controllers, then the modules switched
 * on in the configuration. Stop calls Stop on every controller, whether or not Start enabled it.
 */
using System;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Common;
using Config = CloudFaxToolkit.Common.DAL.Config;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class ServiceController
    {
        static string controllerName = "ServiceController";
        /// <summary>
        /// Read through a property on each use, so it reflects DalConfig as loaded by
        /// AppConfig.Init inside Start.
        /// </summary>
        static Config config { get { return AppConfig.DalConfig; } }

        //Will throw exceptions
        public static void Start()
        {           
            try
            {
                // Skips AppConfig.Init when the host has already run it, so Start can follow an
                // earlier init.
                if (! AppConfig._initDone)
                {
                    AppConfig.Init(ApplicationType.Service);
                }

                //Set up our logging handler
                LogController.Init(AppConfig.NodeName, AppConfig.Logger);
                HealthCheckController.Init();
                FaxController.Init(AppConfig.AppMode); //Start the fax server as early as possible so lines are available
                InboundActionController.Init(AppConfig.AppMode);
                OutboundActionController.Init();

                if (config.DropFoldersEnabled) DropFolderController.Init();
                PurgeProcessController.Init(AppConfig.AppMode);
                CacheProcessController.Init();
                if (config.AllowedSenderSyncModuleEnabled) AllowedSenderProcessController.Init();
                if (config.UserSyncModuleEnabled) UserSyncProcessController.Init();
                if (config.DbPurgeEnabled)
                {
                    DalController.InitArchiver();  //Load these before DB process controller inits
                    DbArchiveProcessController.Init();
                }
            }
            catch (Exception ex)
            {
                // Any failure skips the remaining Init calls and reaches the caller. Controllers
                // already initialised are not stopped here.
                throw ex;
            }
        }

        public static void Stop()
        {                      
            LogController.LogInfo(controllerName, "Service Stop() Called.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
            DropFolderController.Stop();
            InboundActionController.Stop();
            OutboundActionController.Stop();
            FaxController.Stop();
            CacheProcessController.Stop();
            PurgeProcessController.Stop();
            DbArchiveProcessController.Stop();
            UserSyncProcessController.Stop();
            AllowedSenderProcessController.Stop();
        }
    }
}
