/*
 * Checks that the Active Directory user sync turns group members into cloud logins and local
 * CftLogin rows with the right keys, ACLs and mapped attributes. Each test writes the test domain,
 * builds a fresh store and cloud account with NewApp, runs the sync process once through RunSync,
 * then reads the cloud logins back. NewApp may first add extra login records to account.xml.
 * NewConfig supplies the shared settings: two groups mapped to product ACLs, the API user exempt,
 * email-style user names and extensionAttribute1 mapped to the EMR user id. SeedEarlierSync adds
 * the state of an earlier sync on top of those settings. NewApp must run before RunSync, because
 * it turns the module on and stores the sync configuration that the run reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.ActiveDirectory
{
    /// <summary>
    /// AD user provisioning (UserSyncProcessController) on the stand-in domain and cloud.
    /// </summary>
    public class UserSyncTests
    {
        /// <summary>
        /// Returns a new instance on each call, so a test can change AddOnly, ExemptionUserNames or
        /// AdSyncNameType without affecting other tests.
        /// </summary>
        private static UserSyncModuleConfig NewConfig()
        {
            // CloudUsersAreVersionUpgraded stays false here so the cloud users' upgrade still
            // runs, which lets Ann's existing login take her sync key in the first test;
            // SeedEarlierSync sets it to true.
            return new UserSyncModuleConfig
            {
                Groups = new List<AclGroupConfig>
                {
                    new AclGroupConfig("Fax Senders", new LoginACL { ACLType = ACLType.Product, EntityId = TestStore.MainFaxLine, UserRoleLevel = UserRoleLevel.SendOnly }),
                    new AclGroupConfig("Billing Team", new LoginACL { ACLType = ACLType.Product, EntityId = AdTestDomain.BillingFaxLine, UserRoleLevel = UserRoleLevel.Manager })
                },
                ExemptionUserNames = new List<string> { TestStore.ApiUser },
                UserNameFormat = ADSyncUserNameFormatOptions.Email,
                AdAttributeMappings = new List<AdUserAttributeMapping> { new AdUserAttributeMapping(AdUserMappingAttribute.extensionAttribute1, LoginInfoMappingAttribute.EmrUserId) },
                ConfigIsVersionUpgraded = true,
                CloudUsersAreVersionUpgraded = false
            };
        }

        /// <summary>
        /// A new store and cloud whose account holds these records too, the sync module on with
        /// the given configuration.
        /// </summary>
        private static void NewApp(UserSyncModuleConfig syncConfig, string cloudRecords = "")
        {
            // TestStore.NewApp returns the cloud folder, and its account.xml is edited before
            // Step3_InitApi so the seeded records are already there when the API is set up.
            var account = Path.Combine(TestStore.NewApp(), "account.xml");
            // Inserting before the closing tag adds the records as the last children of
            // CloudAccount; with the default empty string the file is written back unchanged.
            File.WriteAllText(account, File.ReadAllText(account).Replace("</CloudAccount>", cloudRecords + "</CloudAccount>"));
            Assert.True(AppConfig.Step3_InitApi());
            var config = DalController.ConfigGet();
            // The module flag is saved before the sync configuration is inserted, and clearing
            // AppConfig.DalConfig afterwards makes later reads see the updated row rather than the
            // config held earlier, the same pattern CloudApiTests uses for the password.
            config.UserSyncModuleEnabled = true;
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
            DalController.UserSyncModuleConfigInsert(syncConfig);
        }

        /// <summary>
        /// Returns the UserSync process record after exactly one run, so a caller can check its
        /// Status.
        /// </summary>
        private static Process RunSync()
        {
            // The cache refresh the sync waits for runs on the cache controller's thread, as in the
            // service; its first pass is let finish first.
            foreach (var cache in new[] { ProcessType.FaxLineCacheRefresh, ProcessType.LoginInfoCacheRefresh, ProcessType.FaxCoverPageCacheRefresh })
                AdTestDomain.Due(cache, 7200);
            // The cache controller is started after the cache processes are set up with a
            // 7200-second interval, and the finally block stops it even when the wait below times
            // out and throws, so its thread does not outlive the test.
            CacheProcessController.Init();
            try
            {
                // Waits up to WaitFor's default 30 seconds for the login cache refresh to record a
                // completion; the [0] expects one process row of that type.
                Common.CloudApiTests.WaitFor(() => DalController.ProcessGetByType(ProcessType.LoginInfoCacheRefresh)[0], p => p.LastCompletedUtc != null);
                return AdTestDomain.RunOnce(ProcessType.UserSync, UserSyncProcessController.Init, UserSyncProcessController.Stop);
            }
            finally
            {
                CacheProcessController.Stop();
            }
        }

        /// <summary>
        /// Reads every cloud login with the API user's credentials; a failed call fails the test
        /// with the cloud's error text.
        /// </summary>
        private static List<LoginInfo> CloudLogins()
        {
            var result = SecurityInterface.GetLogins(TestStore.ApiUser, TestStore.ApiPassword);
            Assert.True(result.Success, result.ErrorString);
            return result.Result;
        }

        /// <summary>
        /// Builds a canonical, order-independent ACL string: inherited entries are dropped, each
        /// entry becomes Type:Entity:Role with the two known fax lines shown as Main or Billing,
        /// and the parts are sorted and comma-joined. For example, Bob with SendOnly on the main
        /// line and Manager on billing gives "Product:Billing:Manager,Product:Main:SendOnly".
        /// </summary>
        private static string Acls(LoginInfo login)
        {
            return string.Join(",", login.AclList.Where(i => !i.Inherited).Select(i => i.ACLType + ":" + (i.EntityId == TestStore.MainFaxLine ? "Main" : i.EntityId == AdTestDomain.BillingFaxLine ? "Billing" : i.EntityId.ToString()) + ":" + i.UserRoleLevel).OrderBy(i => i));
        }

        [Fact]
        public void Sync_ProvisionsTheGroupMembersAsCloudLoginsWithTheirGroupsAcls_AndWritesCftLogins()
        {
            AdTestDomain.Write();
            NewApp(NewConfig());

            var process = RunSync();

            Assert.Equal(ProcessStatus.Complete, process.Status);
            var logins = CloudLogins();
            Assert.Equal(new[] { "ann.lee@example.test", "bob.ray@example.test", "cftadmin", "cy.diaz@example.test" }, logins.Select(i => i.UserName.ToLower()).OrderBy(i => i));
            var ann = logins.Single(i => i.UserName == "ann.lee@example.test");
            // Ann's login from before the sync took her key (the cloud users' upgrade), not a new login.
            Assert.Equal(new Guid("5f1c2d3e-0000-4000-8000-000000000102"), ann.Id);
            Assert.Equal("ann@corp.example.test", ann.ADSyncKey);
            Assert.Equal("Product:Main:SendOnly", Acls(ann));
            // EMR-ANN comes from the extensionAttribute1 mapping in NewConfig.
            Assert.Equal("EMR-ANN", ann.EMRUserId);
            var bob = logins.Single(i => i.ADSyncKey == "bob@corp.example.test");
            // Bob is in both groups, so he gets the ACLs of both; Cy, in Billing only, gets one.
            Assert.Equal("Product:Billing:Manager,Product:Main:SendOnly", Acls(bob));
            Assert.Equal("Ray", bob.Contact.LastName);
            Assert.Equal("Product:Billing:Manager", Acls(logins.Single(i => i.ADSyncKey == "cy@corp.example.test")));

            // Sorting by Sid lines the rows up as Ann, Bob and Cy, which the UserId check below
            // depends on.
            var rows = DalController.CftLoginGetAll().OrderBy(i => i.Sid).ToList();
            Assert.Equal(new[] { AdTestDomain.Sid(1101), AdTestDomain.Sid(1102), AdTestDomain.Sid(1103) }, rows.Select(i => i.Sid));
            Assert.All(rows, i => Assert.True(i.IsCreatedFromSync));
            // The local UserId keeps the AD casing, unlike the lowercased cloud comparison above.
            Assert.Equal(new[] { "ann.lee@example.test", "Bob.Ray@Example.test", "cy.diaz@example.test" }, rows.Select(i => i.UserId));
            Assert.Equal("bob@corp.example.test", rows[1].ADSyncKey);
        }
        /// <summary>
        /// Logins synced before: Bob's under an old name and rights, Cy's with account-wide rights,
        /// Dee's (now disabled) and Gus's (who left the groups); and the local logins of Gus and of
        /// an administrator made by hand.
        /// </summary>
        private static UserSyncModuleConfig SeedEarlierSync(bool addOnly)
        {
            // Builds on NewConfig, so both groups and the API-user exemption still apply.
            var syncConfig = NewConfig();
            syncConfig.AddOnly = addOnly;
            // Marks the cloud-user upgrade as done, so the seeded logins are matched only by their
            // existing ADSyncKey values.
            syncConfig.CloudUsersAreVersionUpgraded = true;
            // Ann becomes exempt, so the sync must leave her cloud login alone; the deletion test
            // checks that her key and EMR id stay null.
            syncConfig.ExemptionUserNames.Add("ann.lee@example.test");
            // Bob's record has a fixed Id, an old user name and last name, and Admin on billing,
            // so the test can see the same login renamed and re-permissioned. Cy has an
            // account-wide Manager ACL. Dee and Gus carry keys only.
            NewApp(syncConfig,
                "<Login Id='5f1c2d3e-0000-4000-8000-000000000111' UserName='robert@example.test' PassWord='x' ADSyncKey='bob@corp.example.test'><User LastName='Old' />"
                + "<Acl ACLType='Product' EntityId='" + AdTestDomain.BillingFaxLine + "' UserRoleLevel='Admin' /></Login>"
                + "<Login UserName='cy.diaz@example.test' PassWord='x' ADSyncKey='cy@corp.example.test'><Acl ACLType='Account' EntityId='" + AdTestDomain.Account + "' UserRoleLevel='Manager' /></Login>"
                + "<Login UserName='dee.fox@example.test' PassWord='x' ADSyncKey='dee@corp.example.test' />"
                + "<Login UserName='gus.kim@example.test' PassWord='x' ADSyncKey='gus@corp.example.test' />");
            // A synced local login for Gus, who is no longer in the groups; the full sync is
            // expected to delete it.
            DalController.CftLoginInsert(new CftLogin { Id = Guid.NewGuid(), UserId = "gus.kim@example.test", Sid = AdTestDomain.Sid(1199), IsCreatedFromSync = true });
            // A hand-made local login (IsCreatedFromSync false), which the full sync is expected
            // to keep.
            DalController.CftLoginInsert(new CftLogin { Id = Guid.NewGuid(), UserId = "admin", Sid = AdTestDomain.Sid(500), IsCreatedFromSync = false });
            return syncConfig;
        }

        [Fact]
        public void Sync_DeletesLoginsOfMembersWhoLeftOrAreDisabled_KeepsExemptOnes_AndSetsExistingLoginsToTheGroups()
        {
            AdTestDomain.Write();
            SeedEarlierSync(false);

            Assert.Equal(ProcessStatus.Complete, RunSync().Status);

            var logins = CloudLogins();
            // Dee and Gus are gone; cftadmin and the exempt Ann remain.
            Assert.Equal(new[] { "ann.lee@example.test", "Bob.Ray@Example.test", "cftadmin", "cy.diaz@example.test" }, logins.Select(i => i.UserName).OrderBy(i => i.ToLower()));
            var ann = logins.Single(i => i.UserName == "ann.lee@example.test");
            Assert.Null(ann.ADSyncKey);
            Assert.Null(ann.EMRUserId);
            var bob = logins.Single(i => i.ADSyncKey == "bob@corp.example.test");
            // Same Id as the seeded record, so Bob's login was updated in place: the name becomes
            // Ray and Admin on billing is replaced by the groups' Manager plus SendOnly.
            Assert.Equal(new Guid("5f1c2d3e-0000-4000-8000-000000000111"), bob.Id);
            Assert.Equal("Ray", bob.Contact.LastName);
            Assert.Equal("Product:Billing:Manager,Product:Main:SendOnly", Acls(bob));
            // Cy's account-wide right is replaced by the product right of the Billing group.
            Assert.Equal("Product:Billing:Manager", Acls(logins.Single(i => i.ADSyncKey == "cy@corp.example.test")));
            // Gus's synced Sid(1199) row is deleted while the hand-made Sid(500) row is kept; the
            // expected sequence lists 500 last because that is where OrderBy places it among these
            // Sid values.
            Assert.Equal(new[] { AdTestDomain.Sid(1101), AdTestDomain.Sid(1102), AdTestDomain.Sid(1103), AdTestDomain.Sid(500) },
                DalController.CftLoginGetAll().Select(i => i.Sid).OrderBy(i => i));
        }

        [Fact]
        public void Sync_AddOnly_DeletesNothing_AndOnlyAddsRightsALoginLacks()
        {
            AdTestDomain.Write();
            SeedEarlierSync(true);

            Assert.Equal(ProcessStatus.Complete, RunSync().Status);

            var logins = CloudLogins();
            // With AddOnly on, the logins of members who left or are disabled survive.
            Assert.Contains(logins, i => i.UserName == "gus.kim@example.test");
            Assert.Contains(logins, i => i.UserName == "dee.fox@example.test");
            // Bob keeps Admin on billing instead of being lowered to Manager, and only the
            // SendOnly right he lacked is added.
            Assert.Equal("Product:Billing:Admin,Product:Main:SendOnly", Acls(logins.Single(i => i.ADSyncKey == "bob@corp.example.test")));
            // Cy's account-wide Manager right is left as the only non-inherited entry, so the
            // Billing group's product Manager right is not added on top of it.
            Assert.Equal("Account:" + AdTestDomain.Account + ":Manager", Acls(logins.Single(i => i.ADSyncKey == "cy@corp.example.test")));
        }

        [Fact]
        public void Sync_KeyedBySid_GivesAnExistingLoginTheSidKey_AndKeepsIt()
        {
            AdTestDomain.Write();
            var syncConfig = NewConfig();
            // Logins are keyed by the member's SID instead of the default name key.
            syncConfig.AdSyncNameType = AdSyncNameType.SID;
            NewApp(syncConfig);

            Assert.Equal(ProcessStatus.Complete, RunSync().Status);

            // Ann's login from before the sync is the one keyed, not deleted and made anew.
            var ann = CloudLogins().Single(i => i.UserName == "ann.lee@example.test");
            Assert.Equal(new Guid("5f1c2d3e-0000-4000-8000-000000000102"), ann.Id);
            // Ann's existing login gets her SID, Sid(1101), as its key.
            Assert.Equal(AdTestDomain.Sid(1101), ann.ADSyncKey);
        }
    }
}
