/*
 * Checks that the cache refresh started by CacheProcessController.Init fills the local fax lines,
 * logins, cover pages and contacts from the cloud account, and that a scheduled process row can be
 * claimed by only one node at a time. Both tests begin with TestStore.NewApp, so each sees a fresh
 * store. The second test opens a second DalFileNew on the same connection string to act as another
 * node. It then moves NextStartUtc by hand to show when a claim can succeed.
 */
using System;
using System.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// The cloud cache refresh (CacheProcessController), and the process claims every
    /// scheduled job of the service rests on.
    /// </summary>
    public class CacheJobTests
    {
        [Fact]
        public void Init_RefreshesFaxLinesLoginsCoverPagesAndContacts_FromTheCloud_AndSchedulesTheNextRefresh()
        {
            TestStore.NewApp();
            // If the API cannot be set up, the assertion stops the test here instead of letting
            // the wait below run out.
            Assert.True(AppConfig.Step3_InitApi());

            CacheProcessController.Init();
            try
            {
                // There are four process rows, one per cached kind, and all must reach Complete.
                // WaitFor polls the first delegate until the predicate holds.
                CloudApiTests.WaitFor(() => DalController.ProcessGetAll(), all => all.Count == 4 && all.All(p => p.Status == ProcessStatus.Complete));
            }
            finally
            {
                // This sits in finally so the loop threads end even if the wait fails. Stop also
                // asserts that none is left alive.
                ServiceRun.Stop();
            }

            Assert.Equal(new[] { "Billing fax line", "Main fax line" }, DalController.ProductGetAll().Select(i => i.Name).OrderBy(i => i));
            Assert.Equal("2125550100", DalController.ProductGetById(TestStore.MainFaxLine).InboundNumber);
            Assert.Equal(new[] { "ann.lee@example.test", "cftadmin" }, DalController.LoginInfoGetAll().Select(i => i.UserName).OrderBy(i => i));
            Assert.Equal("Standard", DalController.FaxCoverPageGetAll().Single().Name);
            Assert.Equal("Ray Supplies", DalController.ContactGetAll().Single().CompanyName);
            Assert.Equal(2, AppConfig.Products.Count);
            foreach (var process in DalController.ProcessGetAll())
            {
                Assert.Null(process.NodeClaim);
                // NextStartUtc must lie about 7200 seconds ahead. The window from 7100 to 7210
                // leaves room for the time between rescheduling and this check.
                Assert.InRange(process.NextStartUtc.Value, DateTime.UtcNow.AddSeconds(7100), DateTime.UtcNow.AddSeconds(7210));
            }
        }

        [Fact]
        public void ProcessClaim_GivesADueProcessToOneNodeOnly_AndNotAgainUntilItsNextStart()
        {
            TestStore.NewApp();
            var otherNode = new DalFileNew(AppConfig.ConnString);
            // The process fell due a minute ago, so the first claim below can take it.
            var process = new Process { Id = Guid.NewGuid(), ProcessType = ProcessType.LoginInfoCacheRefresh, IntervalSecs = 7200, NextStartUtc = DateTime.UtcNow.AddMinutes(-1) };
            DalController.ProcessInsert(process);

            // The other node claims first. This node's claim then finds nothing free, so its top
            // process is null.
            otherNode.ProcessClaim(ProcessType.LoginInfoCacheRefresh, "OtherNode");
            DalController.ProcessClaim(ProcessType.LoginInfoCacheRefresh);
            Assert.Null(DalController.ProcessGetTopFolder(ProcessType.LoginInfoCacheRefresh));
            var claimed = otherNode.ProcessGetTopFolder(ProcessType.LoginInfoCacheRefresh, "OtherNode");
            Assert.Equal(process.Id, claimed.Id);

            // Released as a run releases it: due again only after the interval.
            claimed.NodeClaim = null;
            claimed.Status = ProcessStatus.Complete;
            claimed.NextStartUtc = DateTime.UtcNow.AddSeconds(claimed.IntervalSecs);
            otherNode.ProcessUpdate(claimed);
            // Released with NextStartUtc 7200 seconds ahead, the process is not due, so this claim
            // gets nothing.
            DalController.ProcessClaim(ProcessType.LoginInfoCacheRefresh);
            Assert.Null(DalController.ProcessGetTopFolder(ProcessType.LoginInfoCacheRefresh));

            // Setting NextStartUtc in the past makes it due again, and this node's claim now takes
            // it.
            claimed.NextStartUtc = DateTime.UtcNow.AddSeconds(-5);
            otherNode.ProcessUpdate(claimed);
            DalController.ProcessClaim(ProcessType.LoginInfoCacheRefresh);
            Assert.Equal(process.Id, DalController.ProcessGetTopFolder(ProcessType.LoginInfoCacheRefresh).Id);
        }
    }
}
