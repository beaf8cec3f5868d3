/*
 * Runs two loops, one for inbound records and one for outbound records, that purge or archive
 * database rows older than a retention period within a configured window of UTC hours. Init loads
 * the main and archiver configuration into shared static state. Only when purging is enabled does
 * it leave exactly one scheduled Process row per direction and start that direction's thread.
 * Every minute each loop claims and fetches its process; if one comes back and the current hour is
 * in the window, Archive calls the data layer, records the status and sets the next start to the
 * configured start hour. Stop aborts both threads.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using SELVILOR.SDK.Common;
using CloudFaxToolkit.Common.DAL;
using Config = CloudFaxToolkit.Common.DAL.Config;

namespace CloudFaxToolkit.Common.Controllers
{
    internal static class DbArchiveProcessController
    {
        private static Thread archiverOutboundThread = null;
        private static Thread archiverInboundThread = null;
        private static string controllerName = "DbArchiveProcessController";
        /// <summary>
        /// Set once by Init and then read by every thread; it stays null if Init has not loaded it,
        /// so the loops and the hour window depend on Init succeeding first.
        /// </summary>
        private static ArchiverConfig archiverConfig = null;

        /// <summary>
        /// Initialize this controller's operation
        /// </summary>
        public static void Init()
        {
            try
            {
                Config config = DalController.ConfigGet();
                archiverConfig = DalController.ArchiverConfigGet();

                // With no archiver configuration, no process rows are created and no threads
                // start.
                if (archiverConfig == null)
                {
                    LogController.LogError(controllerName, "No Archiver Configuration found, aborting Archiver processing.", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                    return;
                }

                // When purging is disabled, Init returns quietly, after the archiver configuration
                // has already been loaded.
                if (!config.DbPurgeEnabled) return;
                LogController.LogInfo(controllerName, "Initiating Archiver Module.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                // Both initialisations share one catch, so an exception during inbound setup also
                // means the outbound thread never starts.
                archiverInboundInit();
                archiverOutboundInit();
            }
            catch (Exception e)
            {
                LogController.LogError(controllerName, "Archiver scheduled process initialization failed: " + e.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
        }

        private static void archiverOutboundInit()
        {
            List<Process> processes = DalController.ProcessGetByType(ProcessType.ArchiverOutbound);

            // setup the default schedule process
            if (processes.Count == 0)
            {
                // The default schedule runs once a day (86400 seconds) at the configured start
                // hour, today. For example, with a start hour of 2 and a current time of 14:30
                // UTC, today's 02:00:00 has already passed, so the check below moves it to 02:00
                // tomorrow.
                Process p = new Process
                {
                    Id = Guid.NewGuid(),
                    ProcessType = ProcessType.ArchiverOutbound,
                    Arguments = null,
                    IntervalSecs = 86400,
                    LastCompletedUtc = null,
                    NextStartUtc = DateTime.Parse(String.Format("{0} {1}:00:00", DateTime.UtcNow.ToString("yyyy/MM/dd"), archiverConfig.MilitaryTimeHourStartUtc)),
                    NodeClaim = null,
                    Status = ProcessStatus.Incomplete,
                    StatusInfo = null
                };

                if (p.NextStartUtc < DateTime.UtcNow)
                    p.NextStartUtc = p.NextStartUtc.Value.AddDays(1);

                DalController.ProcessInsert(p);
            }
            else
            {
                // Duplicate rows are removed one at a time, re-reading from the database after
                // each delete, until a single row remains for this type.
                while (processes.Count > 1)
                {
                    DalController.ProcessDelete(processes[0].Id);
                    processes = DalController.ProcessGetByType(ProcessType.ArchiverOutbound);
                }
            }

            // The thread is not marked as a background thread, so it keeps the process alive until
            // Stop aborts it.
            archiverOutboundThread = new Thread(() => ProcessOutboundStart());
            archiverOutboundThread.Start();
        }

        private static void archiverInboundInit()
        {
            // Mirrors the outbound setup step for step, but for the inbound process type.
            List<Process> processes = DalController.ProcessGetByType(ProcessType.ArchiverInbound);

            // setup the default schedule process
            if (processes.Count == 0)
            {
                Process p = new Process
                {
                    Id = Guid.NewGuid(),
                    ProcessType = ProcessType.ArchiverInbound,
                    Arguments = null,
                    IntervalSecs = 86400,
                    LastCompletedUtc = null,
                    NextStartUtc = DateTime.Parse(String.Format("{0} {1}:00:00", DateTime.UtcNow.ToString("yyyy/MM/dd"), archiverConfig.MilitaryTimeHourStartUtc)),
                    NodeClaim = null,
                    Status = ProcessStatus.Incomplete,
                    StatusInfo = null
                };

                if (p.NextStartUtc < DateTime.UtcNow)
                    p.NextStartUtc = p.NextStartUtc.Value.AddDays(1);

                DalController.ProcessInsert(p);
            }
            else
            {
                while (processes.Count > 1)
                {
                    DalController.ProcessDelete(processes[0].Id);
                    processes = DalController.ProcessGetByType(ProcessType.ArchiverInbound);
                }
            }

            archiverInboundThread = new Thread(() => ProcessInboundStart());
            archiverInboundThread.Start();
        }

        /// <summary>
        /// Start processing scheduled Purge tasks
        /// </summary>
        private static void ProcessInboundStart()
        {
            // The loop never ends by itself; only Abort in Stop ends it. Every pass, whether it
            // succeeds or fails, is followed by a one-minute sleep.
            while (true)
            {
                Process process = null;
                try
                {
                    DalController.ProcessClaim(ProcessType.ArchiverInbound);
                    process = DalController.ProcessGetTopFolder(ProcessType.ArchiverInbound);
                    var hoursToRun = getProcessHoursRunnable();


                    // Work runs only when the fetch returns a process and the current UTC hour is
                    // in the window. For example, with a window from 1 to 5 and a current hour of
                    // 3 it runs; at hour 5 it does not.
                    if (process != null && hoursToRun.Contains(DateTime.UtcNow.Hour))
                        Archive(process, hoursToRun);
                }
                catch (Exception e)
                {
                    LogController.LogError(controllerName, "Inbound Archiver process claim error: " + e.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }

                Thread.Sleep(1 * 60 * 1000);
            }
        }

        /// <summary>
        /// Start processing scheduled Purge tasks
        /// </summary>
        private static void ProcessOutboundStart()
        {
            while (true)
            {
                Process process = null;
                try
                {
                    DalController.ProcessClaim(ProcessType.ArchiverOutbound);
                    process = DalController.ProcessGetTopFolder(ProcessType.ArchiverOutbound);
                    var hoursToRun = getProcessHoursRunnable();

                    if (process != null && hoursToRun.Contains(DateTime.UtcNow.Hour))
                        Archive(process, hoursToRun);
                }
                catch (Exception e)
                {
                    LogController.LogError(controllerName, "Outbound Archiver process claim error: " + e.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
                }

                Thread.Sleep(1 * 60 * 1000);
            }
        }

        /// <summary>
        /// Archive any eligible records
        /// </summary>
        /// <param name="process">Process containing this run information</param>
        private static void Archive(Process process, List<int> hoursToRun)
        {
            // Any exception, including one from the schema step, is recorded on the process as
            // Error with its message. The finally block then saves the process in every case.
            try
            {
                if (process.ProcessType == ProcessType.ArchiverInbound)
                {
                    LogController.LogInfo(controllerName, "Inbound Archiver scheduled process has begun.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                    // validate archive schema
                    if (archiverConfig.isArchive)
                        InboundArchiveSchemaValidateAndUpdate();

                    // purge database
                    DateTime timerStart = DateTime.Now;
                    double timeSpan = 0;
                    // The cutoff is the current time minus RetentionDays; with 30 retention days,
                    // rows older than thirty days before now qualify. The hour window is passed on
                    // to the data layer as well.
                    DalController.ArchiveInbound(DateTime.UtcNow.AddDays(-1 * archiverConfig.RetentionDays), archiverConfig.isArchive, hoursToRun);
                    // Elapsed time is measured with local time; only the difference is used, so
                    // the time zone does not matter here.
                    timeSpan = DateTime.Now.Subtract(timerStart).TotalMilliseconds;
                    LogController.LogInfo(controllerName, "Inbound Archiver process completed in " + timeSpan.ToString() + " ms.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                }
                else
                {
                    LogController.LogInfo(controllerName, "Outbound Archiver scheduled process has begun.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);

                    // validate archive schema
                    if (archiverConfig.isArchive)
                        OutboundArchiveSchemaValidateAndUpdate();

                    // purge database
                    DateTime timerStart = DateTime.Now;
                    double timeSpan = 0;
                    DalController.ArchiveOutbound(DateTime.UtcNow.AddDays(-1 * archiverConfig.RetentionDays), archiverConfig.isArchive, hoursToRun);
                    timeSpan = DateTime.Now.Subtract(timerStart).TotalMilliseconds;
                    LogController.LogInfo(controllerName, "Outbound Archiver process completed in " + timeSpan.ToString() + " ms.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
                }

                process.Status = ProcessStatus.Complete;
                LogController.LogInfo(controllerName, "Archiver scheduled process has completed successfully.", LogSeverity.Info, LogVerbocity.Everything, LoggerType.Default);
            }
            catch (Exception e)
            {
                process.Status = ProcessStatus.Error;
                process.StatusInfo = e.Message;
                LogController.LogError(controllerName, "Archiver scheduled process error: " + e.Message + ".", LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
            }
            finally
            {
                process.NodeClaim = null;
                process.LastCompletedUtc = DateTime.UtcNow;            
                // Recomputes the next start as today at the start hour, or tomorrow if that has
                // passed. With a 22–4 window, a run at 23:10 moves to 22:00 tomorrow, while a run
                // at 01:00 gets 22:00 today. If ProcessUpdate throws here, the exception reaches
                // the loop's catch and is logged as a claim error.
                process.NextStartUtc = DateTime.Parse(String.Format("{0} {1}:00:00", DateTime.UtcNow.ToString("yyyy/MM/dd"), archiverConfig.MilitaryTimeHourStartUtc));
                if(process.NextStartUtc < DateTime.UtcNow) 
                    process.NextStartUtc = process.NextStartUtc.Value.AddDays(1); 

                DalController.ProcessUpdate(process);
            }
        }

        /// <summary>
        /// Archive schema default operations
        /// </summary>
        private static void InboundArchiveSchemaValidateAndUpdate()
        {
            DalController.CreateArchiveSchemaInbound();
        }

        /// <summary>
        /// Archive schema default operations
        /// </summary>
        private static void OutboundArchiveSchemaValidateAndUpdate()
        {
               DalController.CreateArchiveSchemaOutbound();
        }


        /// <summary>
        /// Returns the UTC hours in which archiving may run, with the start hour included and the
        /// end hour excluded. Start 9 and end 17 give 9 to 16. Start 22 and end 4 wrap past
        /// midnight and give 22, 23, 0, 1, 2, 3. Equal start and end give an empty list, so Archive
        /// never runs.
        /// </summary>
        private static List<int> getProcessHoursRunnable()
        {
            // build in memory list of hours to run; no need to take up schema space 
            // for something like this.
            List<int> toRetVal = new List<int>();
            if (archiverConfig.MilitaryTimeHourStartUtc < archiverConfig.MilitaryTimeHourEndUtc)
            {
                for (int i = archiverConfig.MilitaryTimeHourStartUtc; i < archiverConfig.MilitaryTimeHourEndUtc; i++)
                {
                    toRetVal.Add(i);
                }
            }

            if (archiverConfig.MilitaryTimeHourStartUtc > archiverConfig.MilitaryTimeHourEndUtc)
            {
                for (int i = archiverConfig.MilitaryTimeHourStartUtc; i < 24; i++)
                {
                    toRetVal.Add(i);
                }

                for (int i = 0; i < archiverConfig.MilitaryTimeHourEndUtc; i++)
                {
                    toRetVal.Add(i);                    
                }
            }

            return toRetVal;
        }

        /// <summary>
        /// Each abort has its own empty catch, so a failure on one thread, including a thread that
        /// is still null because Init never started it, does not stop the other from being aborted.
        /// </summary>
        public static void Stop()
        {
            try
            {
                archiverOutboundThread.Abort();
            }
            catch { }

            try
            {
                archiverInboundThread.Abort();
            }
            catch { }
        }
    }
}
