using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.Common
{
    /// <summary>
    /// The cloud calls, through 005's own callers, against the stand-in cloud account.
    /// </summary>
    public class CloudApiTests
    {
        [Fact]
        public void ApiSteps_AuthenticateTheStoredLoginAndCheckItsRole()
        {
            TestStore.NewApp();

            Assert.True(AppConfig.Step3_InitApi());
            Assert.True(AppConfig.Step4_CheckApi());
            Assert.True(AppConfig.Step5_CheckApiAuth());
            Assert.True(AppConfig.Step6_CheckApiUserRoleLevel());

            var config = DalController.ConfigGet();
            config.WfApiPassword = "wrong";
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
            Assert.False(AppConfig.Step5_CheckApiAuth());
        }

        [Fact]
        public void SendUnsentFaxes_SendsTheStoredFaxThroughTheCloud_AndItsResultIsListed()
        {
            var cloud = TestStore.NewApp();
            Assert.True(AppConfig.Step3_InitApi());
            var document = Path.Combine(TestStore.NewFolder("outbound"), "letter.pdf");
            File.WriteAllText(document, "%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n%%EOF\n");
            var fax = new FaxInfoOutbound
            {
                FaxId = Guid.NewGuid(),
                TermNumber = "3125550199",
                WfProductId = TestStore.MainFaxLine,
                AttachmentPaths = new List<string> { document },
                CreatedUtc = DateTime.UtcNow,
                CreationNode = AppConfig.NodeName,
                GetResult = true
            };
            DalController.FaxInfoOutboundInsert(fax);

            FaxController.Init();
            try
            {
                fax = WaitFor(() => DalController.FaxInfoOutboundGetById(fax.FaxId), f => f.WfApiFaxSendSubmitStatus == ProcessStatus.Complete);
            }
            finally
            {
                FaxController.Stop();
            }

            Assert.NotEqual(Guid.Empty, fax.TxApiJobId);
            FaxController.RetrieveOutboundFaxResult(fax);
            Assert.Equal(ProcessStatus.Complete, fax.WfApiFaxResultRetrieveStatus);
            Assert.Equal(CallResult.Success, fax.TxResultStatus);
            Assert.Equal("2125550100", fax.OrigNumber);
        }

        internal static T WaitFor<T>(Func<T> read, Func<T, bool> done, int seconds = 30)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            T value = read();
            while (!done(value) && DateTime.UtcNow < until)
            {
                Thread.Sleep(200);
                value = read();
            }
            Assert.True(done(value), "Timed out waiting");
            return value;
        }
    }
}
