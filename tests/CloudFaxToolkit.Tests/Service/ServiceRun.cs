using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using Xunit;

namespace CloudFaxToolkit.Tests.Service
{
    /// <summary>
    /// What the service tests share: the controllers' loop threads as the controllers hold them, the
    /// stop that must end them, and faxes placed in the stand-in account as its README says.
    /// </summary>
    internal static class ServiceRun
    {
        /// <summary>
        /// The loop threads the controllers hold in their static fields that are still running
        /// (after a wait of up to joinMs for each to end).
        /// </summary>
        public static List<string> AliveThreads(int joinMs = 15000)
        {
            var alive = new List<string>();
            foreach (var type in typeof(ServiceController).Assembly.GetTypes().Where(i => i.Namespace == typeof(ServiceController).Namespace))
            {
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Where(i => i.FieldType == typeof(Thread) || i.FieldType == typeof(List<Thread>)))
                {
                    var threads = field.GetValue(null) is Thread one ? new[] { one } : (field.GetValue(null) as IEnumerable<Thread>)?.ToArray() ?? new Thread[0];
                    foreach (var thread in threads.Where(i => i != null))
                    {
                        thread.Join(joinMs);
                        if (thread.IsAlive)
                            alive.Add(type.Name + "." + field.Name);
                    }
                }
            }
            return alive;
        }

        /// <summary>
        /// OnStop's call, then every loop thread must have ended.
        /// </summary>
        public static void Stop()
        {
            ServiceController.Stop();
            Assert.Empty(AliveThreads());
        }

        /// <summary>
        /// A new archive database, made from the schema as a new database is: its connection string.
        /// </summary>
        public static string NewArchiveDb()
        {
            var file = Path.Combine(TestStore.NewFolder("archive"), "CFT-Archive.db");
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Db", "3.12.sqlite")), conn).ExecuteNonQuery();
            }
            return "Data Source=" + file;
        }

        /// <summary>
        /// The stored config with the modules switched on that a test needs, as the configurator
        /// saves it.
        /// </summary>
        public static void Enable(Action<Config> modules)
        {
            var config = DalController.ConfigGet();
            modules(config);
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;
        }

        /// <summary>
        /// Places a fax in the stand-in account (a Fax element of account.xml, README of
        /// stubs/SELVILOR.SDK) with a document file of its own, and returns its id.
        /// </summary>
        public static Guid PlaceFax(string cloud, SELVILOR.SDK.Models.Direction direction, Guid faxLine, string origNumber, string termNumber, string documentText = "II*\0fax image")
        {
            var id = Guid.NewGuid();
            var ended = DateTime.UtcNow.AddMinutes(-1);
            Directory.CreateDirectory(Path.Combine(cloud, "placed"));
            File.WriteAllText(Path.Combine(cloud, "placed", id + ".tif"), documentText);
            var account = XDocument.Load(Path.Combine(cloud, "account.xml"));
            account.Root.Add(new XElement("Fax",
                new XAttribute("Id", id), new XAttribute("ProductId", faxLine), new XAttribute("Direction", direction == SELVILOR.SDK.Models.Direction.Inbound ? "Inbound" : "Outbound"),
                new XAttribute("FaxStatus", "Completed"), new XAttribute("PageCount", 1), new XAttribute("CreatedUtc", ended.AddMinutes(-1)),
                new XElement("Call", new XAttribute("CallResult", "Success"), new XAttribute("OrigNumber", origNumber), new XAttribute("TermNumber", termNumber), new XAttribute("CompletedUTC", ended)),
                new XElement("Document", new XAttribute("File", "placed/" + id + ".tif"))));
            account.Save(Path.Combine(cloud, "account.xml"));
            return id;
        }

        /// <summary>
        /// The state an application has set on a fax of the stand-in account (none: null).
        /// </summary>
        public static string AppState(string cloud, Guid faxId)
        {
            var fax = XDocument.Load(Path.Combine(cloud, "account.xml")).Root.Elements("Fax").Single(i => (string)i.Attribute("Id") == faxId.ToString());
            return (string)fax.Elements("AppState").SingleOrDefault()?.Attribute("State");
        }
    }
}
