using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using CloudFaxToolkit.Setup;
using Xunit;

namespace CloudFaxToolkit.Tests.Setup
{
    /// <summary>
    /// ctrl_DeployDb on the SQLite file store: a new database is the template plus the shipped
    /// scripts; an update runs the scripts newer than the database.
    /// </summary>
    [Collection("Setup")]
    public class DeployDbTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the fixture is the only state shared
        /// across tests, and Collection("Setup") keeps them from running at once.
        /// </summary>
        private readonly SetupFixture _fx;
        public DeployDbTests(SetupFixture fx) { _fx = fx; }

        /// <summary>
        /// The step's answer is checked as is: "Success" or "Failed" for a new database, null when
        /// an update goes through.
        /// </summary>
        private static object DeployDb() => SetupFixture.RunWork(new ctrl_DeployDb());

        private static List<string> Tables()
        {
            var names = new List<string>();
            using (var cn = new SQLiteConnection(SetupInfo.ConnStr))
            {
                cn.Open();
                using (var reader = new SQLiteCommand("select name from sqlite_master where type = 'table'", cn).ExecuteReader())
                    while (reader.Read())
                        names.Add(reader.GetString(0));
            }
            return names;
        }

        [Fact]
        public void Install_MakesANewDatabaseAtTheInstallerVersion_AndRefusesAnExistingFile()
        {
            _fx.NewInstall("newdb");

            Assert.Equal("Success", DeployDb());
            // A new database comes out at the installer's version, not at the version of whichever
            // script happens to run last.
            Assert.Equal(SetupInfo.InstallerVersion.DatabaseVersionInt, SqlLiteHelper.GetDbVersion(SetupInfo.ConnStr).DatabaseVersionInt);
            Assert.Contains("FaxInfoInbound", Tables());
            Assert.Contains("FaxInfoOutbound", Tables());

            // The database file made just above is still there, so a second install into it is
            // refused.
            Assert.Equal("Failed", DeployDb());
        }

        /// <summary>
        /// 30011 is one behind, so one script runs and brings it to 30012. 30012 is already current
        /// and nothing runs. 30013 is newer than the installer, so it is refused and left as it
        /// was.
        /// </summary>
        [Theory]
        [InlineData(30011, null, 30012)]
        [InlineData(30012, null, 30012)]
        [InlineData(30013, "Failed", 30013)]
        public void Update_RunsTheScriptsNewerThanTheDatabase_AndRefusesANewerDatabase(int dbVersion, string? result, int after)
        {
            string baseFolder = _fx.NewInstall("updatedb" + dbVersion);
            SetupInfo.WizardType = WizardType.Update;
            // SQLite won't create a database file in a folder that doesn't exist.
            Directory.CreateDirectory(Path.GetDirectoryName(SetupInfo.File_Db));
            // user_version is where the database version is kept, and setting it also creates the
            // file.
            SqlLiteHelper.RunBatch(SetupInfo.ConnStr, "PRAGMA user_version = " + dbVersion);

            Assert.Equal(result, DeployDb());
            Assert.Equal(after, SqlLiteHelper.GetDbVersion(SetupInfo.ConnStr).DatabaseVersionInt);
            // FaxInfoOutbound appears only in the 30011 case, so its table comes from the script
            // that runs over 30011.
            Assert.Equal(dbVersion == 30011, Tables().Contains("FaxInfoOutbound"));
        }

        [Fact]
        public void Update_RunsTheScriptsInVersionOrder_So3Point9RunsBefore3Point12()
        {
            _fx.NewInstall("updatedb-order");
            SetupInfo.WizardType = WizardType.Update;
            Directory.CreateDirectory(Path.GetDirectoryName(SetupInfo.File_Db));
            SqlLiteHelper.RunBatch(SetupInfo.ConnStr, "PRAGMA user_version = 30008");
            // The shipped scripts unzipped, with a 3.9 script beside 3.12.
            FileHelper.Unzip();
            // Ordered as text, "3.12" sorts before "3.9", so 3.9 would run last and leave 30009.
            // Ordered by version, the result is 30012.
            File.WriteAllText(Path.Combine(SetupInfo.TempFolder, "Db", "3.9.sqlite"), "PRAGMA user_version = 30009;");

            Assert.Null(DeployDb());
            Assert.Equal(30012, SqlLiteHelper.GetDbVersion(SetupInfo.ConnStr).DatabaseVersionInt);
        }
    }
}
