using System;
using System.Data.SQLite;
using System.IO;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Common;
using Xunit;

// The programs keep their settings, DAL and caches in statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CloudFaxToolkit.Tests
{
    /// <summary>
    /// What a test starts from, made the way a run makes it: a new SQLite database from the shipped
    /// schema at the place App.config's ConnStr names, and a new stand-in cloud account (a copy of
    /// stubs/SELVILOR.SDK/account.sample.xml) in a folder of its own.
    /// </summary>
    public static class TestStore
    {
        /// <summary>
        /// Runs when the test assembly loads: AppConfig reads its settings once and keeps them, and it
        /// must read them before a Web API test starts System.Web, after which Mono answers
        /// ConfigurationManager.AppSettings from the web configuration instead of App.config.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void ReadSettings()
        {
            var settings = AppConfig.DalType + AppConfig.ConnString + AppConfig.NodeName + AppConfig.AppMode;
        }

        public const string ApiUser = "cftadmin";
        public const string ApiPassword = "cftadmin-secret";
        public static readonly Guid MainFaxLine = new Guid("5f1c2d3e-0000-4000-8000-000000000201");

        /// <summary>
        /// A new empty folder under the test output.
        /// </summary>
        public static string NewFolder(string name)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "work", name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Makes the database App.config names anew, runs AppConfig's steps 1 and 2 on it (the DAL,
        /// and the stored config, inserted from the brand's defaults), and points the stored config
        /// at a new stand-in cloud account with the toolkit's API login. Returns the cloud's folder.
        /// </summary>
        public static string NewApp()
        {
            var dbFile = new SQLiteConnectionStringBuilder(AppConfig.ConnString).DataSource;
            SQLiteConnection.ClearAllPools();
            if (File.Exists(dbFile))
                File.Delete(dbFile);
            using (var conn = new SQLiteConnection(AppConfig.ConnString))
            {
                conn.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Db", "3.12.sqlite")), conn).ExecuteNonQuery();
            }

            AppConfig._initDone = false;
            AppConfig.DalConfig = null;
            Assert.True(AppConfig.Step1_InitDalController());
            Assert.True(AppConfig.Step2_InitDalConfig());

            var cloud = NewFolder("cloud");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "account.sample.xml"), Path.Combine(cloud, "account.xml"));

            var config = DalController.ConfigGet();
            config.WfApiEndpointUrl = new Uri(cloud).AbsoluteUri;
            config.WfApiUser = ApiUser;
            config.WfApiPassword = ApiPassword;
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
            return cloud;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// net48 lacks the attribute; the compiler only needs its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
