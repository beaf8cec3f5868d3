using System.IO;
using System.Linq;
using System.Xml;
using CloudFaxToolkit.Setup;
using Xunit;

namespace CloudFaxToolkit.Tests.Setup
{
    /// <summary>
    /// ctrl_DeployFiles: unzips the embedded binaries and copies the chosen folders into the base
    /// folder, then writes this install's settings into each copied .config.
    /// </summary>
    [Collection("Setup")]
    public class DeployTests
    {
        private readonly SetupFixture _fx;
        public DeployTests(SetupFixture fx) { _fx = fx; }

        private static object Deploy()
        {
            var step = new ctrl_DeployFiles();
            step.Init();
            return SetupFixture.RunWork(step);
        }

        [Fact]
        public void Install_CopiesTheChosenFolders_RefusesAFilledFolder_AndUpdateRewritesEachConfig()
        {
            string baseFolder = _fx.NewInstall("deploy");
            SetupInfo.ClientInstall = false;

            Assert.Null(Deploy());
            foreach (var folder in new[] { "Dependencies", "Service", "Setup" })
                Assert.True(Directory.Exists(Path.Combine(baseFolder, folder)), folder);
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(baseFolder, "Service")));
            Assert.False(Directory.Exists(Path.Combine(baseFolder, "Gui")));

            // A second install into the same folder stops before copying.
            Assert.Equal("Stopping: There are files in the base folder.", Deploy());
            // Going back to pick another base folder, the install goes on there.
            SetupInfo.BaseFolder = Path.Combine(_fx.Root, "deploy-other");
            Assert.Null(Deploy());
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(SetupInfo.BaseFolder, "Service")));
            SetupInfo.BaseFolder = baseFolder;

            // An update writes the install's settings into a config that the binaries carry.
            File.WriteAllText(Path.Combine(SetupInfo.TempFolder, "Service", "CloudFaxToolkit.Service.exe.config"),
                "<configuration><appSettings><add key=\"LogFolder\" value=\"x\" /><add key=\"LogFileName\" value=\"x\" />"
                + "<add key=\"DalType\" value=\"SQL\" /><add key=\"NodeName\" value=\"x\" /><add key=\"ConnStr\" value=\"x\" />"
                + "<add key=\"AppMode\" value=\"CFT\" /></appSettings></configuration>");
            SetupInfo.WizardType = WizardType.Update;
            Assert.Null(Deploy());

            var doc = new XmlDocument();
            doc.Load(Path.Combine(baseFolder, "Service", "CloudFaxToolkit.Service.exe.config"));
            string Value(string key) => doc.SelectSingleNode($"//appSettings/add[@key='{key}']").Attributes["value"].Value;
            Assert.Equal(SetupInfo.LogFolder, Value("LogFolder"));
            Assert.Equal("CFT-Service.log", Value("LogFileName"));
            Assert.Equal("File", Value("DalType"));
            Assert.Equal("node-deploy", Value("NodeName"));
            Assert.Equal(SetupInfo.CryptConnStr, Value("ConnStr"));
            Assert.Equal("CFT", Value("AppMode"));
        }
    }
}
