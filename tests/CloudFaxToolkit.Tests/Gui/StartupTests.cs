/*
 * Checks the configurator's start: the splash screen text, the first-run API settings dialog, the
 * admin role check, and the cloud cache that fills the lookup dialogs. Program's private static
 * methods are reached through GuiApp.Call with the Program type as the target, so no instance is
 * needed. The first-run test shows that clearing the stored login and answering the settings
 * dialog is enough for the later auth step to pass.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Gui;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The configurator's start (gui.md jobs 1-4): the splash screen, the first-run API settings,
    /// the admin check and the cloud cache that Program.Main loads.
    /// </summary>
    public class StartupTests
    {
        /// <summary>
        /// Looked up by name from frmCFT's assembly, since only its private methods are called,
        /// through reflection.
        /// </summary>
        private static readonly Type Program = typeof(frmCFT).Assembly.GetType("CloudFaxToolkit.Gui.Program");

        [Fact]
        public void SplashScreen_ShowsTheBrandAndTheStartupStatus()
        {
            TestStore.NewApp();
            var splash = new frmSplashScreen();
            // Init is called before setting Status; the test expects the branded name label after
            // it.
            splash.Init();
            splash.Status = "Status: Successfully Connected to Database.";

            Assert.Equal("CloudFax Toolkit Configurator", GuiApp.Get<Label>(splash, "lblConfiguratorName").Text);
            Assert.Equal("Status: Successfully Connected to Database.", GuiApp.Get<Label>(splash, "lblStatus").Text);
            splash.Dispose();
        }

        /// <summary>
        /// The stored API login is cleared and DalConfig set to null. Reading it straight back is
        /// expected to reload the stored config, now without a password. The splash and settings
        /// steps then run in the start's order, and the login typed into the dialog must reach the
        /// store and DalConfig.
        /// </summary>
        [Fact]
        public void FirstRun_SavesTheApiSettingsFromTheDialog_AndTheStartupStepsPassWithThem()
        {
            string cloud = TestStore.NewApp();
            var config = DalController.ConfigGet();
            config.WfApiUser = null;
            config.WfApiPassword = null;
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
            Assert.Null(AppConfig.DalConfig.WfApiPassword);

            GuiApp.Call(Program, "ShowSplashScreen");
            // The API URL is the cloud folder written as an absolute file URI.
            GuiApp.Answer(() => GuiApp.Call(Program, "EditBasicConfig"), DialogResult.OK, (typeof(frmAPISettings), form =>
            {
                GuiApp.Get<TextBox>(form, "txtApiUrl").Text = new Uri(cloud).AbsoluteUri;
                GuiApp.Get<TextBox>(form, "txtApiUser").Text = TestStore.ApiUser;
                GuiApp.Get<TextBox>(form, "txtApiPassword").Text = TestStore.ApiPassword;
                GuiApp.Click(form, "btnOk_Click");
            }));
            GuiApp.Call(Program, "DismissSplashScreen");

            Assert.Equal(TestStore.ApiPassword, DalController.ConfigGet().WfApiPassword);
            Assert.Equal(TestStore.ApiUser, AppConfig.DalConfig.WfApiUser);
            // The saved settings must be enough for the API auth step to pass.
            Assert.True(AppConfig.Step5_CheckApiAuth());
        }

        /// <summary>
        /// The toolkit's own login holds Admin. A second login from the test cloud passes
        /// authentication but must fail the Admin role check.
        /// </summary>
        [Fact]
        public void AdminCheck_PassesTheToolkitLogin_AndRefusesASendOnlyLogin()
        {
            TestStore.NewApp();
            Assert.True(AppConfig.Step3_InitApi());
            Assert.True(AppConfig.Step6_CheckApiUserRoleLevel(ACLType.Login, UserRoleLevel.Admin));

            var config = DalController.ConfigGet();
            config.WfApiUser = "ann.lee@example.test";
            config.WfApiPassword = "ann-secret";
            DalController.ConfigUpdate(config);
            // Set to null so the changed login is read from the store before the auth step.
            AppConfig.DalConfig = null;
            Assert.True(AppConfig.Step5_CheckApiAuth());
            Assert.False(AppConfig.Step6_CheckApiUserRoleLevel(ACLType.Login, UserRoleLevel.Admin));
        }

        [Fact]
        public void CacheLoad_FillsTheLookupsWithTheCloudsFaxLinesLoginsAndCoverPages()
        {
            GuiApp.Start();

            var products = new frmProductCacheLookup(null, null, null);
            // Names are sorted before the comparison because the grid's row order is not asserted.
            Assert.Equal(new[] { "Billing fax line", "Main fax line" }, GuiApp.Get<DataGridView>(products, "dgvProduct").Rows.Cast<DataGridViewRow>().Select(i => i.Cells["Name"].Value).OrderBy(i => i));
            var logins = new frmLoginInfoCacheLookup();
            Assert.Equal(2, GuiApp.Get<DataGridView>(logins, "dgvLoginInfo").Rows.Count);
            var coverPages = new frmFaxCoverPageCacheLookup(null);
            Assert.Equal("Standard", GuiApp.Get<DataGridView>(coverPages, "dgvFaxCoverPage").Rows[0].Cells["Name"].Value);
        }
    }
}
