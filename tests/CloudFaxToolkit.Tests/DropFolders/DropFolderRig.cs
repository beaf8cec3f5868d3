using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Tests.Common;
using Xunit;

namespace CloudFaxToolkit.Tests.DropFolders
{
    /// <summary>
    /// A drop folder set up through DalController as the configurator saves one (its folders, its
    /// processor, its parse mappings and its outbound fax config), then run by the service's
    /// threads as ServiceController.Start starts them once the licence check has passed.
    /// </summary>
    internal static class DropFolderRig
    {
        public static readonly Guid ApiLoginId = new Guid("5f1c2d3e-0000-4000-8000-000000000101");

        /// <summary>
        /// A new store and a new drop folder of the given kind: drop, temp, success and failed paths
        /// in a folder of their own, the main fax line as the folder default.
        /// </summary>
        public static DropFolderConfig NewFolder(ProcessorType kind, string filePattern, params string[] mappings)
        {
            TestStore.NewApp();
            var root = TestStore.NewFolder("drop");
            var faxConfig = new FaxConfigOutbound
            {
                Id = Guid.NewGuid(),
                Description = "Drop folder default",
                WfUserId = ApiLoginId,
                WfProductId = TestStore.MainFaxLine,
                OrigNumber = "2125550100",
                FromName = "Front desk"
            };
            DalController.FaxConfigOutboundInsert(faxConfig);

            var dfc = new DropFolderConfig
            {
                Id = Guid.NewGuid(),
                Description = kind.ToString(),
                ProcessorType = kind,
                FilePattern = filePattern,
                FaxConfig = faxConfig
            };
            dfc.DropPath.FullPath = Path.Combine(root, "drop");
            dfc.TempPath.FullPath = Path.Combine(root, "temp");
            dfc.SuccessPath.FullPath = Path.Combine(root, "success");
            dfc.FailedPath.FullPath = Path.Combine(root, "failed");
            Directory.CreateDirectory(dfc.DropPath.FullPath);
            DalController.DropFolderConfigInsert(dfc);
            // "PrireniaParameter=ParseParameter"
            foreach (var mapping in mappings)
            {
                var pair = mapping.Split(new[] { '=' }, 2);
                DalController.ParseParameterMappingInsert(new ParseParameterMapping(pair[0], pair[1]) { DropFolderConfigId = dfc.Id });
            }
            return DalController.DropFolderConfigGetById(dfc.Id);
        }

        public static string Drop(DropFolderConfig dfc, string name, string content)
        {
            var path = Path.Combine(dfc.DropPath.FullPath, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Starts the drop-folder threads as ServiceController.Start does, waits until this many
        /// drop files are parsed (or failed), stops them, and returns every claim.
        /// </summary>
        public static List<DropFileInfo> Run(int files = 1)
        {
            HealthCheckController.Init();
            DropFolderController.Init();
            try
            {
                return CloudApiTests.WaitFor(
                    () => DalController.DropFileInfoGetByFilter(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1)),
                    l => l.Count(d => d.ParseProcessStatus != ProcessStatus.Incomplete) >= files);
            }
            finally
            {
                Stop();
            }
        }

        /// <summary>
        /// ServiceController.Stop's DropFolderController.Stop, then an end to what the abort left:
        /// an abort that lands in a loop's try is caught there, and the thread then sleeps out the
        /// catch's pause (10 s, 60 s) before it ends; it must not go on into the next test's store.
        /// </summary>
        private static void Stop()
        {
            DropFolderController.Stop();
            foreach (var list in new[] { "dropFolderThreads", "leaseClaimThreads", "smbClaimThreads", "parseThreads" })
                foreach (var thread in (List<Thread>)typeof(DropFolderController).GetField(list, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                    for (int i = 0; !thread.Join(200) && i < 50; i++)
                        thread.Interrupt();
        }

        /// <summary>
        /// The outbound faxes waiting for the send job.
        /// </summary>
        public static List<FaxInfoOutbound> Faxes()
        {
            return DalController.FaxInfoOutboundGetUnsentFaxes();
        }

        /// <summary>
        /// Checks that the one file the folder claimed was parsed and moved with its attachments
        /// out of the drop folder into the success folder, and returns the faxes it made.
        /// </summary>
        public static List<FaxInfoOutbound> ParsedFaxes(DropFolderConfig dfc, string fileName)
        {
            var claim = Run().Single();
            Assert.Equal(ProcessStatus.Complete, claim.ParseProcessStatus);
            Assert.Equal(fileName, Name(claim.CurrentFullPath));
            Assert.StartsWith(dfc.SuccessPath.FullPath, claim.CurrentFullPath);
            Assert.True(File.Exists(claim.CurrentFullPath));
            Assert.DoesNotContain(fileName, FilesUnder(dfc.DropPath.FullPath));
            Assert.Empty(FilesUnder(dfc.FailedPath.FullPath));
            var faxes = Faxes();
            Assert.NotEmpty(faxes);
            foreach (var fax in faxes)
            {
                Assert.Equal(claim.Id, fax.SourceId);
                Assert.All(fax.AttachmentPaths, a => Assert.StartsWith(dfc.SuccessPath.FullPath, a));
                Assert.All(fax.AttachmentPaths, a => Assert.True(File.Exists(a), a));
            }
            return faxes.OrderBy(f => f.TermNumber).ToList();
        }

        /// <summary>
        /// The file names of a fax's attachments (the code joins paths with backslashes).
        /// </summary>
        public static List<string> Attachments(FaxInfoOutbound fax)
        {
            return fax.AttachmentPaths.Select(Name).ToList();
        }

        public static string Name(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        }

        /// <summary>
        /// The names of the files under a folder.
        /// </summary>
        public static List<string> FilesUnder(string folder)
        {
            if (!Directory.Exists(folder))
                return new List<string>();
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(Name).OrderBy(n => n).ToList();
        }
    }
}
