/*
 * Drives the user sync, sync validator and allowed-sender sync screens through GuiApp, then reads
 * back through DalController what each save stored. The directory the screens read is an XML file
 * written by the constructor. CFT_AD_DIRECTORY points at that file until Dispose clears the
 * variable. Dialogs that a click opens are answered through GuiApp.Answer, given the expected form
 * type and an action that fills the form in. As used here, Answer returns the texts of the
 * messages shown, which the tests compare. PumpUntil keeps window messages flowing while a
 * screen's background work finishes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Gui;
using CloudFaxToolkit.Gui.SyncUser;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The AD screens (gui.md jobs 30-32) on a stand-in domain of one group with two users.
    /// </summary>
    public class AdScreensTests : IDisposable
    {
        public AdScreensTests()
        {
            // One domain with two users and one group that lists both users as members; the file
            // goes in a folder of the test's own under TestStore.
            string file = Path.Combine(TestStore.NewFolder("ad"), "ActiveDirectory.xml");
            File.WriteAllText(file,
                "<directory><domain name=\"CORP\" dnsName=\"corp.example.local\" sid=\"S-1-5-21-1004336348-1177238915-682003330\">" +
                "<user rid=\"1101\" sAMAccountName=\"ann\" name=\"Ann Lee\" userPrincipalName=\"ann@corp.example.local\" mail=\"ann@example.com\" givenName=\"Ann\" sn=\"Lee\" />" +
                "<user rid=\"1102\" sAMAccountName=\"raj\" name=\"Raj Iyer\" userPrincipalName=\"raj@corp.example.local\" mail=\"raj@example.com\" givenName=\"Raj\" sn=\"Iyer\" />" +
                "<group rid=\"2001\" sAMAccountName=\"FaxUsers\" name=\"Fax Users\"><member>ann</member><member>raj</member></group>" +
                "</domain></directory>");
            // An environment variable is visible to the whole process. xUnit builds a new instance
            // for each test, so the constructor sets it and Dispose clears it once per test.
            Environment.SetEnvironmentVariable("CFT_AD_DIRECTORY", file);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CFT_AD_DIRECTORY", null);
        }

        /// <summary>
        /// Application.DoEvents runs pending UI work while the test thread waits. The wait is
        /// capped at 30 seconds, and the final assert checks the condition once more, so a
        /// condition met on the last pass still passes.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            var until = DateTime.UtcNow.AddSeconds(30);
            while (!done() && DateTime.UtcNow < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "Timed out waiting");
        }

        /// <summary>
        /// Builds the form type and filler pair that GuiApp.Answer takes. The type parameter lets
        /// one filler serve both group configurators. It finds "Main fax line" by its display text,
        /// so Single throws if that line is absent or listed twice. It runs any extra step before
        /// clicking save.
        /// </summary>
        private static (Type, Action<Form>) GroupOnMainFaxLine<TConfigurator>(Action<Form> more = null) => (typeof(TConfigurator), form =>
        {
            GuiApp.Get<TextBox>(form, "txtGroupName").Text = "Fax Users";
            var products = GuiApp.Get<ComboBox>(form, "cmbProduct");
            products.SelectedItem = products.Items.Cast<object>().Single(i => i.ToString() == "Main fax line");
            more?.Invoke(form);
            GuiApp.Click(form, "btnSave_Click");
        });

        [Fact]
        public void UserSync_SavesTheGroupAddedAndEditedAndTheModuleSettings()
        {
            GuiApp.Start();
            var frm = new frmUserSync();
            // Showing the form inside Answer keeps a message raised while it loads from blocking
            // the test.
            GuiApp.Answer(() => frm.Show());
            var groups = GuiApp.Get<ctrlGroupListView>(frm, "ctrlGroupListView");
            // The add button is clicked only after the group list has finished loading in the
            // background.
            PumpUntil(() => !groups.IsBackgroundBusy);

            GuiApp.Answer(() => GuiApp.Click(groups, "btnAddGroup_Click"), DialogResult.OK, GroupOnMainFaxLine<frmGroupConfigurator>(form =>
                GuiApp.Get<CheckBox>(form, "chkSSOEnabled").Checked = true));
            var olv = GuiApp.Get<BrightIdeasSoftware.ObjectListView>(groups, "olvGroupList");
            // Selecting the one group row makes the edit button act on it.
            olv.SelectedObject = olv.Objects.Cast<object>().Single();
            GuiApp.Answer(() => GuiApp.Click(groups, "btnEdit_Click"), DialogResult.OK, (typeof(frmGroupConfigurator), form =>
            {
                var aclTypes = GuiApp.Get<ComboBox>(form, "cmbAclType");
                aclTypes.SelectedItem = aclTypes.Items.Cast<object>().Single(i => i.ToString() == "Account");
                GuiApp.Click(form, "btnSave_Click");
            }));
            // After the edit, the row shows the name of the entity the Account ACL points at.
            Assert.Equal("Stand-in Account", ((GuiGroup)olv.Objects.Cast<object>().Single()).EntityName);
            var settings = GuiApp.Get<ctrlUserSyncModuleSettings>(frm, "ctrlUserSyncModuleSettings");
            GuiApp.Get<TextBox>(settings, "txtIdentityName").Text = "corp-sso";
            // The trailing blank line is dropped on save; the stored list below holds only
            // "svc-fax".
            GuiApp.Get<TextBox>(settings, "txtExemptionUserNames").Lines = new[] { "svc-fax", "" };
            Assert.True(GuiApp.Get<Button>(frm, "btnSave").Enabled);
            // Exactly one message is expected from save, the confirmation.
            Assert.Equal(new[] { "Configuration has been saved." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")));

            UserSyncModuleConfig stored = DalController.UserSyncModuleConfigGet();
            AclGroupConfig group = stored.Groups.Single();
            Assert.Equal("Fax Users", group.GroupName);
            Assert.Equal(ACLType.Account, group.LoginACL.ACLType);
            Assert.Equal(CloudFaxToolkit.Tests.ActiveDirectory.AdTestDomain.Account, group.LoginACL.EntityId);
            Assert.True(group.SSOEnabled);
            Assert.Equal("corp-sso", stored.IdentityName);
            Assert.Equal(new[] { "svc-fax" }, stored.ExemptionUserNames);
            // The group counts as found in Active Directory because the directory file has a group
            // named "Fax Users".
            Assert.True(((GuiGroup)olv.Objects.Cast<object>().Single()).InActiveDirectory);
            frm.Close();
        }

        [Fact]
        public void Validator_DryRunBuildsTheLoginsOfTheGroupsMembers()
        {
            GuiApp.Start();
            // The config is written straight to the store, without the sync screen. It has one
            // group whose login ACL sends only, on the main fax line.
            DalController.UserSyncModuleConfigInsert(new UserSyncModuleConfig
            {
                ConfigIsVersionUpgraded = true,
                Groups = { new AclGroupConfig("Fax Users", new LoginACL { ACLType = ACLType.Product, EntityId = TestStore.MainFaxLine, UserRoleLevel = UserRoleLevel.SendOnly }) }
            });
            var frm = new frmAdSyncValidator();
            frm.Show();
            GuiApp.Click(frm, "btnValidate_Click");
            // Validation runs on the form's _userSyncThread; the test pumps messages until that
            // thread ends so its writes to the results box are applied.
            PumpUntil(() => !GuiApp.Get<Thread>(frm, "_userSyncThread").IsAlive);

            string results = GuiApp.Get<RichTextBox>(frm, "rtxtResults").Text;
            Assert.Contains("User Sync Configuration is Valid.", results);
            Assert.Contains("Logins created from AD Users for AD Sync.", results);
            // The completion line must be the last text in the results.
            Assert.EndsWith("Validation has completed successfully.", results);
            frm.Close();
        }

        [Fact]
        public void AllowedSenderSync_SavesTheGroupAddedWithItsFaxLineAndFeedback()
        {
            GuiApp.Start();
            var frm = new frmAllowedSenderSync();
            var groups = GuiApp.Get<CloudFaxToolkit.Gui.SyncAllowedSender.ctrlSyncGroups>(frm, "ctrlSyncGroups");
            // The add button is enabled only once the control has finished loading, so the wait
            // stands in for a busy flag.
            PumpUntil(() => GuiApp.Get<Button>(groups, "btnAddGroup").Enabled);

            // AddNewGroup is called as the add handler itself, with a null sender.
            GuiApp.Answer(() => GuiApp.Call(groups, "AddNewGroup", null, EventArgs.Empty), DialogResult.OK,
                GroupOnMainFaxLine<CloudFaxToolkit.Gui.SyncAllowedSender.frmGroupConfigurator>(form => GuiApp.Get<CheckBox>(form, "chkUseFeedback").Checked = true));
            Assert.Equal(new[] { "Configuration has been saved." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnSave_Click")));

            // The one stored group keeps the name, the fax line and the feedback choice made in
            // the dialog.
            GroupConfig group = DalController.AllowedSenderSyncModuleConfigGet().Groups.Single();
            Assert.Equal("Fax Users", group.GroupName);
            Assert.Equal(TestStore.MainFaxLine, group.ProductId);
            Assert.True(group.UseFeedback);
        }
    }
}
