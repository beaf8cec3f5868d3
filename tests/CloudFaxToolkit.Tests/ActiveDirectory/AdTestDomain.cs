using System;
using System.IO;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using Xunit;
using Process = CloudFaxToolkit.Common.DAL.Process;

namespace CloudFaxToolkit.Tests.ActiveDirectory
{
    /// <summary>
    /// The stand-in domain the AD tests run on, written as the directory file that the AD stand-in
    /// reads (CFT_AD_DIRECTORY), and the scheduled run of a sync job as the service starts it.
    /// </summary>
    internal static class AdTestDomain
    {
        public const string DomainSid = "S-1-5-21-1111-2222-3333";
        public static readonly Guid Account = new Guid("5f1c2d3e-0000-4000-8000-000000000001");
        public static readonly Guid BillingFaxLine = new Guid("5f1c2d3e-0000-4000-8000-000000000202");

        /// <summary>
        /// Ann and Bob are Fax Senders, Bob and Cy the Billing Team; Dee, a Fax Sender, is disabled.
        /// </summary>
        public const string Users =
            "<user rid='1101' sAMAccountName='ann' name='Ann Lee' userPrincipalName='ann@corp.example.test' mail='ann.lee@example.test'"
            + " givenName='Ann' sn='Lee' telephoneNumber='2125550111' extensionAttribute1='EMR-ANN' />"
            + "<user rid='1102' sAMAccountName='bob' name='Bob Ray' userPrincipalName='bob@corp.example.test' mail='Bob.Ray@Example.test'"
            + " givenName='Bob' sn='Ray' description='Billing' />"
            + "<user rid='1103' sAMAccountName='cy' name='Cy Diaz' userPrincipalName='cy@corp.example.test' mail='cy.diaz@example.test' />"
            + "<user rid='1104' sAMAccountName='dee' name='Dee Fox' userPrincipalName='dee@corp.example.test' mail='dee.fox@example.test' enabled='false' />";

        public const string Groups =
            "<group rid='2001' sAMAccountName='FaxSenders' name='Fax Senders'><member>ann</member><member>bob</member><member>dee</member></group>"
            + "<group rid='2002' sAMAccountName='BillingTeam' name='Billing Team'><member>bob</member><member>cy</member></group>";

        /// <summary>
        /// Writes the domain CORP holding the given users and groups and points the stand-in at it.
        /// </summary>
        public static void Write(string objects = Users + Groups)
        {
            var file = Path.Combine(TestStore.NewFolder("ad"), "ActiveDirectory.xml");
            File.WriteAllText(file, "<directory><domain name='CORP' dnsName='corp.example.test' sid='" + DomainSid + "'>" + objects + "</domain></directory>");
            Environment.SetEnvironmentVariable("CFT_AD_DIRECTORY", file);
        }

        public static string Sid(int rid) => DomainSid + "-" + rid;

        /// <summary>
        /// The scheduled process of a job, due already, as the service finds it after a restart.
        /// </summary>
        public static void Due(ProcessType processType, int intervalSecs)
        {
            DalController.ProcessInsert(new Process { Id = Guid.NewGuid(), ProcessType = processType, IntervalSecs = intervalSecs, NextStartUtc = DateTime.UtcNow.AddMinutes(-1), Status = ProcessStatus.Incomplete });
        }

        /// <summary>
        /// Starts the job as ServiceController.Start does once the licence check has passed (its
        /// process due), waits for the run to end and stops it.
        /// </summary>
        public static Process RunOnce(ProcessType processType, Action init, Action stop)
        {
            Due(processType, 14400);
            init();
            try
            {
                return Common.CloudApiTests.WaitFor(() => DalController.ProcessGetByType(processType)[0], p => p.LastCompletedUtc != null, 120);
            }
            finally
            {
                stop();
            }
        }
    }
}
