/*
 * Runs the API startup steps 3 to 6 against a fresh store, then checks that a wrong stored
 * password makes authentication fail. Also provides WaitFor, a polling helper that UserSyncTests'
 * RunSync uses.
 */
using System;
using System.Threading;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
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
            // Clearing the held config makes Step5 read the changed password from the store;
            // otherwise it could still authenticate with the earlier one.
            AppConfig.DalConfig = null;
            Assert.False(AppConfig.Step5_CheckApiAuth());
        }

        /// <summary>
        /// Calls read every 200 ms until done accepts the value or the time runs out (about 150
        /// polls at the default 30 seconds), then asserts one last time so a timeout fails the
        /// test, and returns the last value read.
        /// </summary>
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
