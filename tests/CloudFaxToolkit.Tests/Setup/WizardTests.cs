using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CloudFaxToolkit.Setup;
using Xunit;

namespace CloudFaxToolkit.Tests.Setup
{
    [Collection("Setup")]
    public class WizardTests
    {
        private readonly SetupFixture _fx;
        public WizardTests(SetupFixture fx) { _fx = fx; }

        /// <summary>
        /// 005's Db folder, found from this source file (the tests run from a shadow copy).
        /// </summary>
        private static string DbFolder([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "..", "..", "005_CloudFaxToolkitCommon", "Db");
        }

        [Theory]
        [InlineData("rdoUpdate", WizardType.Update, typeof(ctrl_SelectExistingInstall), typeof(ctrl_SelectComponent))]
        [InlineData("rdoUnInstall", WizardType.UnInstall, typeof(ctrl_UninstallCleanup), typeof(ctrl_DeployFiles))]
        [InlineData("rdoInstall", WizardType.Install, typeof(ctrl_DeployDb), typeof(ctrl_SelectExistingInstall))]
        public void WizardTypeSelect_Next_SetsTheTypeAndLoadsItsSteps(string choice, WizardType type, System.Type hasStep, System.Type lacksStep)
        {
            var step = AppHelper.SetupControls.OfType<ctrl_WizardTypeSelect>().Single();
            step.Init();
            SetupFixture.Field<RadioButton>(step, choice).Checked = true;

            Assert.True(step.BtnNextClicked());

            Assert.Equal(type, SetupInfo.WizardType);
            Assert.Contains(AppHelper.SetupControls, hasStep.IsInstanceOfType);
            Assert.DoesNotContain(AppHelper.SetupControls, lacksStep.IsInstanceOfType);
            // The step keeps its place, so Next goes on from it in the new wizard.
            Assert.Equal(3, AppHelper.SetupControls.IndexOf(step));
        }

        /// <summary>
        /// The installer's database version is what the scripts it ships leave in the database,
        /// since a deploy or update compares the two.
        /// </summary>
        [Fact]
        public void VersionPacking_InstallerDatabaseVersion_MatchesTheShippedScripts()
        {
            var installer = SetupInfo.InstallerVersion;
            Assert.Equal("3.12", installer.BinaryVersion);
            Assert.Equal(30012, installer.DatabaseVersionInt);
            Assert.Equal("3.12", CftVersion.ParseVersion(null, 30012).DatabaseVersion);
            Assert.Equal(30012, CftVersion.ParseVersion("", "3.12").DatabaseVersionInt);

            string db = DbFolder();
            Assert.Contains("PRAGMA user_version = " + installer.DatabaseVersionInt + ";", File.ReadAllText(Path.Combine(db, installer.DatabaseVersion + ".sqlite")));
            Assert.Contains("SELECT '" + installer.DatabaseVersion + "' AS [Version]", File.ReadAllText(Path.Combine(db, installer.DatabaseVersion + ".sql")));
        }

        /// <summary>
        /// The SQL Server script, which can't run here, makes the same tables and columns as the
        /// SQLite one (its xml columns are ntext there, SQLite having no xml), and has no "GO"
        /// inside a batch, where the deploy step would cut it.
        /// </summary>
        [Fact]
        public void SqlServerScript_MakesTheSameTablesAsTheSqliteScript()
        {
            string db = DbFolder();
            string Shape(string script) => string.Join("\n", Regex.Matches(script, @"CREATE TABLE (?:IF NOT EXISTS )?(?:\[dbo\]\.)?\[(\w+)\] \((.*)\)")
                .Cast<Match>().OrderBy(m => m.Groups[1].Value)
                .Select(m => m.Groups[1].Value + ":" + string.Join(",", Regex.Matches(m.Groups[2].Value, @"\[(\w+)\] (\w+)").Cast<Match>().Select(c => c.Value))));
            string sql = File.ReadAllText(Path.Combine(db, "3.12.sql"));

            Assert.Equal(Shape(File.ReadAllText(Path.Combine(db, "3.12.sqlite"))), Shape(sql.Replace("] xml ", "] ntext ")));
            Assert.Equal(Regex.Matches(sql, "GO").Count, Regex.Matches(sql, "^GO$", RegexOptions.Multiline).Count);
        }
    }
}
