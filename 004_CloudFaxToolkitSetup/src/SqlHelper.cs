 /*
  * Wraps the SqlClient calls that setup needs. Each method opens its own connection from the given
  * string, and the using block closes it on return. Only TestConnection hands errors back as a
  * value; the others rethrow whatever the connection or command raises, so callers must catch.
  */
 using System; 
 using System.Collections.Generic; 
 using System.Data; 
 using System.Data.SqlClient; 
 
 namespace CloudFaxToolkit.Setup 
 { 
     public static class SqlHelper 
     { 
         /// <summary>
         /// Returns null on success, or the exception from Open, so callers test for null instead
         /// of catching. An opened connection whose state is not Open gets a new exception naming
         /// that state.
         /// </summary>
         public static Exception TestConnection(string connStr) 
         { 
             using (SqlConnection cn = new SqlConnection(connStr)) 
             { 
                 try 
                 { 
                     cn.Open(); 
                     if (cn.State == System.Data.ConnectionState.Open) 
                     { 
                         return null; 
                     } 
                     else 
                     { 
                         return new Exception("Could not open MSSql database connection.  Connection state is: " + cn.State.ToString()); 
                     } 
                 } 
                 catch (Exception ex) 
                 { 
                     return ex; 
                 } 
             } 
         } 
 
         /// <summary>
         /// Lists every database in the schema collection "Databases". The system names are then
         /// dropped by exact, case-sensitive match, so ["master", "Sales"] becomes ["Sales"], while
         /// "Master" would stay. Remove takes out only the first match, and a missing name is
         /// ignored.
         /// </summary>
         public static List<string> GetDatabaseNames(string connStr, bool removeSystemDbs = true) 
         { 
             List<string> dbNames = new List<string>(); 
             using (SqlConnection cn = new SqlConnection(connStr)) 
             { 
                 try 
                 { 
                     cn.Open(); 
                     DataTable dtSchema = cn.GetSchema("Databases"); 
                     foreach (DataRow row in dtSchema.Rows) 
                     { 
                         dbNames.Add(row.Field<string>("database_name")); 
                     } 
                     if (removeSystemDbs) 
                     { 
                         dbNames.Remove("master"); 
                         dbNames.Remove("model"); 
                         dbNames.Remove("msdb"); 
                         dbNames.Remove("tempdb"); 
                         dbNames.Remove("distribution"); 
                     } 
                     return dbNames; 
                 } 
                 catch (Exception ex) 
                 { 
                     throw ex; 
                 }                 
             } 
         } 
 
         /// <summary>
         /// Names come from the "Tables" schema collection without their schema, so dbo.X and
         /// sales.X both appear as X.
         /// </summary>
         public static List<string> GetTableNames(string connStr) 
         { 
             List<string> tableNames = new List<string>(); 
             using (SqlConnection cn = new SqlConnection(connStr)) 
             { 
                 try 
                 { 
                     cn.Open(); 
                     DataTable dtSchema = cn.GetSchema("Tables"); 
                     foreach (DataRow row in dtSchema.Rows) 
                     { 
                         tableNames.Add(row.Field<string>("table_name")); 
                     }
                     return tableNames; 
                 } 
                 catch (Exception ex) 
                 { 
                     throw ex; 
                 } 
             } 
         } 
 
         /// <summary>
         /// The whole string is sent as one command, so it must be a single batch with no GO
         /// separators. The method returns true whenever no exception escapes.
         /// </summary>
         public static bool RunBatch(string connStr, string sql) 
         { 
             using (SqlConnection cn = new SqlConnection(connStr)) 
             { 
                 using (SqlCommand cmd = new SqlCommand(sql, cn)) 
                 { 
                     try 
                     { 
                         cn.Open(); 
                         int res = cmd.ExecuteNonQuery(); 
                     } 
                     catch(Exception ex) 
                     { 
                         throw ex; 
                     } 
                 } 
             }              
             return true; 
         }        
 
         /// <summary>
         /// Calls the stored procedure DbVersionGet and parses its first column as a version. If
         /// the procedure returns no rows, the call ends in an exception rather than a version.
         /// </summary>
         public static CftVersion GetDbVersion(string connStr) 
         { 
             string verStr = ""; 
             using (SqlConnection cn = new SqlConnection(connStr)) 
             { 
                 try 
                 { 
                     SqlCommand cmd = new SqlCommand("DbVersionGet", cn); 
                     cmd.CommandType = System.Data.CommandType.StoredProcedure; 
                     cn.Open(); 
                     verStr = cmd.ExecuteScalar().ToString(); 
                 } 
                 catch (Exception ex) 
                 { 
                     throw ex; 
                 } 
             }             
             return CftVersion.ParseVersion("", verStr); 
         } 
     } 
 } 
