using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using MimeKit;
using Xunit;

namespace CloudFaxToolkit.Tests.Actions
{
    /// <summary>
    /// The inbound actions the service's two threads create per term number from
    /// InboundActionConfig and then carry out: route to a folder, email through SMTP, print.
    /// </summary>
    public class InboundActionTests
    {
        /// <summary>
        /// One fax on a number with three actions, one on a number whose action starts after the
        /// fax arrived, and one on a number with no action at all.
        /// </summary>
        [Fact]
        public void InboundActions_RouteEmailAndPrintEachFaxForItsNumber()
        {
            TestStore.NewApp();
            var root = TestStore.NewFolder("inbound");
            var config = DalController.ConfigGet();
            config.InboundEnabled = true;
            DalController.ConfigUpdate(config);
            DalController.InboundConfigInsert(new InboundConfig { InboundUnroutedFullPath = Path.Combine(root, "unrouted") });
            using (var smtp = new SmtpStandIn())
            {
                // Anonymous and without SSL, because SmtpStandIn speaks only plain SMTP and
                // answers every command with a 250.
                DalController.SmtpClientConfigInsert(new SmtpClientConfig { SmtpServer = "127.0.0.1", Port = smtp.Port, AuthType = SmtpClientConfig.SMTPAuthType.Anonymous, UseSSL = false });
                DalController.InboundEmailMessageConfigInsert(new InboundEmailMessageConfig { FromEmailAddress = "faxes@clinic.example", Subject = "Fax from {OrigNumber}", Body = "{TxTotalPages} page(s) for {TermNumber}." });
                var template = Path.Combine(root, "meta.xml");
                File.WriteAllText(template, "<fax from=\"{OrigNumber}\" pages=\"{TxTotalPages}\" file=\"{AttachmentPath}\" />");
                var route = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550100", ActionType = ActionProcessorType.FileRoute, ActionFileType = FileType.PDF, ActionInfo = Path.Combine(root, "routed", "{TermNumber}"), CustomFileNameAppend = "{OrigNumber}", CreateMetaDataFile = true, MetaDataTemplatePath = template };
                var email = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550100", ActionType = ActionProcessorType.Email, ActionFileType = FileType.PDF, ActionInfo = "frontdesk@clinic.example" };
                var print = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550100", ActionType = ActionProcessorType.Print, ActionInfo = "Front Desk Printer" };
                // Set up after the fax on its number came in: its action is skipped.
                var later = new InboundActionConfig { Id = Guid.NewGuid(), FaxNumber = "2125550200", ActionType = ActionProcessorType.FileRoute, ActionInfo = Path.Combine(root, "billing"), StartUtc = DateTime.UtcNow };
                foreach (var c in new[] { route, email, print, later })
                    DalController.InboundActionConfigInsert(c);
                // All three faxes are received a minute before now, so the fax on 2125550200 comes
                // in before the later action's StartUtc.
                var fax = Received(root, "2125550100");
                var earlier = Received(root, "2125550200");
                var unmatched = Received(root, "2125550999");

                // Stop runs in finally so the threads do not outlive a wait that times out.
                InboundActionController.Init(ApplicationMode.CFT);
                try
                {
                    // Each fax's creation status is stored after its actions, which may be done by then.
                    CloudApiTests.WaitFor(() => DalController.InboundActionGetIncomplete(), l => l.Count == 0 && DalController.InboundActionGet(earlier.WfApiId, later.Id) != null
                        && new[] { fax, earlier, unmatched }.All(f => DalController.FaxInfoInboundGetById(f.WfApiId).ActionsCreatedStatus != ProcessStatus.Incomplete), 40);
                }
                finally
                {
                    InboundActionController.Stop();
                }

                Assert.Equal(ProcessStatus.Complete, DalController.FaxInfoInboundGetById(fax.WfApiId).ActionsCreatedStatus);
                Assert.Equal(ProcessStatus.Complete, DalController.InboundActionGet(fax.WfApiId, route.Id).Status);
                // Example: for id 1a2b3c4d-…, the routed base name is "3125550199 1a2b3c4d", and
                // the metadata file is that name plus " meta.xml".
                var routed = Path.Combine(root, "routed", "2125550100", "3125550199 " + fax.WfApiId.ToString().Substring(0, 8));
                Assert.Equal(File.ReadAllText(fax.ImagePathPdf), File.ReadAllText(routed + ".pdf"));
                // {AttachmentPath} becomes the full path of the routed PDF, joined with a
                // backslash as on Windows.
                Assert.Equal("<fax from=\"3125550199\" pages=\"2\" file=\"" + Path.GetDirectoryName(routed) + "\\" + Path.GetFileName(routed) + ".pdf\" />", File.ReadAllText(routed + " meta.xml"));

                Assert.Equal(ProcessStatus.Complete, DalController.InboundActionGet(fax.WfApiId, email.Id).Status);
                // Assert.Single also proves the email action sent exactly one message; the stored
                // DATA is ASCII, so it parses back as MIME.
                var mail = MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(Assert.Single(smtp.Messages))));
                Assert.Equal("faxes@clinic.example", mail.From.Mailboxes.Single().Address);
                Assert.Equal("frontdesk@clinic.example", mail.To.Mailboxes.Single().Address);
                Assert.Equal("Fax from 3125550199", mail.Subject);
                // Trimmed because the decoded text body may end with line breaks.
                Assert.Equal("2 page(s) for 2125550100.", mail.TextBody.Trim());
                var attachment = (MimePart)mail.Attachments.Single();
                Assert.Equal(Path.GetFileName(fax.ImagePathPdf), attachment.FileName);
                using (var content = new MemoryStream())
                {
                    // DecodeTo undoes the transfer encoding so the bytes can be compared with the
                    // PDF on disk.
                    attachment.Content.DecodeTo(content);
                    Assert.Equal(File.ReadAllBytes(fax.ImagePathPdf), content.ToArray());
                }

                // No printer here: the print fails and the action keeps the error.
                var printed = DalController.InboundActionGet(fax.WfApiId, print.Id);
                Assert.Equal(ProcessStatus.Error, printed.Status);
                Assert.False(string.IsNullOrEmpty(printed.ProcessInfoStr));

                var skipped = DalController.InboundActionGet(earlier.WfApiId, later.Id);
                Assert.Equal(ProcessStatus.Complete, skipped.Status);
                Assert.Equal("Skipped processing due to start date restriction.", skipped.ProcessInfoStr);
                // A skipped action is marked Complete but never creates its target folder.
                Assert.False(Directory.Exists(Path.Combine(root, "billing")));

                // A fax on a number with no action goes to the unrouted folder, as its TIFF.
                unmatched = DalController.FaxInfoInboundGetById(unmatched.WfApiId);
                Assert.Equal(ProcessStatus.Error, unmatched.ActionsCreatedStatus);
                Assert.Equal("No action found, sent to unrouted folder.", unmatched.ImageDownloadInfoStr);
                // Unrouted files go to a folder named by the term number, named by the first 8
                // characters of the fax id plus ".tif".
                Assert.Equal(File.ReadAllBytes(unmatched.ImagePathTiff), File.ReadAllBytes(Path.Combine(root, "unrouted", "2125550999", unmatched.WfApiId.ToString().Substring(0, 8) + ".tif")));
            }
        }

        /// <summary>
        /// An inbound fax as the download job leaves it: claimed by this node, its PDF and TIFF on disk.
        /// </summary>
        private static FaxInfoInbound Received(string root, string termNumber)
        {
            var id = Guid.NewGuid();
            var pdf = Path.Combine(root, "temp", id + ".pdf");
            var tiff = Path.Combine(root, "temp", id + ".tif");
            Directory.CreateDirectory(Path.GetDirectoryName(pdf));
            // A minimal PDF body is enough, since the actions only copy or attach the file.
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");
            // An 8x8 bitmap saved as TIFF gives a real image file for the unrouted copy.
            using (var image = new Bitmap(8, 8))
                image.Save(tiff, ImageFormat.Tiff);
            var fax = new FaxInfoInbound { WfApiId = id, TermNumber = termNumber, OrigNumber = "3125550199", TxTotalPages = 2, TxReceivedUtc = DateTime.UtcNow.AddMinutes(-1), ImagePathPdf = pdf, ImagePathTiff = tiff, ImageDownloadStatus = ProcessStatus.Complete, TxResultStatus = SELVILOR.SDK.Models.CallResult.Success };
            // Stored as claimed, so the action threads treat it as already downloaded by this
            // node.
            DalController.FaxInfoInboundClaim(fax);
            return fax;
        }
    }
}
