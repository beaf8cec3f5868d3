/*
 * Tests each drop-folder processor type by building a folder for that type with a file mask and,
 * where the format needs them, field-to-tag mappings, dropping an input file and its documents
 * into it, and asserting the outbound faxes parsed from that one file. DropFolderRig does the
 * setup and parsing, while DalController and TestStore supply devices, leases and the folder's fax
 * line. Every destination number is expected as ten digits, with punctuation and a leading 1
 * removed. Attachments are mostly checked by the file names that the rig's Attachments helper
 * returns.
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
    /// Each kind of dropped file, in the format its parser reads, claimed and parsed
    /// by the drop-folder threads into outbound faxes for the send job.
    /// </summary>
    public class DropFolderKindTests
    {
        /// <summary>
        /// A minimal PDF body used as the dropped document; the email and IPP tests compare
        /// attachment text to it to show the content passes through unchanged.
        /// </summary>
        private const string Pdf = "%PDF-1.4\n%%EOF\n";

        [Fact]
        public void Fcl_TagsMappedToFaxFields()
        {
            // After the processor type and file mask, each argument maps a fax field to the tag
            // name that carries it in this format, so the FCL file below uses fax, contact, attach
            // and covertext.
            var dfc = DropFolderRig.NewFolder(ProcessorType.FclFileProcessor, "*.fcl", "TermNumber=fax", "ToName=contact", "AttachmentPath=attach", "CoversheetMessage=covertext");
            // The value Drop returns is written into the attach tag, and the assertion expects
            // only the file name back.
            var letter = DropFolderRig.Drop(dfc, "letter.pdf", Pdf);
            DropFolderRig.Drop(dfc, "job1.fcl", "{{begin}}\n{{fax 1 (312) 555-0199}}\n{{contact Dr. Adams}}\n{{attach \"" + letter + "\" delete}}\n{{covertext}}Results attached.\nPlease call.{{endcovertext}}\n{{end}}\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.fcl"));

            // From 1 (312) 555-0199, the country code and punctuation are dropped, leaving
            // 3125550199.
            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal("Dr. Adams", fax.ToName);
            // The line break inside the covertext block becomes a single space.
            Assert.Equal("Results attached. Please call.", fax.CoversheetMessage);
            Assert.Equal(new[] { "letter.pdf" }, DropFolderRig.Attachments(fax));
            Assert.Equal(FaxSourceType.DropFCL, fax.SourceType);
            // The folder's outbound fax config fills what the file leaves out.
            Assert.Equal(TestStore.MainFaxLine, fax.WfProductId);
            Assert.Equal("2125550100", fax.OrigNumber);
        }

        [Fact]
        public void Ctl_LabelledFieldsWithCoverAndBody()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.CtlFileProcessor, "*.ctl");
            DropFolderRig.Drop(dfc, "cover.pdf", Pdf);
            DropFolderRig.Drop(dfc, "body.pdf", Pdf);
            // Each line holds LABEL: value pairs split by pipes; COVER and BDY each name a file
            // already in the drop folder.
            DropFolderRig.Drop(dfc, "job1.ctl", "TO: Dr. Adams|PHONE: (312) 555-0199|ORGN: Clinic\nCOVER: cover.pdf|FROM: Nurse Jones|NAME: Jones|SUBJECT: Lab results|BDY: body.pdf\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.ctl"));

            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal("Dr. Adams", fax.ToName);
            // FromName is taken from ORGN, not from FROM.
            Assert.Equal("Clinic", fax.FromName);
            Assert.Equal("Lab results", fax.JobName);
            // The cover comes before the body in the attachment list, as in the file.
            Assert.Equal(new[] { "cover.pdf", "body.pdf" }, DropFolderRig.Attachments(fax));
            Assert.Equal(FaxSourceType.DropCTL, fax.SourceType);
        }

        [Fact]
        public void DotFax_HeaderAndTextPagesAsHtml()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.DotFaxFileProcessor, "*.fax");
            // Header tags in angle brackets come first, then text pages, each ended by a form
            // feed.
            DropFolderRig.Drop(dfc, "job1.fax", "<TONAME:Dr. Adams>\n<TOFAXNUM:1-312-555-0199>\n<FROMNAME:Clinic>\n<FROMFAXNUM:212-555-0100>\n<FROMPHONE:212-555-0101>\n<WHO:billing42>\nLab results page one\n\f\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.fax"));

            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal("Dr. Adams", fax.ToName);
            Assert.Equal("Clinic", fax.FromName);
            Assert.Equal("billing42", fax.BillingCode);
            // OrigNumber is read from FROMFAXNUM, not FROMPHONE.
            Assert.Equal("2125550100", fax.OrigNumber);
            // Each text page becomes an HTML attachment named from the fax's SourceId and page
            // number; the trailing form feed adds no empty page, so there is exactly one.
            Assert.Equal(fax.SourceId + " 1.html", Assert.Single(DropFolderRig.Attachments(fax)));
            Assert.Contains("Lab results page one", File.ReadAllText(fax.AttachmentPaths[0]));
            Assert.Equal(FaxSourceType.DropDotFax, fax.SourceType);
        }

        [Fact]
        public void DotFax_PagesAfterABlankPageAreKept()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.DotFaxFileProcessor, "*.fax");
            // A blank page (a form feed alone) between the two text pages.
            DropFolderRig.Drop(dfc, "job1.fax", "<TONAME:Dr. Adams>\n<TOFAXNUM:1-312-555-0199>\n<FROMNAME:Clinic>\n<FROMFAXNUM:212-555-0100>\n<FROMPHONE:212-555-0101>\n<WHO:billing42>\nLab results page one\n\f\n\f\nLab results page two\n\f\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.fax"));

            // The blank page yields no file and no gap in numbering, so the second text page
            // becomes page 2, not 3.
            Assert.Equal(new[] { fax.SourceId + " 1.html", fax.SourceId + " 2.html" }, DropFolderRig.Attachments(fax));
            Assert.Contains("Lab results page two", File.ReadAllText(fax.AttachmentPaths[1]));
        }

        [Fact]
        public void Email_RecipientNumberSenderAndAttachment()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.EmailFileProcessor, "*.eml");
            // The recipient number is the local part of the To address; the multipart body has a
            // plain-text part and a base64 PDF part.
            DropFolderRig.Drop(dfc, "mail1.eml", "From: Nurse Jones <jones@clinic.example>\r\nTo: 13125550199@fax.example\r\nSubject: Lab results\r\nMessage-ID: <1@clinic.example>\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n--b1\r\nContent-Type: text/plain\r\n\r\nSee attached.\r\n--b1\r\nContent-Type: application/pdf; name=\"results.pdf\"\r\nContent-Disposition: attachment; filename=\"results.pdf\"\r\nContent-Transfer-Encoding: base64\r\n\r\nJVBERi0xLjQKJSVFT0YK\r\n--b1--\r\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "mail1.eml"));

            Assert.Equal("3125550199", fax.TermNumber);
            // The feedback address is the bare From address, without the display name.
            Assert.Equal("jones@clinic.example", fax.FeedbackEmail);
            // Only the attachment part becomes a file, named from SourceId with a counter and the
            // extension of its name; the plain-text body does not.
            Assert.Equal(fax.SourceId + " 1.pdf", Assert.Single(DropFolderRig.Attachments(fax)));
            Assert.Equal(Pdf, File.ReadAllText(fax.AttachmentPaths[0]));
            Assert.Equal(FaxSourceType.DropEmail, fax.SourceType);
        }

        [Fact]
        public void Simple_EachNumberInTheFileNameFaxesTheFile()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.SimpleFileProcessor, "*.pdf");
            // The name holds two numbers split by a hyphen, and each one yields its own fax
            // carrying the whole file.
            DropFolderRig.Drop(dfc, "13125550199-3125550111.pdf", Pdf);

            var faxes = DropFolderRig.ParsedFaxes(dfc, "13125550199-3125550111.pdf");

            // The expected order puts 3125550111 first even though it is second in the name.
            Assert.Equal(new[] { "3125550111", "3125550199" }, faxes.Select(f => f.TermNumber));
            Assert.All(faxes, f => Assert.Equal(new[] { "13125550199-3125550111.pdf" }, DropFolderRig.Attachments(f)));
            Assert.All(faxes, f => Assert.Equal(FaxSourceType.DropSimple, f.SourceType));
        }

        [Fact]
        public void XeroxSmb_LeasedShareJobFolderWithItsPages()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.XeroxSmbProcessor, "*.XST");
            // The device's IP matches the host in the job's OutputURL, and it shares the folder's
            // outbound fax config; the assertions on MfpName and MfpIp depend on this lookup.
            DalController.DeviceInsert(new Device { Id = Guid.NewGuid(), Name = "MFP-3", Ip = "10.0.0.5", FaxConfigOutbound = dfc.FaxConfig });
            // Jobs sit in a per-device subfolder as a .XSM folder holding the page images and the
            // .XST ticket.
            var job = Path.Combine(dfc.DropPath.FullPath, "mfp3", "job1.XSM");
            Directory.CreateDirectory(job);
            File.WriteAllText(Path.Combine(job, "00000001.tif"), "II*\0");
            File.WriteAllText(Path.Combine(job, "00000002.tif"), "II*\0");
            // PhoneNumber lists two numbers separated by a comma, so two faxes are expected, both
            // carrying both pages.
            File.WriteAllText(Path.Combine(job, "job1.XST"), "[service xrx_svc_general]\nxrx_svc_general {\n    string OutputURL = lpr://10.0.0.5/;\n}\nend\n[service xrx_svc_fax]\nxrx_svc_fax {\n    string PhoneNumber = 13125550199,3125550111;\n}\nend\n");
            // A job the device is still writing (its .LCK folder is there) is left for a later pass.
            var locked = Path.Combine(dfc.DropPath.FullPath, "mfp3", "job2.XSM");
            Directory.CreateDirectory(locked);
            Directory.CreateDirectory(Path.Combine(dfc.DropPath.FullPath, "mfp3", "job2.LCK"));
            File.Copy(Path.Combine(job, "job1.XST"), Path.Combine(locked, "job2.XST"));

            var faxes = DropFolderRig.ParsedFaxes(dfc, "job1.XST");

            Assert.Equal(new[] { "3125550111", "3125550199" }, faxes.Select(f => f.TermNumber));
            Assert.All(faxes, f => Assert.Equal(new[] { "00000001.tif", "00000002.tif" }, DropFolderRig.Attachments(f)));
            // The sending device, found by the IP of the job's output URL.
            Assert.All(faxes, f => Assert.Equal("MFP-3", f.MfpName));
            Assert.All(faxes, f => Assert.Equal("10.0.0.5", f.MfpIp));
            // The parsed job folder no longer exists at its old path.
            Assert.False(Directory.Exists(job));
            Assert.True(File.Exists(Path.Combine(locked, "job2.XST")));
            // One lease is held for this node, and it records the device subfolder, not the job
            // folder.
            Assert.Equal(Path.Combine(dfc.DropPath.FullPath, "mfp3"), Assert.Single(DalController.LeaseGetByNode(AppConfig.NodeName)).LeaseInfo);
        }

        [Fact]
        public void XeroxSmb_JobFolderAlreadyRenamedToAGuidIsParsed()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.XeroxSmbProcessor, "*.XST");
            // An earlier pass renamed the job folder to a GUID but did not claim it.
            var job = Path.Combine(dfc.DropPath.FullPath, "mfp3", Guid.NewGuid().ToString());
            Directory.CreateDirectory(job);
            File.WriteAllText(Path.Combine(job, "00000001.tif"), "II*\0");
            File.WriteAllText(Path.Combine(job, "job1.XST"), "[service xrx_svc_general]\nxrx_svc_general {\n    string OutputURL = lpr://10.0.0.5/;\n}\nend\n[service xrx_svc_fax]\nxrx_svc_fax {\n    string PhoneNumber = 13125550199;\n}\nend\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.XST"));

            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal(new[] { "00000001.tif" }, DropFolderRig.Attachments(fax));
            Assert.False(Directory.Exists(job));
        }

        [Fact]
        public void Fmi_FieldsAndAttachmentNamedInTheFile()
        {
            // AttachmentFileName and AttachmentFileExtension are mapped separately; the FMI file
            // below gives scan0001 and pdf, which join to scan0001.pdf in the drop folder.
            var dfc = DropFolderRig.NewFolder(ProcessorType.FmiFileProcessor, "*.fmi", "TermNumber=FaxNumber", "ToName=RecipientName", "AttachmentFileName=FileName", "AttachmentFileExtension=FileExt");
            DropFolderRig.Drop(dfc, "scan0001.pdf", Pdf);
            DropFolderRig.Drop(dfc, "scan0001.fmi", "[DATA]\nFaxNumber=1 (312) 555-0199\nRecipientName=Dr. Adams\nFileName=scan0001\nFileExt=pdf\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "scan0001.fmi"));

            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal("Dr. Adams", fax.ToName);
            Assert.Equal(new[] { "scan0001.pdf" }, DropFolderRig.Attachments(fax));
        }

        [Fact]
        public void CftPrinter_JobIniWithItsSpooledFile()
        {
            // Mappings use Section.Key form, here the FaxNumber and ToName keys of the [JOB]
            // section.
            var dfc = DropFolderRig.NewFolder(ProcessorType.CftPrinterProcessor, "*.ini", "TermNumber=JOB.FaxNumber", "ToName=JOB.ToName");
            DropFolderRig.Drop(dfc, "job1.pdf", Pdf);
            // The spool path the printer wrote is not here: its namesake in the drop folder is used.
            DropFolderRig.Drop(dfc, "job1.ini", "[JOB]\nFaxNumber=1 (312) 555-0199\nToName=Dr. Adams\n[PDF]\nFile1=C:\\Spool\\job1.pdf\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.ini"));

            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal("Dr. Adams", fax.ToName);
            Assert.Equal(new[] { "job1.pdf" }, DropFolderRig.Attachments(fax));
        }

        [Fact]
        public void CftIppPrinter_RawJobFileTakesTheTypeOfItsContent()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.CftIppPrinterProcessor, "*.ini", "TermNumber=JOB.FaxNumber", "ToName=JOB.ToName");
            DropFolderRig.Drop(dfc, "job2.raw", Pdf);
            // The [RAW] entry points at a .raw spool file whose content is a PDF.
            DropFolderRig.Drop(dfc, "job2.ini", "[JOB]\nFaxNumber=1 (312) 555-0199\nToName=Dr. Adams\n[RAW]\nFile1=C:\\Spool\\job2.raw\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job2.ini"));

            Assert.Equal("3125550199", fax.TermNumber);
            // The attachment is renamed to job2.pdf from its content, and the assertion after it
            // checks the bytes are unchanged.
            Assert.Equal(new[] { "job2.pdf" }, DropFolderRig.Attachments(fax));
            Assert.Equal(Pdf, File.ReadAllText(fax.AttachmentPaths[0]));
        }

        [Fact]
        public void Copia_NumberAndFileLines()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.CopiaProtonetProcessor, "*.txt");
            var doc = DropFolderRig.Drop(dfc, "doc1.pdf", Pdf);
            // Lines are, in order, a share path, the destination number, two more values and a
            // File: line naming the document; only the number and document are checked.
            DropFolderRig.Drop(dfc, "job1.txt", "\\\\copia\\out\\job1\n1 (312) 555-0199\njones\n42\nFile: " + doc + "\n");

            var fax = Assert.Single(DropFolderRig.ParsedFaxes(dfc, "job1.txt"));

            Assert.Equal("3125550199", fax.TermNumber);
            Assert.Equal(new[] { "doc1.pdf" }, DropFolderRig.Attachments(fax));
        }

        [Fact]
        public void Csv_EachRowAFaxWithItsNamedFile()
        {
            var dfc = DropFolderRig.NewFolder(ProcessorType.CsvFileProcessor, "*.csv", "TermNumber=Fax", "ToName=Name", "AttachmentFileName=File", "AttachmentFileExtension=Ext");
            DropFolderRig.Drop(dfc, "a.pdf", Pdf);
            DropFolderRig.Drop(dfc, "b.pdf", Pdf);
            // A header row names the columns; the quoted Name value holds a comma and must stay
            // one field.
            DropFolderRig.Drop(dfc, "batch.csv", "Fax,Name,File,Ext\n3125550199,\"Adams, Dr.\",a,pdf\n3125550111,Baker,b,pdf\n");

            var faxes = DropFolderRig.ParsedFaxes(dfc, "batch.csv");

            // Each data row is one fax; the expected order puts the second row first, and the
            // ToName and attachment checks below follow that same order.
            Assert.Equal(new[] { "3125550111", "3125550199" }, faxes.Select(f => f.TermNumber));
            Assert.Equal(new[] { "Baker", "Adams, Dr." }, faxes.Select(f => f.ToName));
            Assert.Equal(new[] { "b.pdf" }, DropFolderRig.Attachments(faxes[0]));
            Assert.Equal(new[] { "a.pdf" }, DropFolderRig.Attachments(faxes[1]));
            Assert.All(faxes, f => Assert.Equal(FaxSourceType.DropCsv, f.SourceType));
        }
    }
}
