using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Service;
using CloudFaxToolkit.Tests.Common;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// The service's start and stop as mono-service drives them: OnStart → ServiceController.Start
    /// (AppConfig steps 1-7, then the controllers), OnStop → ServiceController.Stop.
    /// </summary>
    public class ServiceStartTests
    {
        /// <summary>
        /// The service object as the service host sees it.
        /// </summary>
        private class Host : CloudFaxService
        {
            /// <summary>
            /// OnStart and OnStop are protected, so this subclass exposes them to the test.
            /// </summary>
            public void RunStart() => OnStart(new string[0]);
            public void RunStop() => OnStop();
        }

        private static FaxInfoOutbound PlaceUnsentFax()
        {
            var document = Path.Combine(TestStore.NewFolder("outbound"), "letter.pdf");
            File.WriteAllText(document, "%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n%%EOF\n");
            var fax = new FaxInfoOutbound
            {
                FaxId = Guid.NewGuid(),
                TermNumber = "3125550199",
                WfProductId = TestStore.MainFaxLine,
                AttachmentPaths = new List<string> { document },
                CreatedUtc = DateTime.UtcNow,
                CreationNode = AppConfig.NodeName
            };
            DalController.FaxInfoOutboundInsert(fax);
            return fax;
        }

        [Fact]
        public void OnStart_WithNoModuleEnabled_PassesTheLicenceCheck_AndSendsTheUnsentFax_ThenOnStopEndsEveryThread()
        {
            var cloud = TestStore.NewApp();
            // The fax is inserted before start so the send loop finds it on its first pass.
            var fax = PlaceUnsentFax();
            var service = new Host();

            service.RunStart();
            try
            {
                // _initDone set means every AppConfig step ran, the licence check included.
                Assert.True(AppConfig._initDone);
                fax = CloudApiTests.WaitFor(() => DalController.FaxInfoOutboundGetById(fax.FaxId), f => f.WfApiSyncStateUtc != null);
            }
            finally
            {
                // Stopping in finally ends the threads even when the wait fails.
                service.RunStop();
            }

            // Once OnStop returns, no loop thread is left alive to run against the next test's
            // store.
            Assert.Empty(ServiceRun.AliveThreads());
            Assert.Equal(ProcessStatus.Complete, fax.WfApiFaxSendSubmitStatus);
            // Sent through the stand-in cloud and marked so that the outbound sync leaves it alone.
            Assert.Equal("CloudFaxToolkit_Sent_GotResult_SyncSkip", ServiceRun.AppState(cloud, fax.TxApiJobId));
        }

        [Fact]
        public void OnStart_WithAModuleEnabled_TheStandInRefusesTheLicence_AndTheServiceStopsBeforeAnyJob()
        {
            TestStore.NewApp();
            // With a module enabled, the licence check applies. With none, as in the test above,
            // it passes.
            ServiceRun.Enable(c => c.InboundEnabled = true);
            var fax = PlaceUnsentFax();

            // The refusal comes out of OnStart as an exception.
            var refused = Assert.ThrowsAny<Exception>(() => new Host().RunStart());

            Assert.Contains("License key is invalid", refused.Message);
            Assert.False(AppConfig._initDone);
            Assert.Empty(ServiceRun.AliveThreads());
            // The fax never left Incomplete, so no send loop ran.
            Assert.Equal(ProcessStatus.Incomplete, DalController.FaxInfoOutboundGetById(fax.FaxId).WfApiFaxSendSubmitStatus);
        }

        [Fact]
        public void Stop_EndsEveryLoopThread_OfTheJobsStartedBehindTheLicenceCheck()
        {
            TestStore.NewApp();
            // Only step 3 runs here, so the controllers below start without the licence check.
            Assert.True(AppConfig.Step3_InitApi());
            var folders = TestStore.NewFolder("folders");
            ServiceRun.Enable(c => { c.CheckOutboundResultsEnabled = true; c.InboundEnabled = true; c.SyncOutboundFaxesEnabled = true; c.DbPurgeEnabled = true; });
            DalController.InboundConfigInsert(new InboundConfig { WfApiUser = TestStore.ApiUser, WfApiPassword = TestStore.ApiPassword, InboundTemp = new PurgedFolder { FullPath = Path.Combine(folders, "in"), PurgeActive = true, PurgeFileAgeSecs = 3600 }, InboundUnroutedFullPath = Path.Combine(folders, "unrouted") });
            DalController.OutboundConfigInsert(new OutboundConfig { OutboundTempFolder = new PurgedFolder { FullPath = Path.Combine(folders, "out"), PurgeActive = true, PurgeFileAgeSecs = 3600 } });
            DalController.OutboundSyncConfigInsert(new OutboundSyncConfig { WfUser = TestStore.ApiUser, WfPassword = TestStore.ApiPassword, SyncStartDateUtc = DateTime.UtcNow.AddDays(-1) });
            DalController.ArchiverConfigInsert(new ArchiverConfig { isArchive = true, ConnectionString = ServiceRun.NewArchiveDb(), MilitaryTimeHourStartUtc = 1, MilitaryTimeHourEndUtc = 2 });

            // ServiceController.Start's joins, once the licence check has passed.
            LogController.Init(AppConfig.NodeName, AppConfig.Logger);
            HealthCheckController.Init();
            FaxController.Init(AppConfig.AppMode);
            InboundActionController.Init(AppConfig.AppMode);
            OutboundActionController.Init();
            PurgeProcessController.Init(AppConfig.AppMode);
            CacheProcessController.Init();
            DalController.InitArchiver();
            DbArchiveProcessController.Init();

            // Six fax loops, two of inbound actions, two of outbound actions, purge, cache, two archivers.
            Thread.Sleep(500);
            // The half-second sleep lets every Init start its threads before they are counted, and
            // the count is taken before Stop.
            var running = ServiceRun.AliveThreads(0);
            ServiceRun.Stop();
            // 14 is 6 + 2 + 2 + 1 + 1 + 2. The assert comes after Stop so a failure never leaves
            // threads running.
            Assert.Equal(14, running.Count);
        }
    }
}
