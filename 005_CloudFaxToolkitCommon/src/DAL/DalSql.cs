/*
 * Maps the toolkit's login, dropped-file and outbound fax records to SQL Server stored procedures,
 * with one named procedure per operation. Each data call creates its own SqlConnection from the
 * shared connectionString field, so the instance holds no open connection between calls. Writes
 * use a per-type helper that adds the full parameter set, and reads turn each reader row into an
 * object through a matching row mapper, some of which make further lookups for linked objects. The
 * constructors first settle connectionString, passing its password through Jumble when asked. They
 * then either compute archive table names or run an outbound-action upgrade. IsUp can later swap
 * the password form after a failed connection, and every later call uses whatever connectionString
 * holds at that point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        /// <summary>
        /// Read by every data method. Set in the constructor, where the password may pass through
        /// Jumble, and rewritten by IsUp, so its password form can change after construction.
        /// </summary>
        private string connectionString;

        /// <summary>
        /// Archive table names are filled only when the instance is built with isArchive true; on
        /// every other path they stay null.
        /// </summary>
        private string DropFileInfoArchiveTableName;
        private string FaxInfoOutboundArchiveTableName;
        private string FaxInfoInboundArchiveTableName;
        private string OutboundActionArchiveTableName;
        private string InboundActionArchiveTableName;

        /// <summary>
        /// Builds each archive name as a fixed prefix plus the database version with its dots
        /// removed. For example, DbVersion "3.2.1" gives "DropFileInfo_321", "OutboundAction_321"
        /// and so on.
        /// </summary>
        private void SetArchiveTableNames()
        {
            // The version comes from DalController rather than from this instance. If this lookup
            // throws, the constructor's outer catch swallows it and all five names stay null.
            var cftVersion = DalController.CftVersionGet();

            DropFileInfoArchiveTableName = "DropFileInfo_" + cftVersion.DbVersion.Replace(".", "");
            FaxInfoOutboundArchiveTableName = "FaxInfoOutbound_" + cftVersion.DbVersion.Replace(".", "");
            // The prefix here is "FaxInfoInboundInfo_", not "FaxInfoInbound_", so this name does
            // not follow the pattern of the other four.
            FaxInfoInboundArchiveTableName = "FaxInfoInboundInfo_" + cftVersion.DbVersion.Replace(".", "");
            OutboundActionArchiveTableName = "OutboundAction_" + cftVersion.DbVersion.Replace(".", "");
            InboundActionArchiveTableName = "InboundAction_" + cftVersion.DbVersion.Replace(".", "");
        }

        /// <summary>
        /// The public constructor always passes the password through Jumble. With isArchive false
        /// it also runs the startup upgrade. With isArchive true it sets the archive names and
        /// skips the upgrade.
        /// </summary>
        public DalSql(string connectionString, bool isArchive = false)
            : this(connectionString, isArchive, jumblePassword: true, runStartupUpgrade: !isArchive)
        {
        }

        /// <summary>
        /// Delegates straight to CreateToolingPlaintext, so both factories build identical
        /// instances.
        /// </summary>
        public static DalSql CreateReadOnlyPlaintext(string connectionString)
        {
            return CreateToolingPlaintext(connectionString);
        }

        public static DalSql CreateToolingPlaintext(string connectionString)
        {
            // Keeps the connection string exactly as given, sets no archive names and skips the
            // upgrade step.
            return new DalSql(connectionString, isArchive: false, jumblePassword: false, runStartupUpgrade: false);
        }

        private DalSql(string connectionString, bool isArchive, bool jumblePassword, bool runStartupUpgrade)
        {
            // Stored before anything that can throw, so a failure below still leaves the raw
            // string in place.
            this.connectionString = connectionString;
            
            // The catch-all means a malformed connection string, a throw from Jumble or a failing
            // version lookup never escapes the constructor. The instance is returned in whatever
            // state it had reached.
            try
            {
                if (jumblePassword)
                {
                    // SqlConnectionStringBuilder parses the string so that only the Password key
                    // is replaced; the other keys are kept when ConnectionString is read back.
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(this.connectionString);
                    builder.Password = StringExtensionMethods2.Jumble(builder.Password);
                    // Assigned only after Jumble returns, so a throw from Jumble leaves the
                    // original string untouched.
                    this.connectionString = builder.ConnectionString;
                }

                // The branches are exclusive: an archive instance never runs the upgrade, and the
                // upgrade runs only when runStartupUpgrade is true.
                if (isArchive)
                {
                    SetArchiveTableNames();
                }
                else if (runStartupUpgrade)
                {
                    // Failures in upgradeOutboundActions are swallowed here, so construction
                    // completes whatever the upgrade does.
                    try
                    {
                        upgradeOutboundActions();
                    }
                    catch { }
                }
            }
            catch { }
        }

        #region Dal Overhead
        /// <summary>
        /// Tries connectionString first. If that fails, it retries with the password passed through
        /// Jumble and keeps the new string only when the retry connects. It then calls ConfigGet as
        /// the real probe, and the result depends on ConfigGet alone: true unless it throws.
        /// </summary>
        public bool IsUp()
        {
            bool returnValue = true;

            // TestConnection returns null on success, so a non-null result means the first attempt
            // failed.
            if (TestConnection(connectionString) != null)
            {
                // Keeps the current form so it can be restored if the retry fails or throws.
                string tempNormalPassConnectionString = connectionString;

                try
                {
                    LogController.LogWarning("DalController", "First Connection attempt failed. Decrypting password and trying again.", SELVILOR.SDK.Common.LogSeverity.Warning, SELVILOR.SDK.Common.LogVerbocity.Quiet, LoggerType.Default);

                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                    builder.Password = StringExtensionMethods2.Jumble(builder.Password);
                    // The field is replaced before testing because every later call, including
                    // ConfigGet below, reads it. On success the new form stays for the rest of the
                    // instance's life.
                    connectionString = builder.ConnectionString;

                    if (TestConnection(connectionString) != null)
                    {
                        // The retry failed too, so the earlier form is restored and the field is
                        // not left holding an untested variant.
                        connectionString = tempNormalPassConnectionString;
                    }
                }
                catch
                {
                    // Covers a throw from the builder, Jumble or logging; the earlier form is
                    // restored as above.
                    connectionString = tempNormalPassConnectionString;
                }
            }

            // Runs whatever the connection tests found. Any exception from ConfigGet is logged and
            // turns the result to false.
            try
            {
                ConfigGet();
            }
            catch (Exception ex)
            {
                returnValue = false;
                LogController.LogError("DalController", "Dal check failed: " + ex.Message, SELVILOR.SDK.Common.LogSeverity.Error, SELVILOR.SDK.Common.LogVerbocity.Silent, LoggerType.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// Opens and disposes a connection to report whether connStr works: null on success,
        /// otherwise the exception. Failures from Open are returned, not thrown. The SqlConnection
        /// constructor sits outside the try, so a malformed string can still throw to the caller.
        /// </summary>
        public Exception TestConnection(string connStr)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {
                    conn.Open();

                    // Checked as well as Open; any state other than Open comes back as a new
                    // exception naming that state.
                    if (conn.State == ConnectionState.Open)
                    {
                        return null;
                    }
                    else
                    {
                        return new Exception("Could not open database connection.  Connection state is: " + conn.State.ToString());
                    }
                }
                catch (Exception e)
                {
                    return e;
                }
            }
        }

        /// <summary>
        /// Returns the database name from connectionString without opening a connection, because a
        /// closed SqlConnection reports the database named in its string. Returns null when
        /// constructing the connection throws.
        /// </summary>
        public string GetDbName()
        {
            string dbName = null;

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    dbName = conn.Database;
                }
            }
            catch { }            

            return dbName;
        }

        
        #endregion

        #region Credential Methods

        #region Save
        /// <summary>
        /// Inserts through CftLoginInsert with the full parameter set from
        /// getCftLoginAllSqlParameters. The affected-row count is read but not returned.
        /// </summary>
        public void CftLoginInsert(CftLogin cftLogin)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("CftLoginInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getCftLoginAllSqlParameters(cftLogin, cmd);

                int results = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the same fifteen parameters as insert, so CftLoginInsert and CftLoginUpdate must
        /// accept the same parameter list.
        /// </summary>
        public void CftLoginUpdate(CftLogin cftLogin)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("CftLoginUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getCftLoginAllSqlParameters(cftLogin, cmd);

                int results = cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Only cftLogin.Id is sent; every other field of the object is ignored.
        /// </summary>
        public void CftLoginDelete(CftLogin cftLogin)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("CftLoginDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = cftLogin.Id;

                int results = cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns the login mapped from the first row, or null when the procedure returns no rows;
        /// any further rows are ignored.
        /// </summary>
        public CftLogin CftLoginGetById(Guid id)
        {
            CftLogin cftLogin = null;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("CftLoginGetById", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        cftLogin = getCftLoginFromSqlReaderRow(reader);
                    }
                }

                return cftLogin;
            }
        }

        /// <summary>
        /// Same single-row pattern as CftLoginGetById, keyed by the Sid string sent as VarChar(50).
        /// </summary>
        public CftLogin CftLoginGetBySid(string sid)
        {
            CftLogin cftLogin = null;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("CftLoginGetBySid", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Sid", SqlDbType.VarChar, 50).Value = sid;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        cftLogin = getCftLoginFromSqlReaderRow(reader);
                    }
                }
            }

            return cftLogin;
        }

        /// <summary>
        /// Maps every returned row, so an empty result gives an empty list rather than null.
        /// </summary>
        public List<CftLogin> CftLoginGetAll()
        {
            List<CftLogin> cftLogins = new List<CftLogin>();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("CftLoginGetAll", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        cftLogins.Add(getCftLoginFromSqlReaderRow(reader));
                    }
                }
            }

            return cftLogins;
        }
        #endregion

        #region The Guts
        /// <summary>
        /// Fills the fifteen parameters used by both insert and update. Null strings and empty
        /// nullable dates become DBNull, so the procedures receive SQL NULL for them.
        /// </summary>
        private void getCftLoginAllSqlParameters(CftLogin cftLogin, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = cftLogin.Id;
            cmd.Parameters.Add("@UserId", SqlDbType.VarChar, 50).Value = cftLogin.UserId ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Password", SqlDbType.VarChar, 50).Value = cftLogin.Password ?? (object)DBNull.Value;
            cmd.Parameters.Add("@LastName", SqlDbType.VarChar, 50).Value = cftLogin.LastName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FirstName", SqlDbType.VarChar, 50).Value = cftLogin.FirstName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Email", SqlDbType.VarChar, 50).Value = cftLogin.Email ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Upn", SqlDbType.VarChar, 50).Value = cftLogin.Upn ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Sid", SqlDbType.VarChar, 50).Value = cftLogin.Sid ?? (object)DBNull.Value;
            // Always sent as NULL; no CftLogin value feeds this parameter.
            cmd.Parameters.Add("@CloudNameId", SqlDbType.VarChar, 50).Value = DBNull.Value;
            cmd.Parameters.Add("@CreatedBy", SqlDbType.VarChar, 50).Value = cftLogin.CreatedBy ?? (object)DBNull.Value;
            cmd.Parameters.Add("@LastUpdatedBy", SqlDbType.VarChar, 50).Value = cftLogin.LastUpdatedBy ?? (object)DBNull.Value; ;
            // The HasValue check maps an empty DateTime? to DBNull; a present value is boxed as
            // its plain DateTime.
            cmd.Parameters.Add("@CreatedUtc", SqlDbType.DateTime).Value = cftLogin.CreatedUtc.HasValue ? cftLogin.CreatedUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@LastUpdatedUtc", SqlDbType.DateTime).Value = cftLogin.LastUpdatedUtc.HasValue ? cftLogin.LastUpdatedUtc : (object)DBNull.Value;
            // A non-nullable bool, sent as is.
            cmd.Parameters.Add("@IsCreatedFromSync", SqlDbType.Bit).Value = cftLogin.IsCreatedFromSync;
            cmd.Parameters.Add("@ADSyncKey", SqlDbType.VarChar, 50).Value = cftLogin.ADSyncKey ?? (object)DBNull.Value;
        }

        /// <summary>
        /// Builds a CftLogin from the current reader row. Id and IsCreatedFromSync are read
        /// unconditionally. Every other column is copied only when it is not NULL, so a NULL column
        /// leaves that property as new CftLogin() set it.
        /// </summary>
        private CftLogin getCftLoginFromSqlReaderRow(SqlDataReader reader)
        {
            CftLogin cftLogin = new CftLogin();
            
            // Parsed from the column's string form. A NULL Id would become an empty string and
            // make Guid.Parse throw.
            cftLogin.Id = Guid.Parse(reader["Id"].ToString());

            if (reader["UserId"] != System.DBNull.Value) cftLogin.UserId = reader["UserId"].ToString();
            if (reader["Password"] != System.DBNull.Value) cftLogin.Password = reader["Password"].ToString();
            if (reader["LastName"] != System.DBNull.Value) cftLogin.LastName = reader["LastName"].ToString();
            if (reader["FirstName"] != System.DBNull.Value) cftLogin.FirstName = reader["FirstName"].ToString();
            if (reader["Email"] != System.DBNull.Value) cftLogin.Email = reader["Email"].ToString();
            if (reader["Upn"] != System.DBNull.Value) cftLogin.Upn = reader["Upn"].ToString();
            if (reader["Sid"] != System.DBNull.Value) cftLogin.Sid = reader["Sid"].ToString();
            if (reader["CreatedBy"] != System.DBNull.Value) cftLogin.CreatedBy = reader["CreatedBy"].ToString();
            if (reader["LastUpdatedBy"] != System.DBNull.Value) cftLogin.LastUpdatedBy = reader["LastUpdatedBy"].ToString();
            if (reader["CreatedUtc"] != System.DBNull.Value) cftLogin.CreatedUtc = (DateTime?)reader["CreatedUtc"];
            if (reader["LastUpdatedUtc"] != System.DBNull.Value) cftLogin.LastUpdatedUtc = (DateTime?)reader["LastUpdatedUtc"];
            if (reader["ADSyncKey"] != System.DBNull.Value) cftLogin.ADSyncKey = reader["ADSyncKey"].ToString();

            // Cast without a NULL check, so a NULL here throws InvalidCastException out of this
            // mapper and out of the get method that called it.
            cftLogin.IsCreatedFromSync = (bool)reader["IsCreatedFromSync"];

            // When the row has an ADSyncKey, LoginInfo is loaded through DalController, a further
            // lookup for each mapped row. A failure there is swallowed and LoginInfo is left
            // unset.
            if (string.IsNullOrEmpty(cftLogin.ADSyncKey)) cftLogin.LoginInfo = null;
            else
            {
                try 
                {
                    cftLogin.LoginInfo = DalController.LoginInfoGetByAdSyncKey(cftLogin.ADSyncKey);
                }
                catch { }
            }

            return cftLogin;
        }
        #endregion

        #endregion

        #region Drop File Manip

        /// <summary>
        /// Inserts through DropFileInfoInsert with the ten parameters from
        /// getDropFileInfoAllSqlParameters, including the source folder id.
        /// </summary>
        public void DropFileInfoInsert(DropFileInfo dropFileInfo)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

                int results = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses procedure DropFileInfoUpdateByID with the same ten parameters as insert.
        /// </summary>
        public void DropFileInfoUpdate(DropFileInfo dropFileInfo)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoUpdateByID", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

                int results = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends no parameters; which rows go is decided entirely by DropFileInfoDeleteAll.
        /// </summary>
        public void DropFileInfoDeleteAll()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoDeleteAll", conn);
                cmd.CommandType = CommandType.StoredProcedure; 
                
                int results = cmd.ExecuteNonQuery();
            }
        }

        public void DropFileInfoDeleteById(Guid id)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoDeleteById", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                int results = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the full drop-file record to DropFileInfoClaim and returns ExecuteNonQuery's
        /// affected-row count. For example, it is 1 when the procedure changed one row, 0 when it
        /// changed none, and -1 if the procedure runs with SET NOCOUNT ON.
        /// </summary>
        public int DropFileInfoClaim(DropFileInfo dropFileInfo)
        {
            int results = 0;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoClaim", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

                results = cmd.ExecuteNonQuery();
            }

            return results;
        }

        /// <summary>
        /// Single-row lookup: null when no row comes back, otherwise the first row mapped.
        /// </summary>
        public DropFileInfo DropFileInfoGetById(Guid id)
        {
            DropFileInfo dropFileInfo = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoGetById", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);
                    }
                }
            }

            return dropFileInfo;
        }

        /// <summary>
        /// filename goes in as VarChar(255); only the first returned row is mapped, and null is
        /// returned when there is none.
        /// </summary>
        public DropFileInfo DropFileInfoGetIncompleteByOrigFileName(string filename)
        {
            DropFileInfo dropFileInfo = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoGetIncompleteByOrigFileName", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@fileName", SqlDbType.VarChar, 255).Value = filename;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);
                    }
                }
            }

            return dropFileInfo;
        }

        /// <summary>
        /// Collects every row returned for nodeName. Mapping a row with a source id makes a
        /// DropFolderConfigGetById call, so the cost grows with the number of rows.
        /// </summary>
        public List<DropFileInfo> DropFileInfoGetFilesToParse(string nodeName)
        {
            List<DropFileInfo> dropFileInfosToParse = new List<DropFileInfo>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoGetFilesToParse", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DropFileInfo dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);

                        dropFileInfosToParse.Add(dropFileInfo);
                    }
                }
            }
            return dropFileInfosToParse;
        }

        /// <summary>
        /// Same as DropFileInfoGetFilesToParse with the source folder id added as a second
        /// parameter.
        /// </summary>
        public List<DropFileInfo> DropFileInfoGetFilesToParseBySource(string nodeName, Guid sourceId)
        {
            List<DropFileInfo> dropFileInfosToParse = new List<DropFileInfo>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoGetFilesToParseBySource", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;
                cmd.Parameters.Add("@SourceFolderConfigId", SqlDbType.UniqueIdentifier).Value = sourceId;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DropFileInfo dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);

                        dropFileInfosToParse.Add(dropFileInfo);
                    }
                }
            }
            return dropFileInfosToParse;
        }

        /// <summary>
        /// Sent as SqlDbType.DateTime, whose range starts in 1753, so a value such as
        /// DateTime.MinValue cannot be passed.
        /// </summary>
        public List<DropFileInfo> DropFileInfoGetTopByNodeClaimUtc(DateTime nodeClaimedUtc)
        {
            List<DropFileInfo> dropFileInfos = new List<DropFileInfo>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DropFileInfoGetTopByNodeClaimUtc", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@NodeClaimedUtc", SqlDbType.DateTime).Value = nodeClaimedUtc;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DropFileInfo dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);

                        dropFileInfos.Add(dropFileInfo);
                    }
                }
            }
            return dropFileInfos;
        }

        #region TheGuts
        /// <summary>
        /// Fills the ten parameters shared by insert, update and claim. ParseInfoStr uses size -1,
        /// which SqlClient treats as varchar(max), so it has no length limit, unlike the 255- and
        /// 50-character fields.
        /// </summary>
        private void getDropFileInfoAllSqlParameters(DropFileInfo dropFileInfo, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = dropFileInfo.Id;
            cmd.Parameters.Add("@OriginalFullPath", SqlDbType.VarChar, 255).Value = dropFileInfo.OriginalFullPath;
            cmd.Parameters.Add("@DropDirectoryPath", SqlDbType.VarChar, 255).Value = dropFileInfo.DropDirectoryPath;
            cmd.Parameters.Add("@NodeClaim", SqlDbType.VarChar, 50).Value = dropFileInfo.NodeClaim;
            cmd.Parameters.Add("@NodeClaimedUtc", SqlDbType.DateTime).Value = dropFileInfo.NodeClaimedUtc;
            cmd.Parameters.Add("@ParseFileType", SqlDbType.Int).Value = dropFileInfo.ParseFileType;
            cmd.Parameters.Add("@ParseProcessStatus", SqlDbType.Int).Value = dropFileInfo.ParseProcessStatus;
            cmd.Parameters.Add("@ParseInfoStr", SqlDbType.VarChar, -1).Value = dropFileInfo.ParseInfoStr;
            cmd.Parameters.Add("@CurrentFullPath", SqlDbType.VarChar, 255).Value = dropFileInfo.CurrentFullPath;

            // A missing SourceFolderConfig is sent as Guid.Empty, not as NULL.
            if (dropFileInfo.SourceFolderConfig != null) cmd.Parameters.Add("@SourceFolderConfigId", SqlDbType.UniqueIdentifier).Value = dropFileInfo.SourceFolderConfig.Id;
            else cmd.Parameters.Add("@SourceFolderConfigId", SqlDbType.UniqueIdentifier).Value = System.Guid.Empty;
        }

        /// <summary>
        /// Maps one reader row. Every column except SourceFolderConfigId is read without a NULL
        /// check: a NULL NodeClaimedUtc fails the DateTime cast, while NULL text columns become
        /// empty strings through ToString.
        /// </summary>
        private DropFileInfo getDropFileInfoFromSqlReaderRow(SqlDataReader reader)
        {
            DropFileInfo dropFileInfo = new DropFileInfo();
            dropFileInfo.Id = Guid.Parse(reader["Id"].ToString());
            dropFileInfo.OriginalFullPath = reader["OriginalFullPath"].ToString();
            dropFileInfo.DropDirectoryPath = reader["DropDirectoryPath"].ToString();
            dropFileInfo.NodeClaim = reader["NodeClaim"].ToString();
            dropFileInfo.NodeClaimedUtc = (DateTime)reader["NodeClaimedUtc"];
            dropFileInfo.ParseFileType = (ProcessorType)reader["ParseFileType"];
            dropFileInfo.ParseProcessStatus = (ProcessStatus)reader["ParseProcessStatus"];
            dropFileInfo.ParseInfoStr = reader["ParseInfoStr"].ToString();
            dropFileInfo.CurrentFullPath = reader["CurrentFullPath"].ToString();

            // A stored Guid.Empty is not DBNull, so it is also passed to DropFolderConfigGetById.
            // The lookup happens while the caller's reader is still open on its own connection.
            if (reader["SourceFolderConfigId"] != System.DBNull.Value) dropFileInfo.SourceFolderConfig = DropFolderConfigGetById(Guid.Parse(reader["SourceFolderConfigId"].ToString()));

            return dropFileInfo;
        }

        #endregion

        #endregion

        #region FaxInfoOutbound
        /// <summary>
        /// Returns every row FaxInfoOutboundGetUndownloadedByNode gives for nodeName, mapped by
        /// getFaxInfoOutboundFromSqlReaderRow, as an empty list when there are none.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetUndownloadedByNode(string nodeName)
        {
            List<FaxInfoOutbound> faxInfoOutbounds = new List<FaxInfoOutbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetUndownloadedByNode", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);

                        faxInfoOutbounds.Add(faxInfoOutbound);
                    }
                }
            }
            return faxInfoOutbounds;
        }

        #region Manip Faxes
        /// <summary>
        /// Insert, claim and update all send the full set from getFaxInfoOutboundAllSqlParameters,
        /// so their three procedures share one parameter list.
        /// </summary>
        public void FaxInfoOutboundInsert(FaxInfoOutbound faxInfoOutbound)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, cmd);

                int results = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the affected-row count in the same way as DropFileInfoClaim, so 0 means the
        /// procedure changed no row.
        /// </summary>
        public int FaxInfoOutboundClaim(FaxInfoOutbound faxInfo)
        {
            int results = 0;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundClaim", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getFaxInfoOutboundAllSqlParameters(faxInfo, cmd);

                results = cmd.ExecuteNonQuery();
            }

            return results;
        }

        /// <summary>
        /// Calls FaxInfoOutboundUpdateByFaxId with the full parameter set; nothing is returned.
        /// </summary>
        public void FaxInfoOutboundUpdate(FaxInfoOutbound faxInfoOutbound)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundUpdateByFaxId", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, cmd);

                int results = cmd.ExecuteNonQuery();
            }
        }

        public void FaxInfoOutboundDeleteByFaxId(Guid faxId)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundDeleteByFaxId", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@FaxId", SqlDbType.UniqueIdentifier).Value = faxId;

                int results = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Takes a fax id and calls FaxInfoOutboundGetByFaxId. Returns null when no row comes back,
        /// otherwise the first row.
        /// </summary>
        public FaxInfoOutbound FaxInfoOutboundGetById(Guid faxId)
        {
            FaxInfoOutbound faxInfoOutbound = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetByFaxId", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@FaxId", SqlDbType.UniqueIdentifier).Value = faxId;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);
                    }
                }
            }

            return faxInfoOutbound;
        }

        /// <summary>
        /// Lists the unsent faxes FaxInfoOutboundGetUnsentFaxes returns for nodeName, mapping every
        /// row.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetUnsentFaxes(string nodeName)
        {
            List<FaxInfoOutbound> faxInfoOutbounds = new List<FaxInfoOutbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetUnsentFaxes", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);

                        faxInfoOutbounds.Add(faxInfoOutbound);
                    }
                }
            }
            return faxInfoOutbounds;
        }

        public List<FaxInfoOutbound> FaxInfoOutboundGetByApiId(Guid id)
        {
            List<FaxInfoOutbound> faxInfoOutbounds = new List<FaxInfoOutbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetByApiId", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);

                        faxInfoOutbounds.Add(faxInfoOutbound);
                    }
                }
            }
            return faxInfoOutbounds;
        }
        #endregion

        #region Get Faxes
        /// <summary>
        /// Lists the faxes FaxInfoOutboundGetFaxesToRetrieveResult returns for nodeName, with the
        /// same mapping and empty-list result as the other list readers.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesToRetrieveResult(string nodeName)
        {
            List<FaxInfoOutbound> faxInfoOutbounds = new List<FaxInfoOutbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetFaxesToRetrieveResult", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);

                        faxInfoOutbounds.Add(faxInfoOutbound);
                    }
                }
            }
            return faxInfoOutbounds;
        }
        #endregion

        #endregion
    }
}
