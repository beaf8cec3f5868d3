/*
 * Checks the outbound loops of FaxController. They cover fetching a transmission result and the
 * image a fax-line action asks for, importing a fax another application sent, sending this node's
 * queued faxes, and giving up on faxes past their limits. SentFax sends a document straight to the
 * cloud and inserts the local row in the state the send loop would leave it. OutboundModules
 * switches on the chosen modules and stores an outbound config before FaxController.Init starts
 * the loops. Each test stops them in a finally block and then reads the rows back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// Jobs 5 and 7: outbound results with their image download, and the outbound sync of faxes
    /// other applications sent, through FaxController as ServiceController.Start joins it; then the
    /// rules of the outbound states the loops move a fax through.
    /// </summary>
    public class OutboundJobTests
    {
        /// <summary>
        /// Writes the text to letter.pdf in a new folder and returns its path. By default the text
        /// is a minimal PDF body.
        /// </summary>
        private static string Document(string text = "%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n%%EOF\n")
        {
            var document = Path.Combine(TestStore.NewFolder("outbound"), "letter.pdf");
            File.WriteAllText(document, text);
            return document;
        }

        /// <summary>
        /// A fax this node sent through the cloud, as the send loop leaves it.
        /// </summary>
        private static FaxInfoOutbound SentFax(string termNumber = "3125550199")
        {
            var document = Document();
            // Sends through FaxInterface directly, so the row inserted below already has a cloud
            // job id without the send loop running.
            var sent = FaxInterface.SendFax(TestStore.ApiUser, TestStore.ApiPassword, TestStore.MainFaxLine, new List<string> { termNumber }, new List<string> { document },
                null, null, null, "Fine", null, null, null, null, null, null, new SendFaxExtraParams().ToDictionary());
            // If the send fails, the assertion message shows the error string it returned.
            Assert.True(sent.Success, sent.ErrorString);
            // GetResult true and a Complete send status put this row in the state the result loop
            // picks up. sent.Result parses as the cloud job id.
            var fax = new FaxInfoOutbound
            {
                FaxId = Guid.NewGuid(),
                TermNumber = termNumber,
                WfProductId = TestStore.MainFaxLine,
                AttachmentPaths = new List<string> { document },
                CreatedUtc = DateTime.UtcNow,
                CreationNode = AppConfig.NodeName,
                GetResult = true,
                TxApiJobId = Guid.Parse(sent.Result),
                WfApiFaxSendSubmitStatus = ProcessStatus.Complete
            };
            DalController.FaxInfoOutboundInsert(fax);
            return fax;
        }

        /// <summary>
        /// Step3_InitApi must succeed first. Then the test's modules are enabled, and an outbound
        /// config is stored whose temp folder is purged after one day.
        /// </summary>
        private static void OutboundModules(Action<Config> modules)
        {
            Assert.True(AppConfig.Step3_InitApi());
            ServiceRun.Enable(modules);
            DalController.OutboundConfigInsert(new OutboundConfig { OutboundTempFolder = new PurgedFolder { FullPath = TestStore.NewFolder("outtemp"), PurgeActive = true, PurgeFileAgeSecs = 86400 } });
        }

        [Fact]
        public void OutboundResults_RetrieveTheTransmissionResult_ThenDownloadTheImageTheFaxLineActionAsksFor()
        {
            TestStore.NewApp();
            OutboundModules(c => c.CheckOutboundResultsEnabled = true);
            // This enabled fax-line action for MainFaxLine saves the fax image as a PDF. That is
            // why GetImages is true after the result is fetched.
            DalController.OutboundActionConfigInsert(new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.FaxLine, SourceId = TestStore.MainFaxLine, ActionType = OutboundActionProcessorType.SaveToDisk, ActionInfo = TestStore.NewFolder("saved"), UseFaxImage = true, FaxImageFileType = FileType.PDF });
            var fax = SentFax();

            FaxController.Init(AppConfig.AppMode);
            try
            {
                // The wait ends when the image download leaves Incomplete, whether it ended in
                // Complete or Error.
                fax = CloudApiTests.WaitFor(() => DalController.FaxInfoOutboundGetById(fax.FaxId), f => f.ImageDownloadStatus != ProcessStatus.Incomplete);
            }
            finally
            {
                ServiceRun.Stop();
            }

            Assert.Equal(ProcessStatus.Complete, fax.WfApiFaxResultRetrieveStatus);
            Assert.Equal(CallResult.Success, fax.TxResultStatus);
            Assert.Equal(1, fax.TxTotalPages);
            Assert.Equal("2125550100", fax.OrigNumber);
            Assert.True(fax.GetImages);
            Assert.Equal(ProcessStatus.Complete, fax.ImageDownloadStatus);
            Assert.StartsWith("%PDF-1.4", File.ReadAllText(fax.ImagePdfPath));
            // Only a PDF image was asked for, so no TIFF path is set.
            Assert.True(string.IsNullOrEmpty(fax.ImageTiffPath));
        }

        [Fact]
        public void OutboundSync_ImportsTheFaxAnotherApplicationSent_AsSyncedAndFinal_AndMarksItInTheCloud()
        {
            var cloud = TestStore.NewApp();
            OutboundModules(c => c.SyncOutboundFaxesEnabled = true);
            // The sync starts one day back, so the fax placed a minute ago falls inside its range.
            DalController.OutboundSyncConfigInsert(new OutboundSyncConfig { WfUser = TestStore.ApiUser, WfPassword = TestStore.ApiPassword, SyncStartDateUtc = DateTime.UtcNow.AddDays(-1) });
            // This outbound fax from MainFaxLine to 4155550123 exists only in the cloud, not in
            // the local store.
            var other = ServiceRun.PlaceFax(cloud, Direction.Outbound, TestStore.MainFaxLine, "2125550100", "4155550123");

            FaxController.Init(AppConfig.AppMode);
            List<FaxInfoOutbound> synced;
            try
            {
                // The wait needs exactly one local row for the cloud id, with its sync-state time
                // set.
                synced = CloudApiTests.WaitFor(() => DalController.FaxInfoOutboundGetByApiId(other), l => l.Count == 1 && l[0].WfApiSyncStateUtc != null);
            }
            finally
            {
                ServiceRun.Stop();
            }

            var fax = synced[0];
            Assert.Equal(FaxSourceType.CloudSync, fax.SourceType);
            Assert.Equal("4155550123", fax.TermNumber);
            Assert.Equal(TestStore.MainFaxLine, fax.WfProductId);
            Assert.Equal(AppConfig.NodeName, fax.CreationNode);
            Assert.Equal(ProcessStatus.Complete, fax.WfApiFaxSendSubmitStatus);
            Assert.Equal(ProcessStatus.Complete, fax.WfApiFaxResultRetrieveStatus);
            Assert.Equal("CloudFaxToolkit_Sent_GotResult_Claimed_Synced", ServiceRun.AppState(cloud, other));
            // Claimed once: the same cloud fax seen again, on this node or another, adds no row.
            Assert.Equal(0, DalController.FaxInfoOutboundClaim(new FaxInfoOutbound { FaxId = Guid.NewGuid(), TxApiJobId = other, CreatedUtc = DateTime.UtcNow }));
            Assert.Single(DalController.FaxInfoOutboundGetByApiId(other));
        }

        [Fact]
        public void SendLoop_SendsOnlyThisNodesFaxes_AndMarksThoseItCannotSendAsErrors()
        {
            TestStore.NewApp();
            Assert.True(AppConfig.Step3_InitApi());
            // Inserts an outbound row with no cloud job and no send status, as a new fax sits
            // waiting for the send loop. The node defaults to this one.
            FaxInfoOutbound Unsent(string number, List<string> attachments, DateTime created, string node = null)
            {
                var fax = new FaxInfoOutbound { FaxId = Guid.NewGuid(), TermNumber = number, WfProductId = TestStore.MainFaxLine, AttachmentPaths = attachments, CreatedUtc = created, CreationNode = node ?? AppConfig.NodeName };
                DalController.FaxInfoOutboundInsert(fax);
                return fax;
            }
            var good = Unsent("3125550199", new List<string> { Document() }, DateTime.UtcNow);
            // A number with no digits. The send loop aborts it as invalid parameters.
            var badNumber = Unsent("call me", new List<string> { Document() }, DateTime.UtcNow);
            // The folder exists but the file was never written.
            var noFile = Unsent("3125550199", new List<string> { Path.Combine(TestStore.NewFolder("gone"), "gone.pdf") }, DateTime.UtcNow);
            // Created eight days ago, past the seven-day send limit in the expected message.
            var tooOld = Unsent("3125550199", new List<string> { Document() }, DateTime.UtcNow.AddDays(-8));
            // Created by OtherNode, so this node's send loop must leave it unsent.
            var otherNode = Unsent("3125550199", new List<string> { Document() }, DateTime.UtcNow, "OtherNode");

            FaxController.Init(AppConfig.AppMode);
            try
            {
                // The wait can end while OtherNode's row is still Incomplete, so that row is not
                // counted among this node's unsent faxes.
                CloudApiTests.WaitFor(() => DalController.FaxInfoOutboundGetUnsentFaxes(), l => l.Count == 0);
            }
            finally
            {
                ServiceRun.Stop();
            }

            FaxInfoOutbound Read(FaxInfoOutbound f) => DalController.FaxInfoOutboundGetById(f.FaxId);
            Assert.Equal(ProcessStatus.Complete, Read(good).WfApiFaxSendSubmitStatus);
            Assert.Equal("Aborting fax send - Invalid fax parameters.", Read(badNumber).WfApiFaxSendSubmitInfoStr);
            Assert.Equal("Aborting fax send - Not all attachment files exist.", Read(noFile).WfApiFaxSendSubmitInfoStr);
            Assert.Equal("Aborting fax send - Fax has not been able to send for more than 7 days.", Read(tooOld).WfApiFaxSendSubmitInfoStr);
            foreach (var fax in new[] { badNumber, noFile, tooOld })
            {
                Assert.Equal(ProcessStatus.Error, Read(fax).WfApiFaxSendSubmitStatus);
                // The rejected faxes were never submitted, so their job id stays Guid.Empty.
                Assert.Equal(Guid.Empty, Read(fax).TxApiJobId);
            }
            Assert.Equal(ProcessStatus.Incomplete, Read(otherNode).WfApiFaxSendSubmitStatus);
        }

        [Fact]
        public void ResultAndImageLoops_GiveUpOnAFaxPastTheirLimits_WithoutCallingTheCloud()
        {
            TestStore.NewApp();
            OutboundModules(c => c.CheckOutboundResultsEnabled = true);
            // Sent eight days ago and still without a result.
            var stale = new FaxInfoOutbound { FaxId = Guid.NewGuid(), TermNumber = "3125550199", WfProductId = TestStore.MainFaxLine, CreatedUtc = DateTime.UtcNow.AddDays(-8), CreationNode = AppConfig.NodeName, GetResult = true, TxApiJobId = Guid.NewGuid(), WfApiFaxSendSubmitStatus = ProcessStatus.Complete };
            // Its result in, its image still wanted past the outbound config's 7 days.
            var noImage = new FaxInfoOutbound { FaxId = Guid.NewGuid(), TermNumber = "3125550199", WfProductId = TestStore.MainFaxLine, CreatedUtc = DateTime.UtcNow.AddDays(-9), TxCompletedUtc = DateTime.UtcNow.AddDays(-8), CreationNode = AppConfig.NodeName, GetResult = true, GetImages = true, TxApiJobId = Guid.NewGuid(), WfApiFaxSendSubmitStatus = ProcessStatus.Complete, WfApiFaxResultRetrieveStatus = ProcessStatus.Complete };
            // Both rows carry new random job ids that match no cloud fax. Their Error states come
            // from the age limits, not from anything the cloud returned.
            DalController.FaxInfoOutboundInsert(stale);
            DalController.FaxInfoOutboundInsert(noImage);

            FaxController.Init(AppConfig.AppMode);
            try
            {
                // Each loop is waited on separately: the result loop for stale, the image loop for
                // noImage.
                stale = CloudApiTests.WaitFor(() => DalController.FaxInfoOutboundGetById(stale.FaxId), f => f.WfApiFaxResultRetrieveStatus != ProcessStatus.Incomplete);
                noImage = CloudApiTests.WaitFor(() => DalController.FaxInfoOutboundGetById(noImage.FaxId), f => f.ImageDownloadStatus != ProcessStatus.Incomplete);
            }
            finally
            {
                ServiceRun.Stop();
            }

            Assert.Equal(ProcessStatus.Error, stale.WfApiFaxResultRetrieveStatus);
            // No retrieve time is recorded because the result was never fetched.
            Assert.Null(stale.WfApiFaxResultRetrieveUtc);
            Assert.Equal(ProcessStatus.Error, noImage.ImageDownloadStatus);
            Assert.Equal("Error downloading - Image has not downloaded in more than 7 days", noImage.ImageDownloadStatusInfoStr);
        }
    }
}
