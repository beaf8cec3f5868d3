using System;
using System.Collections.Generic;
using System.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.ActiveDirectory
{
    /// <summary>
    /// The steps of the user sync that the configurator's AD screens also run (its validator's dry
    /// run): the configuration check, the directory read and the logins built from the members.
    /// </summary>
    public class UserSyncRulesTests
    {
        /// <summary>
        /// Defaults to a send-only, non-SSO group, so each case names only what it changes.
        /// </summary>
        private static AclGroupConfig Group(string name, ACLType type, Guid entity, UserRoleLevel role = UserRoleLevel.SendOnly, bool sso = false)
        {
            return new AclGroupConfig(name, new LoginACL { ACLType = type, EntityId = entity, UserRoleLevel = role }, sso);
        }

        /// <summary>
        /// The dry run: the members of the configured groups, whether they suit the configuration,
        /// and the logins made from them, by the logins' ADSyncKey.
        /// </summary>
        private static (bool valid, bool built, Dictionary<string, LoginInfo> logins) DryRun(UserSyncModuleConfig config)
        {
            var members = ActiveDirectoryFunctions.GetAdGroupMembers(config.Groups.Cast<iAdGroup>().ToList());
            Assert.True(members.Success);
            var logins = UserSyncProcessController.CreateLoginsFromAdUsers(members.Result, config);
            // ToDictionary throws on a repeated ADSyncKey, so a member of two configured groups
            // must come back as a single login, as the last test expects for Bob.
            return (UserSyncProcessController.AdUsersAreValid(members.Result, config).Result, logins.Success, logins.Result.ToDictionary(i => i.ADSyncKey));
        }

        private static void NewApp()
        {
            TestStore.NewApp();
            Assert.True(AppConfig.Step3_InitApi());
        }

        [Fact]
        public void ConfigurationCheck_RefusesEachGroupThatCannotBeSynced()
        {
            NewApp();
            var valid = new UserSyncModuleConfig
            {
                Groups = new List<AclGroupConfig> { Group("Fax Senders", ACLType.Product, TestStore.MainFaxLine), Group("Billing Team", ACLType.Account, AdTestDomain.Account, UserRoleLevel.Manager, true) },
                IdentityName = "corp-idp"
            };
            // Valid: a known fax line, and the known account with Manager rights and SSO, with the
            // identity name set that SSO needs.
            Assert.True(UserSyncProcessController.AdSyncConfigurationIsValid(valid).Result);

            // Each is refused: no name, an admin role on a fax line, an empty id, an unknown fax
            // line, an unknown account, and SSO with no identity name set.
            var bad = new[]
            {
                Group("", ACLType.Product, TestStore.MainFaxLine),
                Group("Fax Senders", ACLType.Product, TestStore.MainFaxLine, UserRoleLevel.READ_ONLY_ADMIN),
                Group("Fax Senders", ACLType.Product, Guid.Empty),
                Group("Fax Senders", ACLType.Product, Guid.NewGuid()),
                Group("Fax Senders", ACLType.Account, Guid.NewGuid()),
                Group("Fax Senders", ACLType.Product, TestStore.MainFaxLine, sso: true)
            };
            foreach (var group in bad)
            {
                // Each bad group is paired with the valid first group, so a refusal can only come
                // from the group under test.
                var config = new UserSyncModuleConfig { Groups = new List<AclGroupConfig> { valid.Groups[0], group } };
                Assert.False(UserSyncProcessController.AdSyncConfigurationIsValid(config).Result, group.GroupName + " " + group.LoginACL.ACLType + " " + group.LoginACL.EntityId);
            }
        }

        [Fact]
        public void GroupMembers_AreTheEnabledUsersOfTheGroupAndItsNestedGroups_EachOnce()
        {
            // Nesting with a cycle: Fax Senders holds ann, disabled dee and Night Shift; Night
            // Shift holds cy, ann again and FaxSenders; FaxSenders holds bob and Night Shift
            // again. The read must still end and give ann, bob and cy once each.
            AdTestDomain.Write(AdTestDomain.Users
                + "<group rid='2001' name='Fax Senders'><member>ann</member><member>dee</member><member>NightShift</member></group>"
                + "<group rid='2003' sAMAccountName='NightShift' name='Night Shift'><member>cy</member><member>ann</member><member>FaxSenders</member></group>"
                + "<group rid='2004' sAMAccountName='FaxSenders' name='Fax Senders Nested'><member>bob</member><member>NightShift</member></group>");
            var groups = new List<iAdGroup>
            {
                new GroupConfig("Fax Senders", Guid.Empty, false, null), new GroupConfig("Fax Senders", Guid.Empty, false, null),
                new GroupConfig("Night Shift", Guid.Empty, false, "corp.example.test"), new GroupConfig("Gone Group", Guid.Empty, false, null)
            };

            var members = ActiveDirectoryFunctions.GetAdGroupMembers(groups);

            Assert.False(members.Success);
            Assert.Contains(members.Messages, m => m.MsgType == FuncMsg.FuncMsgType.Error && m.Msg.Contains("Gone Group"));
            Assert.Equal(3, members.Result.Count);
            // Both Fax Senders entries come back with the same members.
            Assert.Equal(new[] { "ann", "bob", "cy" }, members.Result[0].Users.Select(i => i.SamAccountName).OrderBy(i => i));
            Assert.Equal(new[] { "ann", "bob", "cy" }, members.Result[1].Users.Select(i => i.SamAccountName).OrderBy(i => i));
            // The third entry is expected to have no users.
            Assert.Empty(members.Result[2].Users);

            // A null domain finds the group, the short domain name CORP matches, and OTHER does
            // not.
            Assert.True(ActiveDirectoryFunctions.GroupExists(null, "Night Shift"));
            Assert.True(ActiveDirectoryFunctions.GroupExists("CORP", "Night Shift"));
            Assert.False(ActiveDirectoryFunctions.GroupExists(null, "Gone Group"));
            Assert.False(ActiveDirectoryFunctions.GroupExists("OTHER", "Night Shift"));
        }

        [Fact]
        public void Logins_TakeTheirNamesInTheChosenFormat_AndAMissingEmailFallsBackAsConfigured()
        {
            // Eve has a display name and a UPN but no mail, so she exercises each fallback.
            AdTestDomain.Write(AdTestDomain.Users + "<user rid='1105' sAMAccountName='eve' name='Eve Moss' userPrincipalName='eve@corp.example.test' />"
                + "<group rid='2001' name='Fax Senders'><member>ann</member><member>eve</member></group><group rid='2002' name='Billing Team'><member>ann</member></group>");
            NewApp();
            const string ann = "ann@corp.example.test", eve = "eve@corp.example.test";
            UserSyncModuleConfig Config(ADSyncUserNameFormatOptions format, AdSyncUserNameDefaultOptions fallback) => new UserSyncModuleConfig
            {
                Groups = new List<AclGroupConfig> { Group("Fax Senders", ACLType.Product, TestStore.MainFaxLine) },
                UserNameFormat = format,
                UserNameDefault = fallback
            };

            // Email format with the UPN fallback: Ann's name is her mail and Eve's is her UPN.
            // Eve's first and last names are expected from her display name, as she has no
            // givenName or sn.
            var run = DryRun(Config(ADSyncUserNameFormatOptions.Email, AdSyncUserNameDefaultOptions.UseUPN));
            Assert.True(run.valid && run.built);
            Assert.Equal("ann.lee@example.test", run.logins[ann].UserName);
            Assert.Equal(eve, run.logins[eve].UserName);
            Assert.Equal("Eve", run.logins[eve].Contact.FirstName);
            Assert.Equal("Moss", run.logins[eve].Contact.LastName);

            run = DryRun(Config(ADSyncUserNameFormatOptions.Email, AdSyncUserNameDefaultOptions.Skip));
            Assert.True(run.valid && run.built);
            // Skip leaves Eve out, so only Ann's login is built.
            Assert.Equal(new[] { ann }, run.logins.Keys);

            run = DryRun(Config(ADSyncUserNameFormatOptions.Email, AdSyncUserNameDefaultOptions.AbortSync));
            // AbortSync fails both the member check and the build.
            Assert.False(run.valid);
            Assert.False(run.built);

            // UPN format needs no mail, so nothing falls back and the abort option never triggers.
            run = DryRun(Config(ADSyncUserNameFormatOptions.UPN, AdSyncUserNameDefaultOptions.AbortSync));
            Assert.True(run.valid && run.built);
            Assert.Equal(ann, run.logins[ann].UserName);

            var keyedBySid = Config(ADSyncUserNameFormatOptions.UPN, AdSyncUserNameDefaultOptions.AbortSync);
            keyedBySid.AdSyncNameType = AdSyncNameType.SID;
            // When keyed by SID, each login's key is the domain SID plus the user's RID, e.g.
            // S-1-5-21-1111-2222-3333-1101 for Ann.
            Assert.Equal(new[] { AdTestDomain.Sid(1101), AdTestDomain.Sid(1105) }, DryRun(keyedBySid).logins.Keys.OrderBy(i => i));
        }

        [Fact]
        public void SsoLogins_TakeTheIdentityAndANameIdInTheChosenFormat_AndAMissingEmailFallsBackAsConfigured()
        {
            // Here Billing Team holds only Bob and is not an SSO group.
            AdTestDomain.Write(AdTestDomain.Users + "<user rid='1105' sAMAccountName='eve' name='Eve Moss' userPrincipalName='eve@corp.example.test' />"
                + "<group rid='2001' name='Fax Senders'><member>ann</member><member>eve</member></group><group rid='2002' name='Billing Team'><member>bob</member></group>");
            NewApp();
            UserSyncModuleConfig Config(AdSyncNameIdFormatOptions format, AdSyncNameIdDefaultOptions fallback) => new UserSyncModuleConfig
            {
                Groups = new List<AclGroupConfig> { Group("Fax Senders", ACLType.Product, TestStore.MainFaxLine, sso: true), Group("Billing Team", ACLType.Product, AdTestDomain.BillingFaxLine) },
                IdentityName = "corp-idp",
                NameIdFormat = format,
                NameIdDefault = fallback
            };

            // On the SSO group, Ann's NameId is her mail and Eve's falls back to her SID, with the
            // identity name set; Bob, only in the non-SSO group, gets neither.
            var run = DryRun(Config(AdSyncNameIdFormatOptions.Email, AdSyncNameIdDefaultOptions.UseSid));
            Assert.True(run.valid && run.built);
            Assert.Equal("ann.lee@example.test", run.logins["ann@corp.example.test"].NameId);
            Assert.Equal(AdTestDomain.Sid(1105), run.logins["eve@corp.example.test"].NameId);
            Assert.Equal("corp-idp", run.logins["eve@corp.example.test"].IdentityName);
            Assert.Null(run.logins["bob@corp.example.test"].NameId);
            Assert.Null(run.logins["bob@corp.example.test"].IdentityName);

            // Skip drops Eve.
            run = DryRun(Config(AdSyncNameIdFormatOptions.Email, AdSyncNameIdDefaultOptions.Skip));
            Assert.False(run.logins.ContainsKey("eve@corp.example.test"));

            // Abort fails both the check and the build.
            run = DryRun(Config(AdSyncNameIdFormatOptions.Email, AdSyncNameIdDefaultOptions.AbortSync));
            Assert.False(run.valid);
            Assert.False(run.built);

            // UPN NameIds need no mail, so abort does not trigger.
            run = DryRun(Config(AdSyncNameIdFormatOptions.UPN, AdSyncNameIdDefaultOptions.AbortSync));
            Assert.True(run.valid && run.built);
            Assert.Equal("ann@corp.example.test", run.logins["ann@corp.example.test"].NameId);
        }

        [Fact]
        public void Logins_TakeTheMappedAttributesAsTheirEmrIds_AndAMemberOfTwoGroupsBothGroupsRights()
        {
            AdTestDomain.Write();
            NewApp();
            // Description and SamAccountName both map to EmrGroupId. Bob's description is Billing,
            // yet his EmrGroupId is expected to be bob, so the mapping listed last holds for him.
            var config = new UserSyncModuleConfig
            {
                Groups = new List<AclGroupConfig> { Group("Fax Senders", ACLType.Product, TestStore.MainFaxLine), Group("Billing Team", ACLType.Product, AdTestDomain.BillingFaxLine, UserRoleLevel.Manager) },
                AdAttributeMappings = new List<AdUserAttributeMapping>
                {
                    new AdUserAttributeMapping(AdUserMappingAttribute.extensionAttribute1, LoginInfoMappingAttribute.EmrUserId),
                    new AdUserAttributeMapping(AdUserMappingAttribute.Description, LoginInfoMappingAttribute.EmrGroupId),
                    new AdUserAttributeMapping(AdUserMappingAttribute.SamAccountName, LoginInfoMappingAttribute.EmrGroupId)
                }
            };

            var logins = DryRun(config).logins;

            Assert.Equal("EMR-ANN", logins["ann@corp.example.test"].EMRUserId);
            // Bob has no extensionAttribute1, so his EmrUserId stays null.
            Assert.Null(logins["bob@corp.example.test"].EMRUserId);
            Assert.Equal("bob", logins["bob@corp.example.test"].EMRGroupId);
            // Bob, in both groups, is one login holding both fax lines in the groups' configured
            // order.
            Assert.Equal(new[] { TestStore.MainFaxLine, AdTestDomain.BillingFaxLine }, logins["bob@corp.example.test"].AclList.Select(i => i.EntityId));
            // The three logins are Ann, Bob and Cy; disabled Dee gets none.
            Assert.Equal(3, logins.Count);
        }
    }
}
