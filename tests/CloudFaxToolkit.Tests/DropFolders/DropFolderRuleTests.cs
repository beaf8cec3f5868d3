/*
 * Each test builds a drop folder through DropFolderRig on a fresh store and drops files into it.
 * It then runs the service's drop-folder threads until the claims it expects are finished, and
 * checks where the files ended up and which outbound faxes were queued. Two tests first write rows
 * that belong to another node, a folder lease and a file claim, straight through DalFileNew. They
 * then check that this node leaves those rows alone while they stand and takes over only what has
 * lapsed.
 */
using System;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using Xunit;

namespace CloudFaxToolkit.Tests.DropFolders
{
    /// <summary>
    /// The rules the drop-folder job rests on: one node holds a share's lease and parses its own
    /// claims, a file that fails to parse goes to the failed folder, and a table mapping picks the
    /// outbound fax config.
    /// </summary>
    public class DropFolderRuleTests
    {
        /// <summary>
        /// The same short PDF text is written for every dropped file here; the checks look at where
        /// files go and what faxes are queued, never at the PDF's pages.
        /// </summary>
        private const string Pdf = "%PDF-1.4\n%%EOF\n";
        [Fact]
        public void FolderLease_IsHeldByOneNodeUntilItExpires()
        {
            // The share is a subfolder of the drop path, and leases are matched on that folder's
            // full path through LeaseInfo.
            var dfc = DropFolderRig.NewFolder(ProcessorType.XeroxSmbProcessor, "*.XST");
            var share = Path.Combine(dfc.DropPath.FullPath, "mfp3");
            Directory.CreateDirectory(share);
            var dal = new DalFileNew(AppConfig.ConnString);
            var now = DateTime.UtcNow;
            // Another node's lease on the same share, started five minutes ago and still five
            // minutes from expiry, so it is live when the first claim runs.
            var other = new Lease { Id = Guid.NewGuid(), Type = Lease.LeaseType.Folder, NodeClaim = "NodeB", LeaseInfo = share, StartUtc = now.AddMinutes(-5), ExpireUtc = now.AddMinutes(5) };
            dal.LeaseInsert(other);

            // While that lease is live the claim must take nothing, so no lease is recorded under
            // this node's name.
            DropFolderController.ClaimFolderLease(share);
            Assert.Empty(DalController.LeaseGetByNode(AppConfig.NodeName));

            // Pushing the expiry 30 seconds into the past makes the other node's lease stale; the
            // next claim should take the share over.
            other.ExpireUtc = now.AddSeconds(-30);
            dal.LeaseUpdate(other);
            DropFolderController.ClaimFolderLease(share);
            var mine = Assert.Single(DalController.LeaseGetByNode(AppConfig.NodeName));
            Assert.Equal(share, mine.LeaseInfo);
            // The new lease must run past now plus 9 minutes, so any term longer than that,
            // counted from the claim just after now, passes.
            Assert.True(mine.ExpireUtc > now.AddMinutes(9));
            // The stale lease row is deleted rather than left beside the new one.
            Assert.Null(dal.LeaseGetById(other.Id));
        }

        [Fact]
        public void DropFileClaim_IsParsedOnlyByTheNodeThatTookIt()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.SimpleFileProcessor, "*.pdf");
            // A file already sitting in the temp folder under its own subfolder, where the other
            // node's claim holds it.
            var theirs = Path.Combine(dfc.TempPath.FullPath, "claimed-by-b", "3125550122.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(theirs));
            File.WriteAllText(theirs, Pdf);
            // ParseProcessStatus is left at its default, which the test expects to read back as
            // Incomplete after the run.
            var theirClaim = new DropFileInfo
            {
                Id = Guid.NewGuid(),
                OriginalFullPath = Path.Combine(dfc.DropPath.FullPath, "3125550122.pdf"),
                CurrentFullPath = theirs,
                DropDirectoryPath = dfc.DropPath.FullPath,
                NodeClaim = "NodeB",
                NodeClaimedUtc = DateTime.UtcNow,
                ParseFileType = dfc.ProcessorType,
                ParseInfoStr = "",
                SourceFolderConfig = dfc
            };
            new DalFileNew(AppConfig.ConnString).DropFileInfoInsert(theirClaim);
            // The only file in the drop folder, so it is the only one this node can claim.
            DropFolderRig.Drop(dfc, "3125550199.pdf", Pdf);

            // Run waits until at least one claim is not Incomplete; the other node's claim never
            // changes, so the wait ends when this node's own file is done.
            var claims = DropFolderRig.Run();

            var mine = claims.Single(c => c.Id != theirClaim.Id);
            Assert.Equal(AppConfig.NodeName, mine.NodeClaim);
            Assert.Equal(ProcessStatus.Complete, mine.ParseProcessStatus);
            // The other node's claim keeps its status and its file stays in temp. The one queued
            // fax uses the dropped file's name, without its extension, as its number.
            Assert.Equal(ProcessStatus.Incomplete, claims.Single(c => c.Id == theirClaim.Id).ParseProcessStatus);
            Assert.True(File.Exists(theirs));
            Assert.Equal("3125550199", Assert.Single(DropFolderRig.Faxes()).TermNumber);
        }

        [Fact]
        public void BadFile_GoesToTheFailedFolderAndMakesNoFax()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.CtlFileProcessor, "*.ctl");
            // No BDY: label.
            DropFolderRig.Drop(dfc, "job1.ctl", "TO: Dr. Adams|PHONE: (312) 555-0199|ORGN: Clinic|COVER: |SUBJECT: Lab results\n");

            // Run counts an Error status as finished, so it stops waiting once the failed parse is
            // recorded.
            var claim = DropFolderRig.Run().Single();

            Assert.Equal(ProcessStatus.Error, claim.ParseProcessStatus);
            // The parse error saved in ParseInfoStr names the label the control file lacks.
            Assert.Contains("BDY:", claim.ParseInfoStr);
            Assert.StartsWith(dfc.FailedPath.FullPath, claim.CurrentFullPath);
            Assert.True(File.Exists(claim.CurrentFullPath));
            // The file is moved whole into the failed folder. The drop and success folders end up
            // empty, and no fax is queued for it.
            Assert.Equal(new[] { "job1.ctl" }, DropFolderRig.FilesUnder(dfc.FailedPath.FullPath));
            Assert.Empty(DropFolderRig.FilesUnder(dfc.SuccessPath.FullPath));
            Assert.Empty(DropFolderRig.FilesUnder(dfc.DropPath.FullPath));
            Assert.Empty(DropFolderRig.Faxes());
        }

        [Fact]
        public void TableMapping_GivesAMappedFileItsFaxConfig_AndOthersTheFolderDefault()
        {
            // Each mapping reads "PrireniaParameter=ParseParameter": the number comes from the
            // {{fax}} field, the attachment from {{attach}}, and {{dept}} is the value looked up
            // in the mapping table.
            var dfc = DropFolderRig.NewFolder(ProcessorType.FclFileProcessor, "*.fcl", "TermNumber=fax", "AttachmentPath=attach", "TableMapField=dept");
            // Both sources change after NewFolder has saved the folder, so the change is written
            // back with an update before the threads start.
            dfc.ProductSourceType = ProductConfigSource.MapToTable;
            dfc.FaxParamSourceType = FaxParamSource.MapToTable;
            DalController.DropFolderConfigUpdate(dfc);
            var billing = new FaxConfigOutbound { Id = Guid.NewGuid(), Description = "Billing", WfUserId = DropFolderRig.ApiLoginId, WfProductId = new Guid("5f1c2d3e-0000-4000-8000-000000000202"), OrigNumber = "2125550200", FromName = "Billing office" };
            DalController.FaxConfigOutboundInsert(billing);
            // Only "billing" is mapped; "radiology" has no row, so the second file falls back to
            // the folder's own fax config.
            DalController.FaxConfigOutboundMappingInsert(new FaxConfigOutboundMapping { MappingValue = "billing", FaxConfig = billing });
            // The PDFs do not match the "*.fcl" pattern, so they are not claimed as jobs; each
            // .fcl file names its PDF by full path.
            var a = DropFolderRig.Drop(dfc, "a.pdf", Pdf);
            var b = DropFolderRig.Drop(dfc, "b.pdf", Pdf);
            DropFolderRig.Drop(dfc, "a.fcl", "{{fax 3125550199}}\n{{dept billing}}\n{{attach " + a + "}}\n");
            DropFolderRig.Drop(dfc, "b.fcl", "{{fax 3125550111}}\n{{dept radiology}}\n{{attach " + b + "}}\n");

            // Waits for both .fcl claims, not just the first one.
            DropFolderRig.Run(2);

            var faxes = DropFolderRig.Faxes();
            var mapped = faxes.Single(f => f.TermNumber == "3125550199");
            // The mapped fax takes the fax line, sender number and sender name from the billing
            // config.
            Assert.Equal(billing.WfProductId, mapped.WfProductId);
            Assert.Equal("2125550200", mapped.OrigNumber);
            Assert.Equal("Billing office", mapped.FromName);
            var unmapped = faxes.Single(f => f.TermNumber == "3125550111");
            // The unmapped fax keeps the folder default set up by NewFolder.
            Assert.Equal(TestStore.MainFaxLine, unmapped.WfProductId);
            Assert.Equal("2125550100", unmapped.OrigNumber);
            Assert.Equal("Front desk", unmapped.FromName);
        }
    }
}
