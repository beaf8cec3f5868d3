/*
 * Checks the SQLite file store through DalController on a fresh store for each test. The checks
 * are that the config written by the startup steps reads back, that an outbound fax row keeps its
 * fields, that inbound faxes are claimed one node at a time and only once downloaded, and that
 * restarting the DAL turns drop-folder notification flags into outbound action rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using Xunit;

namespace CloudFaxToolkit.Tests.Common
{
    /// <summary>
    /// The SQLite file store (DalType File) made from the shipped schema, as AppConfig's steps 1 and 2
    /// join it.
    /// </summary>
    public class FileStoreTests
    {
        [Fact]
        public void NewDatabase_TakesAndReturnsTheConfigAndAFaxRow()
        {
            // NewApp returns the cloud location that it stored as the API endpoint.
            var cloud = TestStore.NewApp();

            // Step 2 inserted the brand's defaults; NewApp stored the endpoint and the API login.
            var config = AppConfig.DalConfig;
            Assert.Equal(new Uri(cloud).AbsoluteUri, config.WfApiEndpointUrl);
            Assert.Equal("json", config.WfAPIEncoding);
            Assert.Equal(TestStore.ApiUser, config.WfApiUser);
            Assert.Equal(TestStore.ApiPassword, config.WfApiPassword);

            var fax = new FaxInfoOutbound
            {
                FaxId = Guid.NewGuid(),
                TermNumber = "3125550199",
                WfProductId = TestStore.MainFaxLine,
                AttachmentPaths = new List<string> { "/tmp/a.pdf", "/tmp/b.tif" },
                CreatedUtc = new DateTime(2026, 12, 1, 8, 30, 0),
                CreationNode = AppConfig.NodeName,
                UseCoversheet = true,
                TxResultStatus = SELVILOR.SDK.Models.CallResult.Pending
            };
            DalController.FaxInfoOutboundInsert(fax);

            var stored = DalController.FaxInfoOutboundGetById(fax.FaxId);
            Assert.Equal("3125550199", stored.TermNumber);
            Assert.Equal(TestStore.MainFaxLine, stored.WfProductId);
            // Assert.Equal on lists compares in order, so the attachment paths must come back in
            // the order they were written.
            Assert.Equal(fax.AttachmentPaths, stored.AttachmentPaths);
            Assert.Equal(fax.CreatedUtc, stored.CreatedUtc);
            Assert.True(stored.UseCoversheet);
            Assert.Equal(SELVILOR.SDK.Models.CallResult.Pending, stored.TxResultStatus);
            // A Pending fax that has not been submitted appears in the unsent list.
            Assert.Contains(DalController.FaxInfoOutboundGetUnsentFaxes(), f => f.FaxId == fax.FaxId);
        }

        [Fact]
        public void FaxConnectClaim_TakesEachDownloadedFaxOnce()
        {
            TestStore.NewApp();
            // Two faxes are marked as downloaded (ImageDownloadStatus Complete); the third one
            // below has no download status set.
            var downloaded = new List<Guid> { Guid.NewGuid(), Guid.NewGuid() };
            foreach (var id in downloaded)
                DalController.FaxInfoInboundClaim(new FaxInfoInbound { WfApiId = id, TermNumber = "2125550100", TxReceivedUtc = DateTime.UtcNow, ImageDownloadStatus = ProcessStatus.Complete });
            DalController.FaxInfoInboundClaim(new FaxInfoInbound { WfApiId = Guid.NewGuid(), TermNumber = "2125550100", TxReceivedUtc = DateTime.UtcNow });

            // Two nodes claim in turn, and each call must return a different downloaded fax.
            var first = DalController.FaxConnect_FaxInfoInbound_ClaimFax("NodeA");
            var second = DalController.FaxConnect_FaxInfoInbound_ClaimFax("NodeB");

            // Ordering the claimed ids by their position in downloaded lets the check pass
            // whichever node got which fax.
            Assert.Equal(downloaded, new[] { first.WfApiId, second.WfApiId }.OrderBy(i => downloaded.IndexOf(i)));
            Assert.NotEqual(first.WfApiId, second.WfApiId);
            // A claim records its state in Custom10 and the claiming node in Custom9.
            Assert.Equal("In_Claimed", first.Custom10);
            Assert.Equal("NodeA", first.Custom9);
            Assert.Equal("NodeB", second.Custom9);
            // The one not yet downloaded is never claimed.
            Assert.Null(DalController.FaxConnect_FaxInfoInbound_ClaimFax("NodeA"));
        }

        [Fact]
        public void StartupUpgrade_GivesEachNotifyingDropFolderAnActionOfItsOwn()
        {
            TestStore.NewApp();
            var folders = new[] { Guid.NewGuid(), Guid.NewGuid() };
            foreach (var id in folders)
                DalController.DropFolderConfigInsert(new DropFolderConfig { Id = id, FaxConfig = new FaxConfigOutbound(), CreateNotificationFile = true });

            // The next start makes the DAL again, which moves the flags into action rows.
            Assert.True(AppConfig.Step1_InitDalController());

            // Only actions whose SourceId is one of the new folders are counted, so rows from
            // anything else in the store do not affect the check.
            var actions = DalController.OutboundActionConfigGetAll().Where(a => folders.Contains(a.SourceId)).ToList();
            Assert.Equal(folders.OrderBy(i => i), actions.Select(a => a.SourceId).OrderBy(i => i));
            // Each folder gets its own action row, with a distinct Id.
            Assert.NotEqual(actions[0].Id, actions[1].Id);
            // Every folder's flag is cleared after the move, so a later start would not convert it
            // again.
            Assert.All(DalController.DropFolderConfigGetAll(), f => Assert.False(f.CreateNotificationFile));
        }
    }
}
