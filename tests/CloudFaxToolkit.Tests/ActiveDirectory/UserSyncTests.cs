using System;
using System.Collections.Generic;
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
        private static UserSyncModuleConfig NewConfig()
        {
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

        private static void NewApp(UserSyncModuleConfig syncConfig)
        {
            TestStore.NewApp();
            Assert.True(AppConfig.Step3_InitApi());
            var config = DalController.ConfigGet();
            config.UserSyncModuleEnabled = true;
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
            DalController.UserSyncModuleConfigInsert(syncConfig);
        }

        private static Process RunSync()
        {
            CacheProcessController.Init();
            try
            {
                return AdTestDomain.RunOnce(ProcessType.UserSync, UserSyncProcessController.Init, UserSyncProcessController.Stop);
            }
            finally
            {
                CacheProcessController.Stop();
            }
        }

        private static List<LoginInfo> CloudLogins()
        {
            var result = SecurityInterface.GetLogins(TestStore.ApiUser, TestStore.ApiPassword);
            Assert.True(result.Success, result.ErrorString);
            return result.Result;
        }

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
            Assert.Equal(new Guid("5f1c2d3e-0000-4000-8000-000000000102"), ann.Id);
            Assert.Equal("ann@corp.example.test", ann.ADSyncKey);
            Assert.Equal("Product:Main:SendOnly", Acls(ann));
            Assert.Equal("EMR-ANN", ann.EMRUserId);
            var bob = logins.Single(i => i.ADSyncKey == "bob@corp.example.test");
            Assert.Equal("Product:Billing:Manager,Product:Main:SendOnly", Acls(bob));
            Assert.Equal("Ray", bob.Contact.LastName);
            Assert.Equal("Product:Billing:Manager", Acls(logins.Single(i => i.ADSyncKey == "cy@corp.example.test")));

            var rows = DalController.CftLoginGetAll().OrderBy(i => i.Sid).ToList();
            Assert.Equal(new[] { AdTestDomain.Sid(1101), AdTestDomain.Sid(1102), AdTestDomain.Sid(1103) }, rows.Select(i => i.Sid));
            Assert.All(rows, i => Assert.True(i.IsCreatedFromSync));
            Assert.Equal(new[] { "ann.lee@example.test", "Bob.Ray@Example.test", "cy.diaz@example.test" }, rows.Select(i => i.UserId));
            Assert.Equal("bob@corp.example.test", rows[1].ADSyncKey);
        }
    }
}
