using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Setup;
using Xunit;

namespace CloudFaxToolkit.Tests.Setup
{
    /// <summary>
    /// The install record in HKLM\SOFTWARE\CloudFaxToolKit\Install: End_Install writes it,
    /// discovery reads it back into a described install, an update loads that install, and
    /// End_UnInstall drops it after the cleanup step has removed the program files.
    /// </summary>
    [Collection("Setup")]
    public class InstallRecordTests
    {
        private readonly SetupFixture _fx;
        public InstallRecordTests(SetupFixture fx) { _fx = fx; }

        /// <summary>
        /// An installed folder: each program folder holds a program of the product's version
        /// (the setup program stands in for each) and the service its settings.
        /// </summary>
        private string InstalledFolder(string name)
        {
            string baseFolder = _fx.NewInstall(name);
            string exe = typeof(SetupInfo).Assembly.Location;
            foreach (var folder in new[] { "Dashboard", "Gui", "Service", "Setup", "Dependencies" })
            {
                Directory.CreateDirectory(Path.Combine(baseFolder, folder));
                File.Copy(exe, Path.Combine(baseFolder, folder, "CloudFaxToolkit." + folder + ".exe"));
            }
            File.WriteAllText(Path.Combine(baseFolder, "Service", "CloudFaxToolkit.Service.exe.config"),
                "<configuration><appSettings><add key=\"LogFolder\" value=\"" + SetupInfo.LogFolder + "\" /><add key=\"DalType\" value=\"File\" />"
                + "<add key=\"NodeName\" value=\"node-" + name + "\" /><add key=\"ConnStr\" value=\"" + SetupInfo.ConnStr + "\" /></appSettings></configuration>");
            // The SQLite library's own .config stands beside the service's, as in a real install.
            File.WriteAllText(Path.Combine(baseFolder, "Service", "System.Data.SQLite.dll.config"), "<configuration><dllmap dll=\"e_sqlite3\" target=\"libe_sqlite3.so\" /></configuration>");
            Directory.CreateDirectory(SetupInfo.LogFolder);
            Directory.CreateDirectory(Path.Combine(baseFolder, "Db"));
            File.WriteAllText(SetupInfo.File_Db, "");
            return baseFolder;
        }

        [Fact]
        public void EndInstall_Records_DiscoveryFindsIt_UpdateLoadsIt_CleanupAndEndUnInstallRemoveIt()
        {
            string baseFolder = InstalledFolder("record");
            new ctrl_End_Install().Init();
            Assert.Contains(RegistryHelper.GetAllRegistryInstalls(), i => i.BasePath == baseFolder);

            var discovery = new ctrl_Discovery();
            Assert.Equal("Success", SetupFixture.RunWork(discovery, "bkw_Discovery_DoWork"));
            CftInstall found = SetupFixture.Field<List<CftInstall>>(discovery, "_allCftInstalls").Single(i => i.BasePath == baseFolder);
            Assert.Equal("3.12", found.ServiceVersionStr);
            Assert.Equal("3.12", found.DatabaseVersionStr);
            Assert.Equal("node-record", found.NodeName);

            SetupInfo.NodeName = "";
            SetupInfo.SetSetupInfo(found);
            Assert.Equal(DbInstallType.File, SetupInfo.DbInstallType);
            Assert.Equal("node-record", SetupInfo.NodeName);
            Assert.True(SetupInfo.ClientInstall && SetupInfo.ServerInstall);
            // No service runs this install's Service folder, so the removal step, which would take
            // another install's service of the same name, is left out.
            Assert.False(new ctrl_ServiceUnInstall().CanLoad);

            SetupInfo.WizardType = WizardType.UnInstall;
            var cleanup = new ctrl_UninstallCleanup();
            SetupFixture.Call(cleanup, "cmdStart_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Db", "Log" }, Directory.GetDirectories(baseFolder).Select(Path.GetFileName).OrderBy(i => i));
            Assert.True(File.Exists(SetupInfo.File_Db));

            new ctrl_End_UnInstall().Init();
            Assert.DoesNotContain(RegistryHelper.GetAllRegistryInstalls(), i => i.BasePath == baseFolder);
        }

        [Fact]
        public void RegistryRecord_KeepsItsInstallTime_AndOneEntryPerFolder_TheNewest()
        {
            string folder = InstalledFolder("time");
            var first = new DateTime(2020, 1, 2, 3, 4, 0);
            var second = new DateTime(2021, 5, 6, 7, 8, 0);
            RegistryHelper.PutAllRegistryInstalls(new List<RegistryInstall>
            {
                new RegistryInstall { BasePath = folder, InstallUTC = first },
                new RegistryInstall { BasePath = folder, InstallUTC = second },
                new RegistryInstall { BasePath = Path.Combine(_fx.Root, "gone"), InstallUTC = second },
            });

            var read = RegistryHelper.GetAllRegistryInstalls();
            Assert.Equal(second, read.Single(i => i.BasePath == folder).InstallUTC);
            Assert.DoesNotContain(read, i => i.BasePath.EndsWith("gone"));
        }

        [Fact]
        public void UpdateOfASqlInstall_ConnectsWithThePlainPassword_AndKeepsTheJumbledOneForTheConfig()
        {
            string stored = "Data Source=db1;Initial Catalog=CFT;User ID=cft;Password=" + "Secret42".Jumble();
            var install = new CftInstall { BasePath = _fx.Root, DalType = "SQL", ConnectionString = stored };

            SetupInfo.SetSetupInfo(install);

            Assert.Equal(DbInstallType.Sql_Existing, SetupInfo.DbInstallType);
            Assert.Equal(stored, SetupInfo.CryptConnStr);
            Assert.Equal("Secret42", new System.Data.SqlClient.SqlConnectionStringBuilder(SetupInfo.ConnStr).Password);
        }
    }
}
