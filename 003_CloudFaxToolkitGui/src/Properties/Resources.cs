using System;
using System.Data.SQLite;
using System.IO;

namespace CloudFaxToolkit.Gui.Properties
{
    /// <summary>
    /// The program's own resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A new, empty CFT database file: the bytes of a SQLite database made from the schema
        /// script the program carries (005's Db/3.12.sqlite, embedded as it ships).
        /// </summary>
        internal static byte[] SQLiteBlankDb
        {
            get
            {
                string script;
                using (var reader = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream("CloudFaxToolkit.Gui.Db.sqlite")))
                {
                    script = reader.ReadToEnd();
                }

                string file = Path.Combine(Path.GetTempPath(), "cft-blank-" + Guid.NewGuid().ToString("N") + ".db");
                try
                {
                    using (var conn = new SQLiteConnection("Data Source=" + file))
                    {
                        conn.Open();
                        using (var cmd = new SQLiteCommand(script, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    return File.ReadAllBytes(file);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }
    }
}
