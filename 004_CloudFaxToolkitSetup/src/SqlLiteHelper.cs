using System;
using System.Data.SQLite;

namespace CloudFaxToolkit.Setup
{
    public static class SqlLiteHelper
    {
        #region Public Methods -----------------------------------------------

        /// <summary>
        /// Open failures are not thrown: the method returns null when the connection reached the
        /// Open state and the exception otherwise, so callers test the result for null.
        /// </summary>
        public static Exception TestConnection(string connStr)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connStr))
            {
                try
                {
                    conn.Open();
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        return null;
                    }
                    else
                    {
                        return new Exception("Could not open SQLite database connection.  Connection state is: " + conn.State.ToString());
                    }

                }
                catch (Exception ex)
                {
                    return ex;
                }
            }
        }
        public static CftVersion GetDbVersion(string connStr)
        {

            int version = -1;
            // SQLite user_version values are NOT encrypted, so you can read them easily
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connStr))
                {
                    conn.Open();
                    SQLiteCommand getVersionCmd = new SQLiteCommand("Pragma user_version", conn);
                    // user_version is a 32-bit integer stored in the database header, and
                    // ExecuteScalar returns it as a boxed long, so it is converted to an int here.
                    version = Convert.ToInt32(getVersionCmd.ExecuteScalar());
                }
            }
            catch (Exception dbEx)
            {
                throw dbEx;
            }
 
            return CftVersion.ParseVersion(null, version);
        }
        public static void SetDbVersion(string connStr, CftVersion version)
        {

            int dbVersionInt = version.DatabaseVersionInt;
            // Only an int is formatted into the text, so the statement holds nothing but digits
            // after the equals sign. A new database reads back 0 until this runs.
            string strSql = string.Format("PRAGMA user_version = {0}", dbVersionInt);

            using (SQLiteConnection sconn = new SQLiteConnection(connStr))
            {
                using (SQLiteCommand cmdDB = new SQLiteCommand(strSql, sconn))
                {
                    try
                    {
                        sconn.Open();
                        int i = cmdDB.ExecuteNonQuery();
                    }
                    catch (Exception dbEx)
                    {
                        throw dbEx;
                    }
                }
            }
        }

        /// <summary>
        /// The whole sql text runs through one ExecuteNonQuery, so a script of several statements
        /// runs in order. The result is either true or a thrown exception, never false.
        /// </summary>
        public static bool RunBatch(string connStr, string sql)
        {
            using (SQLiteConnection sconn = new SQLiteConnection(connStr))
            {
                using (SQLiteCommand cmdDB = new SQLiteCommand(sql, sconn))
                {
                    try
                    {
                        sconn.Open();
                        int i = cmdDB.ExecuteNonQuery();
                    }
                    catch (Exception dbEx)
                    {
                        throw dbEx;
                    }
                }
            }
            return true;
        }

        #endregion Public Methods --------------------------------------------
    }
}
