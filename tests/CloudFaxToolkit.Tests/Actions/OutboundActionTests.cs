using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using SELVILOR.SDK.Models;
using Xunit;
using CloudFaxToolkit.Tests.DropFolders;

namespace CloudFaxToolkit.Tests.Actions
{
    /// <summary>
    /// The outbound actions the service's two threads create for faxes whose result
    /// is in (by fax line, print-driver source and drop folder) and then carry out: save to disk
    /// with result metadata, print, Epic notification.
    /// </summary>
    public class OutboundActionTests
    {
        /// <summary>
        /// The faxes reach the actions by fax line, print-driver source and drop folder, each only
        /// through the actions of its own source.
        /// </summary>
        [Fact]
        public void OutboundActions_SaveWithMetadataPrintAndNotifyEpic()
        {
            var dropFolder = DropFolderRig.NewFolder(ProcessorType.SimpleFileProcessor, "*.pdf");
            var root = TestStore.NewFolder("outbound");
            var config = DalController.ConfigGet();
            config.CheckOutboundResultsEnabled = true;
            DalController.ConfigUpdate(config);
            DalController.OutboundConfigInsert(new OutboundConfig());
            var ok = Path.Combine(root, "ok.xml");
            var failed = Path.Combine(root, "failed.xml");
            // The two templates differ so a result can be told apart: the success one carries
            // pages and file, the failure one the reason.
            File.WriteAllText(ok, "<result status=\"{TxStatus}\" to=\"{TermNumber}\" pages=\"{TxTotalPages}\" file=\"{AttachmentPath}\" />");
            File.WriteAllText(failed, "<result status=\"{TxStatus}\" reason=\"{TxFailureReason}\" to=\"{TermNumber}\" />");
            using (var epic = new EpicStandIn())
            {
                // AppendGuid puts the fax id after the expanded name, e.g. "3125550199
                // <guid>.pdf"; the metadata file shares that base name with the "xml" extension.
                var save = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.FaxLine, SourceId = TestStore.MainFaxLine, ActionType = OutboundActionProcessorType.SaveToDisk, ActionInfo = Path.Combine(root, "sent", "{TermNumber}"), UseFaxImage = true, FaxImageFileName = "{TermNumber}", FaxImageFileNameFormat = FileNameFormat.AppendGuid, FaxImageFileType = FileType.PDF, UseResultMetaData = true, ResultMetaDataFileName = "{TermNumber}", ResultMetaDataFileNameFormat = FileNameFormat.AppendGuid, ResultMetaDataFileExt = "xml", ResultMetaDataSuccessTemplate = ok, ResultMetaDataFailureTemplate = failed };
                var print = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.FaxLine, SourceId = TestStore.MainFaxLine, ActionType = OutboundActionProcessorType.Print, ActionInfo = "Front Desk Printer", UseFaxImage = true };
                // Print-driver source with no specific id: it matches the faxes Sent makes from
                // the printer client, but not the one from the drop folder.
                var notify = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.PrintDriverClient, SourceId = Guid.Empty, ActionType = OutboundActionProcessorType.EpicNotification, ActionInfo = EpicConfig(epic.Url, autoRetry: false) };
                // PrependGuid puts the id first, giving "<guid> notice.nt1".
                var notice = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.DropFolder, SourceId = dropFolder.Id, ActionType = OutboundActionProcessorType.SaveToDisk, ActionInfo = Path.Combine(root, "notices"), UseResultMetaData = true, ResultMetaDataFileName = "notice", ResultMetaDataFileNameFormat = FileNameFormat.PrependGuid, ResultMetaDataFileExt = "nt1", ResultMetaDataSuccessTemplate = ok, ResultMetaDataFailureTemplate = failed };
                foreach (var c in new[] { save, print, notify, notice })
                    DalController.OutboundActionConfigInsert(c);
                // Custom2 carries the Epic print job id; "PJ1001-1" goes out as "PJ1001" in the
                // notification.
                var sent = Sent(root, "3125550199", CallResult.Success, "PJ1001-1");
                var busy = Sent(root, "3125550111", CallResult.Busy, "PJ1002-1");
                var dropped = Sent(root, "3125550122", CallResult.Success, null, dropFolder);

                OutboundActionController.Init();
                try
                {
                    // The wait also requires the notice action to exist, since the incomplete list
                    // can be empty before that action is created.
                    CloudApiTests.WaitFor(() => DalController.OutboundActionGetIncomplete(), l => l.Count == 0 && DalController.OutboundActionGet(dropped.FaxId, notice.Id) != null, 40);
                }
                finally
                {
                    OutboundActionController.Stop();
                }

                Assert.All(new[] { sent, busy, dropped }, f => Assert.Equal(ProcessStatus.Complete, DalController.FaxInfoOutboundGetById(f.FaxId).ActionsCreatedStatus));
                Assert.Equal(ProcessStatus.Complete, DalController.OutboundActionGet(sent.FaxId, save.Id).Status);
                // Exactly one image per term number, found by the "name then space" pattern that
                // AppendGuid produces.
                var image = Assert.Single(Directory.GetFiles(Path.Combine(root, "sent", "3125550199"), "3125550199 *.pdf"));
                Assert.Equal(File.ReadAllText(sent.ImagePdfPath), File.ReadAllText(image));
                var meta = Path.ChangeExtension(image, "xml");
                Assert.Equal("<result status=\"Success\" to=\"3125550199\" pages=\"2\" file=\"" + Path.GetDirectoryName(image) + "\\" + Path.GetFileName(image) + "\" />", File.ReadAllText(meta));
                // A failed fax is saved with the failure template.
                Assert.Equal("<result status=\"Failure\" reason=\"Busy\" to=\"3125550111\" />", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(root, "sent", "3125550111"), "*.xml"))));

                // No printer here: the print fails and the action keeps the error.
                var printed = DalController.OutboundActionGet(sent.FaxId, print.Id);
                Assert.Equal(ProcessStatus.Error, printed.Status);
                Assert.StartsWith("Error printing file. Local Printer Error: ", printed.ProcessInfoStr);

                Assert.Equal(ProcessStatus.Complete, DalController.OutboundActionGet(sent.FaxId, notify.Id).Status);
                Assert.Equal(ProcessStatus.Complete, DalController.OutboundActionGet(busy.FaxId, notify.Id).Status);
                // Sorted by body because the two notifications may arrive in either order; PJ1001
                // sorts first.
                var posts = epic.Requests.OrderBy(r => r.Body).ToList();
                Assert.Equal(2, posts.Count);
                Assert.All(posts, r => Assert.Equal("POST", r.Method));
                // The password is stored jumbled in the config, but the Basic header carries it in
                // plain form as "user:password".
                Assert.All(posts, r => Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("cft:epic-secret")), r.Headers["Authorization"]));
                Assert.All(posts, r => Assert.Equal("client-42", r.Headers["EPIC-CLIENT-ID"]));
                Assert.All(posts, r => Assert.Equal("application/json", r.Headers["Content-Type"]));
                Assert.Equal("{\"PrintJobID\":\"PJ1001\",\"Status\":\"1\",\"ErrorMessage\":\"\",\"WarningMessage\":\"\"}", posts[0].Body);
                // A failed fax sends its failure reason as ErrorMessage, with a result code other
                // than the success one.
                Assert.Equal("{\"PrintJobID\":\"PJ1002\",\"Status\":\"19\",\"ErrorMessage\":\"Busy\",\"WarningMessage\":\"\"}", posts[1].Body);

                // The drop folder's fax takes its folder's action, not the fax line's or the print driver's.
                Assert.Equal(ProcessStatus.Complete, DalController.OutboundActionGet(dropped.FaxId, notice.Id).Status);
                Assert.Null(DalController.OutboundActionGet(dropped.FaxId, notify.Id));
                Assert.StartsWith("<result status=\"Success\" to=\"3125550122\"", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(root, "notices"), "* notice.nt1"))));
                Assert.Null(DalController.OutboundActionGet(sent.FaxId, notice.Id));
            }
        }

        /// <summary>
        /// With AutoRetry, a 503 leaves the action Incomplete for another try, while a 404 (no
        /// print job) ends it as Error.
        /// </summary>
        [Fact]
        public void EpicNotification_AnErrorReplyIsRetriedWithAutoRetry_ButNotAMissingPrintJob()
        {
            TestStore.NewApp();
            var root = TestStore.NewFolder("outbound");
            using (var epic = new EpicStandIn { Status = 503, Reply = "Try later" })
            {
                // Built already claimed by this node, so ProcessOutboundAction can run it without
                // starting the threads.
                var action = new OutboundAction
                {
                    FaxInfo = Sent(root, "3125550199", CallResult.Success, "PJ1001-1"),
                    ActionConfig = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, ActionType = OutboundActionProcessorType.EpicNotification, ActionInfo = EpicConfig(epic.Url, autoRetry: true) },
                    NodeClaim = AppConfig.NodeName,
                    NodeClaimUtc = DateTime.UtcNow
                };
                DalController.OutboundActionInsert(action);

                OutboundActionController.ProcessOutboundAction(action);
                var stored = DalController.OutboundActionGet(action.FaxInfo.FaxId, action.ActionConfig.Id);
                Assert.Equal(ProcessStatus.Incomplete, stored.Status);
                Assert.Contains("Status Code: 503", stored.ProcessInfoStr);
                Assert.Contains("Try later", stored.ProcessInfoStr);

                // The reply is changed between calls, so each call sees its own status.
                epic.Status = 404;
                epic.Reply = "No print job found";
                OutboundActionController.ProcessOutboundAction(action);
                stored = DalController.OutboundActionGet(action.FaxInfo.FaxId, action.ActionConfig.Id);
                Assert.Equal(ProcessStatus.Error, stored.Status);
                Assert.Contains("No print job found", stored.ProcessInfoStr);
                // Exactly one request per call: ProcessOutboundAction does not retry on its own.
                Assert.Equal(2, epic.Requests.Count);
            }
        }

        [Fact]
        public void EpicNotification_AnUnreachableApiIsLeftForARetryWithAutoRetry()
        {
            TestStore.NewApp();
            var root = TestStore.NewFolder("outbound");
            // Nothing listens on port 1 of this machine, so the connection is refused.
            var action = new OutboundAction
            {
                FaxInfo = Sent(root, "3125550199", CallResult.Success, "PJ1001-1"),
                ActionConfig = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, ActionType = OutboundActionProcessorType.EpicNotification, ActionInfo = EpicConfig("http://127.0.0.1:1/api/epic/v1/print/", autoRetry: true) },
                NodeClaim = AppConfig.NodeName,
                NodeClaimUtc = DateTime.UtcNow
            };
            DalController.OutboundActionInsert(action);

            OutboundActionController.ProcessOutboundAction(action);
            var stored = DalController.OutboundActionGet(action.FaxInfo.FaxId, action.ActionConfig.Id);
            Assert.Equal(ProcessStatus.Incomplete, stored.Status);
            // A connection failure is kept as Incomplete, the same as an error reply with
            // AutoRetry.
            Assert.Contains("Epic API Request Exception", stored.ProcessInfoStr);
        }

        /// <summary>
        /// ActionInfo of an Epic action as the configurator saves it: the settings as XML, the
        /// password jumbled.
        /// </summary>
        private static string EpicConfig(string url, bool autoRetry)
        {
            // The XML must deserialize back into EpicNotificationConfig, since ActionInfo is read
            // as that type.
            var writer = new StringWriter();
            new XmlSerializer(typeof(EpicNotificationConfig)).Serialize(writer, new EpicNotificationConfig { ApiUrl = url, UserName = "cft", Password = "epic-secret".Jumble(), ClientId = "client-42", AutoRetry = autoRetry });
            return writer.ToString();
        }

        /// <summary>
        /// A fax sent on the main fax line from the print-driver client (or from a file dropped in
        /// the drop folder given), its result and images in.
        /// </summary>
        private static FaxInfoOutbound Sent(string root, string termNumber, CallResult result, string custom2, DropFolderConfig dropFolder = null)
        {
            var id = Guid.NewGuid();
            var pdf = Path.Combine(root, "images", id + ".pdf");
            var tiff = Path.Combine(root, "images", id + ".tif");
            Directory.CreateDirectory(Path.GetDirectoryName(pdf));
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");
            using (var image = new Bitmap(8, 8))
                image.Save(tiff, ImageFormat.Tiff);
            // WfProductId is the main fax line, so fax-line actions match unless the drop-folder
            // branch below changes the source.
            var fax = new FaxInfoOutbound
            {
                FaxId = id,
                TermNumber = termNumber,
                WfProductId = TestStore.MainFaxLine,
                SourceType = FaxSourceType.EnterprisePrinterClient,
                CreatedUtc = DateTime.UtcNow.AddMinutes(-5),
                CreationNode = AppConfig.NodeName,
                WfApiFaxSendSubmitStatus = ProcessStatus.Complete,
                WfApiFaxResultRetrieveStatus = ProcessStatus.Complete,
                TxResultStatus = result,
                TxCompletedUtc = DateTime.UtcNow.AddMinutes(-1),
                TxTotalPages = 2,
                GetImages = true,
                ImageDownloadStatus = ProcessStatus.Complete,
                ImagePdfPath = pdf,
                ImageTiffPath = tiff,
                Custom2 = custom2
            };
            // A drop-folder fax needs a DropFileInfo pointing at the folder's config; the fax's
            // SourceType and SourceId then link it to that folder.
            if (dropFolder != null)
            {
                var claim = new DropFileInfo { Id = Guid.NewGuid(), OriginalFullPath = Path.Combine(dropFolder.DropPath.FullPath, termNumber + ".pdf"), CurrentFullPath = pdf, DropDirectoryPath = dropFolder.DropPath.FullPath, NodeClaimedUtc = DateTime.UtcNow, ParseFileType = dropFolder.ProcessorType, ParseProcessStatus = ProcessStatus.Complete, ParseInfoStr = "", SourceFolderConfig = dropFolder };
                DalController.DropFileInfoInsert(claim);
                fax.SourceType = FaxSourceType.DropSimple;
                fax.SourceId = claim.Id;
            }
            DalController.FaxInfoOutboundInsert(fax);
            return fax;
        }
    }
}
