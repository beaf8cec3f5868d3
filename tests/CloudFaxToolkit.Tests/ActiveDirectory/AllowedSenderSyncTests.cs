using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Mgt;
using Xunit;

namespace CloudFaxToolkit.Tests.ActiveDirectory
{
    /// <summary>
    /// AD allowed-sender sync (AllowedSenderProcessController) on the stand-in domain and cloud.
    /// </summary>
    public class AllowedSenderSyncTests
    {
        /// <summary>
        /// A new store and cloud whose account holds these allowed senders too, the sync module on
        /// with the given configuration. Returns the account's file.
        /// </summary>
        private static string NewApp(AllowedSenderSyncModuleConfig syncConfig, params string[] allowedSenders)
        {
            var cloud = TestStore.NewApp();
            var account = Path.Combine(cloud, "account.xml");
            // Inserts the extra senders just before the closing CloudAccount tag, before the API
            // is initialised from the store.
            File.WriteAllText(account, File.ReadAllText(account).Replace("</CloudAccount>", string.Concat(allowedSenders) + "</CloudAccount>"));
            Assert.True(AppConfig.Step3_InitApi());
            var config = DalController.ConfigGet();
            config.AllowedSenderSyncModuleEnabled = true;
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
            DalController.AllowedSenderSyncModuleConfigInsert(syncConfig);
            return account;
        }

        /// <summary>
        /// Both values go between single quotes unescaped, so neither may contain a quote.
        /// </summary>
        private static string Sender(Guid faxLine, string email) => "<AllowedSender ProductId='" + faxLine + "' EmailAddress='" + email + "' />";

        /// <summary>
        /// Schedules the job as already due and starts the controller, then waits until the process
        /// records a completion and stops the controller even if the wait fails.
        /// </summary>
        private static Process RunSync() => AdTestDomain.RunOnce(ProcessType.AllowedSenderSync, AllowedSenderProcessController.Init, AllowedSenderProcessController.Stop);

        private static string[] CloudSenders(Guid faxLine)
        {
            var result = ProfileInterface.GetAllowedSenderList(TestStore.ApiUser, TestStore.ApiPassword, faxLine);
            Assert.True(result.Success, result.ErrorString);
            // Sorted so the assertions do not depend on the order the API returns.
            return result.Result.Select(i => i.EmailAddress).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void Sync_AddsTheGroupMembersToTheirGroupsFaxLine_AndRemovesSendersWhoLeft()
        {
            AdTestDomain.Write();
            NewApp(new AllowedSenderSyncModuleConfig
            {
                Groups = new List<GroupConfig>
                {
                    new GroupConfig("Fax Senders", TestStore.MainFaxLine, true, null),
                    new GroupConfig("Billing Team", AdTestDomain.BillingFaxLine, false, null)
                }
            }, Sender(TestStore.MainFaxLine, "old.hand@example.test"));

            var process = RunSync();

            Assert.Equal(ProcessStatus.Complete, process.Status);
            // Dee is disabled and old.hand is in no group, so neither remains; Bob, though a Fax
            // Sender, is expected only on the billing line.
            Assert.Equal(new[] { "ann.lee@example.test" }, CloudSenders(TestStore.MainFaxLine));
            Assert.Equal(new[] { "bob.ray@example.test", "cy.diaz@example.test" }, CloudSenders(AdTestDomain.BillingFaxLine));
        }
        [Fact]
        public void Sync_KeepsExemptAndOtherLinesSenders_AndMovesAMemberFromAnotherLine()
        {
            AdTestDomain.Write();
            var syncConfig = new AllowedSenderSyncModuleConfig { Groups = new List<GroupConfig> { new GroupConfig("Fax Senders", TestStore.MainFaxLine, true, null) } };
            syncConfig.ExemptAllowedSenders.Add(new EmailAddr("Scanner@example.test"));
            NewApp(syncConfig,
                Sender(TestStore.MainFaxLine, "scanner@example.test"), Sender(TestStore.MainFaxLine, "fax-gateway"), Sender(TestStore.MainFaxLine, "old.hand@example.test"),
                Sender(AdTestDomain.BillingFaxLine, "Bob.Ray@Example.test"), Sender(AdTestDomain.BillingFaxLine, "cy.diaz@example.test"));

            var process = RunSync();

            Assert.Equal(ProcessStatus.Complete, process.Status);
            // The exempt address (configured as Scanner@, stored lower case) and fax-gateway stay.
            // Bob moves here from the billing line, which no group maps to, and his address is now
            // lower case; Cy stays on the billing line.
            Assert.Equal(new[] { "ann.lee@example.test", "bob.ray@example.test", "fax-gateway", "scanner@example.test" }, CloudSenders(TestStore.MainFaxLine));
            Assert.Equal(new[] { "cy.diaz@example.test" }, CloudSenders(AdTestDomain.BillingFaxLine));
            Assert.True(ProfileInterface.GetAllowedSenderList(TestStore.ApiUser, TestStore.ApiPassword, TestStore.MainFaxLine).Result.Single(i => i.EmailAddress == "bob.ray@example.test").UseFeedback);
        }

        [Fact]
        public void Sync_SkipsAFaxLineWhoseSendersTheApiCannotGive_AndSyncsTheOthers()
        {
            AdTestDomain.Write();
            var account = NewApp(new AllowedSenderSyncModuleConfig { Groups = new List<GroupConfig> { new GroupConfig("Fax Senders", TestStore.MainFaxLine, true, null) } },
                Sender(TestStore.MainFaxLine, "old.hand@example.test"));
            // The line must be in the cached product list before it is taken out of the account
            // file.
            Assert.Contains(AppConfig.Products, i => i.Id == AdTestDomain.BillingFaxLine);
            // The billing line leaves the account after the service cached it.
            File.WriteAllText(account, Regex.Replace(File.ReadAllText(account), "<FaxLine Id=\"" + AdTestDomain.BillingFaxLine + "\"[^>]*>", ""));

            // The billing line is still in the cached products but gone from the account, so its
            // senders cannot be read; the run is still expected to complete and sync the main
            // line.
            var process = RunSync();

            Assert.Equal(ProcessStatus.Complete, process.Status);
            Assert.Equal(new[] { "ann.lee@example.test", "bob.ray@example.test" }, CloudSenders(TestStore.MainFaxLine));
        }

        [Fact]
        public void Sync_WithAMemberWithoutAValidEmail_StopsWithAnError_AndChangesNothing()
        {
            // Eve has no mail attribute, and this Fax Senders group takes the place of the default
            // groups.
            AdTestDomain.Write(AdTestDomain.Users + "<user rid='1105' sAMAccountName='eve' userPrincipalName='eve@corp.example.test' />"
                + "<group rid='2001' name='Fax Senders'><member>ann</member><member>eve</member></group>");
            NewApp(new AllowedSenderSyncModuleConfig { Groups = new List<GroupConfig> { new GroupConfig("Fax Senders", AdTestDomain.BillingFaxLine, false, null) } });

            var process = RunSync();

            Assert.Equal(ProcessStatus.Error, process.Status);
            Assert.Equal(new[] { "ann.lee@example.test" }, CloudSenders(TestStore.MainFaxLine));
            Assert.Empty(CloudSenders(AdTestDomain.BillingFaxLine));
        }
    }
}
