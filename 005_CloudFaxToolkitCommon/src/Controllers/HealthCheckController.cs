/*
 * Checks that every folder path of every drop folder configuration exists, creating any that are
 * missing, and can block until that succeeds. Init loads the folder list once into the static
 * field that FileSystemIsUp reads, so Init must run first. Configuration changes made later are
 * not seen until Init runs again. WaitIfFileSystemDown loops on FileSystemIsUp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.Common.Controllers
{
    public static class HealthCheckController
    {
        static string controllerName = "HealthCheckController";
        /// <summary>
        /// Null until Init runs; FileSystemIsUp iterates over it, so calling that first throws a
        /// NullReferenceException.
        /// </summary>
        static List<DropFolderConfig> folders;

        public static void Init()
        {
            folders = DalController.DropFolderConfigGetAll();           
        }

        /// <summary>
        /// Checks the drop, temp, success, failed and notification paths of each folder. An empty
        /// path is skipped, and a missing one is created. A failed creation is logged and makes the
        /// result false, but checking goes on, so one call logs every failing path. With no folders
        /// configured, the result is true.
        /// </summary>
        public static bool FileSystemIsUp()
        {
            bool fileSystemIsUp = true;

            foreach (DropFolderConfig df in folders)
            {
                if (df.DropPath.FullPath != "")
                {
                    // Directory.Exists returns false for a path that cannot be reached or read as
                    // well as for a missing one. Such a path also goes to CreateDirectory, and its
                    // failure there is what marks the file system down.
                    if (!Directory.Exists(df.DropPath.FullPath))
                    {
                        try { Directory.CreateDirectory(df.DropPath.FullPath); }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, "Cannot find directory " + df.DropPath.FullPath + " and failed creating it. " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            fileSystemIsUp = false;
                        }
                    }
                }

                if (df.TempPath.FullPath != "")
                {
                    if (!Directory.Exists(df.TempPath.FullPath))
                    {
                        try { Directory.CreateDirectory(df.TempPath.FullPath); }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, "Cannot find directory " + df.TempPath.FullPath + " and failed creating it. " +ex.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            fileSystemIsUp = false;
                        }
                    }
                }

                if (df.SuccessPath.FullPath != "")
                {
                    if (!Directory.Exists(df.SuccessPath.FullPath))
                    {
                        try { Directory.CreateDirectory(df.SuccessPath.FullPath); }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, "Cannot find directory " + df.SuccessPath.FullPath + " and failed creating it. " + ex.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            fileSystemIsUp = false;
                        }
                    }
                }

                if (df.FailedPath.FullPath != "")
                {
                    if (!Directory.Exists(df.FailedPath.FullPath))
                    {
                        try { Directory.CreateDirectory(df.FailedPath.FullPath); }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, "Cannot find directory " + df.FailedPath.FullPath + " and failed creating it. " + ex.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);

                            fileSystemIsUp = false;
                        }
                    }
                }

                if (df.NotificationPath.FullPath != "")
                {
                    if (!Directory.Exists(df.NotificationPath.FullPath))
                    {
                        try { Directory.CreateDirectory(df.NotificationPath.FullPath); }
                        catch (Exception ex)
                        {
                            LogController.LogError(controllerName, "Cannot find directory " + df.NotificationPath.FullPath + " and failed creating it. " + ex.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                            fileSystemIsUp = false;
                        }
                    }
                }
            }

            return fileSystemIsUp;
        }

        /// <summary>
        /// Blocks the calling thread until the check passes, sleeping 60 seconds between attempts
        /// with no upper limit. Each attempt retries creating the missing directories.
        /// </summary>
        public static void WaitIfFileSystemDown()
        {
            while (!FileSystemIsUp())
            {
                LogController.LogError(controllerName, "File System may be down, waiting 60 seconds.", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                Thread.Sleep(60000);
            }
        }
    }
}
