/*
 * Tests the checks of the WebApi assembly's FaxHelper by calling its static methods through
 * reflection, one rule per test, with no web request involved. The extern alias and the using
 * aliases bind every model, DAL and controller name here to the WebApi assembly's types, since
 * other referenced assemblies have types with the same names, such as CloudFaxToolkit.Common's
 * DalController. A test that needs the store first gives a FaxLineStore to DalController.Init, and
 * the constructor sets up logging before any helper is called.
 */
extern alias WebApi;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using CloudLoginAcl = WebApi::CloudFaxToolkit.SDK.Models.CloudLoginAcl;
using Contact = WebApi::CloudFaxToolkit.SDK.Models.Contact;
using ContactVisibility = WebApi::CloudFaxToolkit.SDK.Models.ContactVisibility;
using CoverPage = WebApi::CloudFaxToolkit.SDK.Models.CoverPage;
using ACLType = WebApi::CloudFaxToolkit.SDK.Models.ACLType;
using CftLogin = WebApi::CloudFaxToolkit.SDK.Models.CftLogin;
using FaxLine = WebApi::CloudFaxToolkit.SDK.Models.FaxLine;
using FileAttachment = WebApi::CloudFaxToolkit.SDK.Models.FileAttachment;
using OutboundFaxInfo = WebApi::CloudFaxToolkit.SDK.Models.OutboundFaxInfo;
using OutboundFax = WebApi::CloudFaxToolkit.WebApi.Common.OutboundFax;
using OutboundFaxParameters = WebApi::CloudFaxToolkit.WebApi.Common.OutboundFaxParameters;
using IDal = WebApi::CloudFaxToolkit.WebApi.DAL.IDal;
using DalController = WebApi::CloudFaxToolkit.WebApi.Controllers.DalController;
using LogController = WebApi::CloudFaxToolkit.WebApi.Controllers.LogController;
using FCConsoleLogger = WebApi::CloudFaxToolkit.WebApi.Common.FCConsoleLogger;

namespace CloudFaxToolkit.Tests.WebApi
{
    /// <summary>
    /// The checks FaxHelper.FaxSendFromLogin makes once it holds the caller's profile (which needs
    /// IIS Windows authentication, so the route can't reach them here), called one by one on the
    /// store as DalController gives it.
    /// </summary>
    [Collection("WebApi")]
    public class FaxSendFromLoginRulesTests
    {
        /// <summary>
        /// Looked up by its full name in the assembly that holds OutboundFax, so it is the WebApi
        /// assembly's FaxHelper and not a type from the test project.
        /// </summary>
        static readonly Type FaxHelper = typeof(OutboundFax).Assembly.GetType("CloudFaxToolkit.WebApi.Common.FaxHelper");

        /// <summary>
        /// Finds a static method of any visibility by name alone and passes the arguments in order,
        /// so the argument count and types must match the one method with that name.
        /// </summary>
        static object Call(string name, params object[] args)
        {
            try
            {
                return FaxHelper.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                // Throws the helper's own exception instead of the reflection wrapper, so a test
                // sees what the helper threw.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// A store holding fax lines only, for FaxLineGetById.
        /// </summary>
        class FaxLineStore : IDal
        {
            /// <summary>
            /// Only IsUp and FaxLineGetById give answers; every other member throws
            /// NotSupportedException, so a check that reaches any other store call fails the test
            /// instead of getting a made-up result.
            /// </summary>
            public readonly List<FaxLine> FaxLines = new List<FaxLine>();
            public bool IsUp() { return true; }
            /// <summary>
            /// An id that is not in the list gives null, which is how a fax line missing from the
            /// store is shown to the helper.
            /// </summary>
            public FaxLine FaxLineGetById(Guid id) { return FaxLines.FirstOrDefault(i => i.Id == id); }
            public CftLogin CftLoginGetBySid(string sid) { throw new NotSupportedException(); }
            public List<Contact> ContactGetByOwnerId(Guid ownerId) { throw new NotSupportedException(); }
            public List<Contact> ContactGetByType(ContactVisibility type) { throw new NotSupportedException(); }
            public List<CoverPage> CoverPageGetByRefEntityId(Guid refEntityId) { throw new NotSupportedException(); }
            public List<CoverPage> CoverPageGetByRefEntityType(ACLType refEntityType) { throw new NotSupportedException(); }
            public void OutboundFaxCreate(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters) { throw new NotSupportedException(); }
            public OutboundFaxParameters PrintDriverConfigGet() { throw new NotSupportedException(); }
        }

        public FaxSendFromLoginRulesTests()
        {
            // xUnit makes a new instance for each test, so this runs before every test's calls and
            // sends the log to the console.
            LogController.Init("TEST", new FCConsoleLogger());
        }

        [Fact]
        public void FaxLine_MustExistInTheStore_AndBeGrantedByTheLoginsAcls()
        {
            var store = new FaxLineStore();
            var line = new FaxLine { Id = Guid.NewGuid(), Name = "Sales" };
            var otherLine = new FaxLine { Id = Guid.NewGuid(), Name = "Another account's line" };
            store.FaxLines.Add(line);
            store.FaxLines.Add(otherLine);
            // DalController is static, so this store stays in place for later tests in the same
            // process until another Init replaces it.
            DalController.Init(store, "TEST");
            var unknown = Guid.NewGuid();
            // Three cases: line is in the store and has a CftDomain ACL, so it is valid; unknown
            // has a CftDomain ACL but is not in the store; otherLine is in the store but its only
            // ACL is of type Login. The two false results show that a line must pass both
            // conditions.
            var acls = new List<CloudLoginAcl>
            {
                new CloudLoginAcl { ACLType = ACLType.CftDomain, EntityId = line.Id },
                new CloudLoginAcl { ACLType = ACLType.CftDomain, EntityId = unknown },
                new CloudLoginAcl { ACLType = ACLType.Login, EntityId = otherLine.Id }
            };

            Assert.True((bool)Call("IsValidFaxLine", line.Id, acls));
            Assert.False((bool)Call("IsValidFaxLine", unknown, acls));
            Assert.False((bool)Call("IsValidFaxLine", otherLine.Id, acls));
        }

        [Fact]
        public void Attachments_AtLeastOneIsNeeded()
        {
            // The null is wrapped in an array so that it reaches the helper as its one argument; a
            // bare null would be taken as the params array itself.
            Assert.False((bool)Call("IsValidAttachments", new object[] { null }));
            Assert.False((bool)Call("IsValidAttachments", new List<FileAttachment>()));
            Assert.True((bool)Call("IsValidAttachments", new List<FileAttachment> { new FileAttachment { FileName = "a.pdf", ContentData = new byte[] { 1 } } }));
        }

        [Fact]
        public void TermNumber_MustBeADialableNumber()
        {
            Assert.True((bool)Call("IsValidTermNumber", "5551234567"));
            Assert.False((bool)Call("IsValidTermNumber", ""));
            // An empty string and a two-digit number are both refused, while the ten-digit one is
            // accepted.
            Assert.False((bool)Call("IsValidTermNumber", "12"));
        }

        [Fact]
        public void PrintDriverConfig_MustBeEnabled_WithAWorkerNodeAndAnAttachmentFolder()
        {
            // Each false case below breaks exactly one of the three conditions (enabled, a worker
            // node, an attachment folder), or passes no parameters at all.
            Func<OutboundFaxParameters, bool> valid = p => (bool)Call("OutboundFaxParametersAreValid", p);

            Assert.False(valid(null));
            Assert.False(valid(new OutboundFaxParameters { IsEnabled = false, WorkerNode = "N1", AttachmentDirPath = "/tmp/a" }));
            Assert.False(valid(new OutboundFaxParameters { IsEnabled = true, WorkerNode = null, AttachmentDirPath = "/tmp/a" }));
            Assert.False(valid(new OutboundFaxParameters { IsEnabled = true, WorkerNode = "N1", AttachmentDirPath = "" }));
            Assert.True(valid(new OutboundFaxParameters { IsEnabled = true, WorkerNode = "N1", AttachmentDirPath = "/tmp/a" }));
        }

        [Fact]
        public void Attachments_AreWrittenUnderDayHourAndGuidFolders_WithUniqueNames()
        {
            // A folder with a new GUID in its name under the temp path keeps runs apart, and the
            // finally block removes it even when an assert fails.
            var root = Path.Combine(Path.GetTempPath(), "cft-webapi-" + Guid.NewGuid().ToString("N"));
            try
            {
                var paths = (List<string>)Call("CreateAttachmentFiles", new List<FileAttachment>
                {
                    new FileAttachment { FileName = "doc.pdf", ContentData = new byte[] { 1, 2 } },
                    new FileAttachment { FileName = @"C:\print\doc.pdf", ContentData = new byte[] { 3 } },
                    new FileAttachment { FileName = null, ContentData = new byte[] { 4 } }
                }, root);

                // The expected layout is root/yyyyMMdd/HH/guid/file, so the file's folder is the
                // GUID and its parent is the hour.
                var folder = Path.GetDirectoryName(paths[0]);
                var hour = Directory.GetParent(folder);
                Assert.Equal(root, hour.Parent.Parent.FullName);
                Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), hour.Parent.Name);
                Assert.Equal(DateTime.Now.ToString("HH"), hour.Name);
                Assert.True(Guid.TryParse(Path.GetFileName(folder), out _));
                // The second doc.pdf, given as a full Windows path, is stored by its file name
                // with _1 added because that name is already taken; the nameless third file
                // becomes attachment_3, numbered by its 1-based place in the list.
                Assert.Equal(new[] { "doc.pdf", "doc_1.pdf", "attachment_3" }, paths.Select(Path.GetFileName));
                Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(paths[0]));
                Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(paths[1]));
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void PrintDriverFax_IsMarkedAsThePrinterClientSourceTheServiceReads()
        {
            var login = Guid.NewGuid();
            var fax = (OutboundFax)Call("CreatePrintDriverFax", new OutboundFaxInfo { TermNumber = "5551234567", FaxLineId = Guid.NewGuid(), Custom10 = "x" }, login);

            // Both sides are cast to int because the two enums are different types from different
            // assemblies and cannot be compared directly.
            Assert.Equal((int)CloudFaxToolkit.Common.FaxSourceType.EnterprisePrinterClient, (int)fax.SourceType);
            Assert.Equal(login, fax.CloudLoginId);
            Assert.NotEqual(Guid.Empty, fax.Id);
            Assert.Equal("5551234567", fax.TermNumber);
            Assert.Equal("x", fax.Custom10);
        }
    }
}
