/*
 * Checks the inbound path of FaxController. A fax placed in the cloud account is retrieved,
 * claimed for this node, and its image is written under the inbound temp folder. A fax another
 * node claimed is left alone, and a claim older than seven days ends in Error. InboundModule
 * prepares both tests and returns the temp folder. FaxController.Init then runs the loops until
 * ServiceRun.Stop ends them in a finally block.
 */
using System;
using System.IO;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// Inbound faxes retrieved from the cloud and their images downloaded, through
    /// FaxController as ServiceController.Start joins it; then the per-node claims and the retry
    /// limit of the inbound loops.
    /// </summary>
    public class InboundJobTests
    {
        /// <summary>
        /// Turns on inbound in the stored config and inserts an inbound config with the test's API
        /// credentials, an unrouted folder, and a temp folder purged after 86400 seconds (one day).
        /// Returns the temp folder path.
        /// </summary>
        private static string InboundModule()
        {
            Assert.True(AppConfig.Step3_InitApi());
            ServiceRun.Enable(c => c.InboundEnabled = true);
            var temp = TestStore.NewFolder("intemp");
            DalController.InboundConfigInsert(new InboundConfig { WfApiUser = TestStore.ApiUser, WfApiPassword = TestStore.ApiPassword, InboundTemp = new PurgedFolder { FullPath = temp, PurgeActive = true, PurgeFileAgeSecs = 86400 }, InboundUnroutedFullPath = TestStore.NewFolder("unrouted") });
            return temp;
        }

        [Fact]
        public void Inbound_RetrievesTheFaxPlacedInTheCloud_ClaimsItForThisNode_AndDownloadsItsImage()
        {
            var cloud = TestStore.NewApp();
            var temp = InboundModule();
            // PlaceFax adds a completed inbound fax whose document holds this text and returns its
            // cloud id. The local row is then looked up by that id.
            var placed = ServiceRun.PlaceFax(cloud, Direction.Inbound, TestStore.MainFaxLine, "3125550199", "2125550100", "II*\0inbound page");

            FaxController.Init(AppConfig.AppMode);
            FaxInfoInbound fax;
            try
            {
                // The wait ends once the row exists and its image download has left Incomplete,
                // whether it ended in Complete or Error. The asserts below tell which.
                fax = CloudApiTests.WaitFor(() => DalController.FaxInfoInboundGetById(placed), f => f != null && f.ImageDownloadStatus != ProcessStatus.Incomplete);
            }
            finally
            {
                ServiceRun.Stop();
            }

            Assert.Equal(AppConfig.NodeName, fax.NodeClaim);
            Assert.Equal(TestStore.MainFaxLine, fax.WfProductId);
            Assert.Equal("3125550199", fax.OrigNumber);
            Assert.Equal("2125550100", fax.TermNumber);
            Assert.Equal(ProcessStatus.Complete, fax.ImageDownloadStatus);
            Assert.Equal("II*\0inbound page", File.ReadAllText(fax.ImagePathTiff));
            // Both paths are made full, and backslashes in the stored path become slashes, so the
            // prefix check holds whichever separator the path was built with.
            Assert.StartsWith(Path.GetFullPath(temp), Path.GetFullPath(fax.ImagePathTiff.Replace('\\', '/')));
            // The state written back on the cloud fax records each step this node took on it.
            Assert.Equal("CloudFaxToolkit_Received_GotResult_Claimed_Synced", ServiceRun.AppState(cloud, placed));
        }

        [Fact]
        public void Inbound_AFaxAnotherNodeClaimedStaysItsOwn_AndAClaimOfThisNodePastTheRetryLimitEndsInError()
        {
            var cloud = TestStore.NewApp();
            InboundModule();
            var otherNodes = ServiceRun.PlaceFax(cloud, Direction.Inbound, TestStore.MainFaxLine, "3125550199", "2125550100");
            // A second DAL on the same database claims this fax for OtherNode before this node's
            // loops start.
            new DalFileNew(AppConfig.ConnString).FaxInfoInboundClaim(new FaxInfoInbound { WfApiId = otherNodes, TermNumber = "2125550100", NodeClaim = "OtherNode", NodeClaimUtc = DateTime.UtcNow, TxReceivedUtc = DateTime.UtcNow });
            // This row is claimed through this node's DalController, with its received and claim
            // times eight days back. That is past the seven-day limit the error text names.
            var stale = new FaxInfoInbound { WfApiId = Guid.NewGuid(), TermNumber = "2125550100", TxReceivedUtc = DateTime.UtcNow.AddDays(-8), NodeClaimUtc = DateTime.UtcNow.AddDays(-8) };
            DalController.FaxInfoInboundClaim(stale);

            var started = DateTime.UtcNow;
            double passSeconds;
            FaxController.Init(AppConfig.AppMode);
            try
            {
                // The cloud fax gets an app state once a pass has dealt with it. The time until
                // then is kept to show that the other node's claim did not hold the pass up.
                CloudApiTests.WaitFor(() => ServiceRun.AppState(cloud, otherNodes), s => s != null);
                passSeconds = (DateTime.UtcNow - started).TotalSeconds;
                stale = CloudApiTests.WaitFor(() => DalController.FaxInfoInboundGetById(stale.WfApiId), f => f.ImageDownloadStatus != ProcessStatus.Incomplete);
            }
            finally
            {
                ServiceRun.Stop();
            }

            // This node's pass saw the other node's claim at once and left it as it was.
            Assert.InRange(passSeconds, 0, 8);
            var other = DalController.FaxInfoInboundGetById(otherNodes);
            Assert.Equal("OtherNode", other.NodeClaim);
            Assert.Equal(ProcessStatus.Incomplete, other.ImageDownloadStatus);
            // The stale claim does not stay Incomplete. It ends in Error with the seven-day
            // message.
            Assert.Equal(ProcessStatus.Error, stale.ImageDownloadStatus);
            Assert.Equal("Error downloading - Image has not downloaded in more than 7 days", stale.ImageDownloadInfoStr);
        }
    }
}
