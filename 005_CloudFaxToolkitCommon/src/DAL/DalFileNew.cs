/*
 * Reads and writes login records and dropped-file records in a SQLite database, and holds the SQL
 * for the ConfigXml table. The constructor keeps the connection string and picks a mode: archive
 * instances build version-suffixed archive table names and stop, while other instances may first
 * call upgradeOutboundActions. Each data method opens its own connection from that string, builds
 * a parameterized command, and disposes the connection when it finishes, so no connection is
 * shared between calls. Shared private helpers turn an object into command parameters and a reader
 * row back into an object, so the insert, update and select methods for a table must keep the same
 * column and parameter names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using CloudFaxToolkit.Common.Controllers;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.Common.DAL
{
	public partial class DalFileNew : IDal
	{
		/// <summary>
		/// Set once by the private constructor and used by every data method to open a new
		/// connection; TestConnection is the exception and uses its own argument.
		/// </summary>
		private string connectionString;

		/// <summary>
		/// This and the next four archive table names are filled only when the instance is built
		/// with isArchive true; otherwise they stay null.
		/// </summary>
		private string DropFileInfoArchiveTableName;

		private string FaxInfoOutboundArchiveTableName;

		private string FaxInfoInboundArchiveTableName;

		private string OutboundActionArchiveTableName;

		private string InboundActionArchiveTableName;

		/// <summary>
		/// Builds each archive name as a fixed prefix plus the database version with its dots
		/// removed. For example, DbVersion "2.1.0" gives "DropFileInfo_210" and
		/// "OutboundAction_210". The inbound fax prefix is "FaxInfoInboundInfo_", not
		/// "FaxInfoInbound_". Two versions that differ only in dot placement, such as "2.10" and
		/// "21.0", give the same suffix.
		/// </summary>
		private void SetArchiveTableNames()
		{
			// The version is read once here, so the names do not follow a version change later in
			// the instance's life.
			CftVersion currentBuild = DalController.CftVersionGet();

			DropFileInfoArchiveTableName = "DropFileInfo_" + currentBuild.DbVersion.Replace(".", "");
			FaxInfoOutboundArchiveTableName = "FaxInfoOutbound_" + currentBuild.DbVersion.Replace(".", "");
			FaxInfoInboundArchiveTableName = "FaxInfoInboundInfo_" + currentBuild.DbVersion.Replace(".", "");
			OutboundActionArchiveTableName = "OutboundAction_" + currentBuild.DbVersion.Replace(".", "");
			InboundActionArchiveTableName = "InboundAction_" + currentBuild.DbVersion.Replace(".", "");
		}

		/// <summary>
		/// The upgrade flag is the opposite of isArchive, so a normal instance runs the startup
		/// upgrade and an archive instance does not.
		/// </summary>
		public DalFileNew(string connectionString, bool isArchive = false)
			: this(connectionString, isArchive, !isArchive)
		{
		}

		/// <summary>
		/// Returns exactly what CreateTooling returns: a non-archive instance that skips the
		/// startup upgrade. It adds no restriction of its own on the write methods.
		/// </summary>
		public static DalFileNew CreateReadOnly(string connectionString)
		{
			return CreateTooling(connectionString);
		}

		public static DalFileNew CreateTooling(string connectionString)
		{
			// Skipping the upgrade means building this instance does not call
			// upgradeOutboundActions.
			return new DalFileNew(connectionString, isArchive: false, runStartupUpgrade: false);
		}

		private string sqlConfigXmlGet = "SELECT ConfigType , ConfigXml " +
										 "FROM ConfigXml " +
										 "WHERE ConfigType = @ConfigType ";

		/// <summary>
		/// Deletes every ConfigXml row with the given ConfigType.
		/// </summary>
		private string sqlConfigXmlDelete = "DELETE " +
											"FROM ConfigXml " +
											"WHERE ConfigType = @ConfigType";

		private string sqlConfigXmlInsert = "INSERT INTO ConfigXml ( ConfigType , ConfigXml ) " +
											  "VALUES ( " +
											  "@ConfigType ," +
											  "@ConfigXml " +
											" ) ";

		private string sqlConfigXmlUpdate = "UPDATE ConfigXml SET " +
											  "ConfigXml = @ConfigXml " +
											"WHERE ConfigType = @ConfigType ";

		/// <summary>
		/// The order of checks matters: archive mode returns before the upgrade branch, so an
		/// archive instance never upgrades, whatever the flag is.
		/// </summary>
		private DalFileNew(string connectionString, bool isArchive, bool runStartupUpgrade)
		{
			this.connectionString = connectionString;
			if (isArchive)
			{
				SetArchiveTableNames();
				return;
			}

			if (runStartupUpgrade)
			{
				// Any exception from the upgrade is swallowed, so construction still succeeds and
				// later calls run against a schema that may not be upgraded.
				try
				{
					upgradeOutboundActions();
				}
				catch
				{
					// Ignore startup upgrade errors so callers can still connect.
				}
			}
		}

		/// <summary>
		/// Called to test that a valid connection can be made to the configured database.
		/// </summary>
		/// <param name="connStr"></param>
		/// <returns></returns>
		public Exception TestConnection(string connStr)
		{
			// Uses the connStr argument rather than the stored connection string, so a caller can
			// test a candidate string before building an instance with it.
			using (SQLiteConnection conn = new SQLiteConnection(connStr))
			{
				// Failures inside Open come back as the returned exception instead of being
				// thrown; a null return means the connection opened.
				try
				{
					conn.Open();
					// Covers the case where Open returns without an exception but the connection
					// is not open; the current state goes into the message.
					if (conn.State == ConnectionState.Open)
					{
						return null;
					}

					return new Exception("Could not open database connection.  Connection state is: " + conn.State.ToString());
				}
				catch (Exception exp)
				{
					return exp;
				}
			}
		}

		/// <summary>
		/// Checks the database by doing a real read through ConfigGet and ignores the result. Any
		/// exception makes the method log and return false instead of throwing.
		/// </summary>
		public bool IsUp()
		{
			bool isUp = true;

			try
			{
				ConfigGet();
			}
			catch (Exception ex)
			{
				isUp = false;
				LogController.LogError("DalController", "Dal check failed: " + ex.Message, LogSeverity.Error, LogVerbocity.Silent, LoggerType.Default);
			}

			return isUp;
		}

		/// <summary>
		/// Parses the stored connection string and returns its Data Source value, which for SQLite
		/// is the database file. If the string cannot be parsed, the catch leaves the result null.
		/// </summary>
		public string GetDbName()
		{
			string dbName = null;

			try
			{
				// Creating a DB connection string builder to access the datasource
				SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(connectionString);

				dbName = builder.DataSource;
			}
			catch
			{
			}

			return dbName;
		}

		/// <summary>
		/// Inserts a full login row. All fifteen values come from getCftLoginAllSqlParameters, so
		/// the column list here must match the parameter names set there.
		/// </summary>
		public void CftLoginInsert(CftLogin cftLogin)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("INSERT INTO CftLogin ( Id " +
				                                      ",UserId " +
				                                      ",Password " +
				                                      ",LastName " +
				                                      ",FirstName " +
				                                      ",Email " +
				                                      ",Upn " +
				                                      ",Sid " +
				                                      ",CloudNameId " +
				                                      ",IsCreatedFromSync " +
				                                      ",CreatedUtc " +
				                                      ",CreatedBy " +
				                                      ",LastUpdatedUtc " +
				                                      ",LastUpdatedBy " +
													  ",ADSyncKey " +
				                                      ") " +
													  "VALUES ( @Id " +
													 ",@UserId " +
				                                     ",@Password " +
				                                     ",@LastName " + 
				                                     ",@FirstName " +
				                                     ",@Email " +
				                                     ",@Upn " +
				                                     ",@Sid " +
				                                     ",@CloudNameId " +
				                                     ",@IsCreatedFromSync " +
				                                     ",@CreatedUtc " +
				                                     ",@CreatedBy " +
				                                     ",@LastUpdatedUtc " +
				                                     ",@LastUpdatedBy " +
													  ",@ADSyncKey " +
				                                     " )", conn);

				getCftLoginAllSqlParameters(cftLogin, cmd);

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Overwrites every column of the row whose ID matches, including CreatedUtc and CreatedBy.
		/// A caller that changes only some fields must pass the original created values back in. If
		/// no row matches, nothing changes and no error is raised.
		/// </summary>
		public void CftLoginUpdate(CftLogin cftLogin)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("UPDATE CftLogin SET " +
				                                      "UserId = @UserId " +
				                                      ",Password = @Password " +
				                                      ",LastName = @LastName " +
				                                      ",FirstName = @FirstName " +
				                                      ",Email = @Email " +
				                                      ",Upn = @Upn " +
													  ",Sid = @Sid " +
				                                      ",CloudNameId = @CloudNameId " +
				                                      ",IsCreatedFromSync = @IsCreatedFromSync " +
				                                      ",CreatedUtc = @CreatedUtc " +
				                                      ",CreatedBy = @CreatedBy " +
				                                      ",LastUpdatedUtc = @LastUpdatedUtc " +
				                                      ",LastUpdatedBy = @LastUpdatedBy " +
													  ",ADSyncKey =@ADSyncKey " +

				                                      "WHERE ID = @Id ", conn);

				getCftLoginAllSqlParameters(cftLogin, cmd);

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Deletes by Id only; the other fields of the object are ignored, and a missing row is not
		/// an error.
		/// </summary>
		public void CftLoginDelete(CftLogin cftLogin)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("DELETE FROM CftLogin WHERE Id = @Id", conn);
				// Ids are bound as Guid text, so the stored Id must use the same string form for
				// the match to succeed.
				cmd.Parameters.AddWithValue("@Id", cftLogin.Id.ToString());

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns the login whose Id matches, or null if there is none.
		/// </summary>
		public CftLogin CftLoginGetById(Guid id)
		{
			CftLogin ret = null;

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] " +
				                                      ",[UserId] " +
				                                      ",[Password] " +
				                                      ",[LastName] " +
				                                      ",[FirstName] " +
				                                      ",[Email] " +
				                                      ",[Upn] " +
													  ",[Sid] " +
				                                      ",[CloudNameId] " + 
				                                      ",[IsCreatedFromSync] " +
				                                      ",[CreatedUtc] " +
				                                      ",[CreatedBy] " +
				                                      ",[LastUpdatedUtc] " +
				                                      ",[LastUpdatedBy] " +
													  ",ADSyncKey " +
				                                      " FROM [CftLogin] " +
				                                      "WHERE Id = @Id ", conn);
				cmd.Parameters.AddWithValue("@Id", id.ToString());

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						ret = getcftLoginFromSqlReaderRow(reader);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Matches on Sid. If several rows share a Sid, only the first row the reader returns is
		/// used; no ORDER BY fixes which one that is. Returns null when there is no match.
		/// </summary>
		public CftLogin CftLoginGetBySid(string sid)
		{
			CftLogin ret = null;

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] " +
				                                      ",[UserId] " +
				                                      ",[Password] " +
				                                      ",[LastName] " +
				                                      ",[FirstName] " +
				                                      ",[Email] " +
				                                      ",[Upn] " +
													  ",[Sid] " +
				                                      ",[CloudNameId] " + 
				                                      ",[IsCreatedFromSync] " +
				                                      ",[CreatedUtc] " +
				                                      ",[CreatedBy] " +
				                                      ",[LastUpdatedUtc] " +
				                                      ",[LastUpdatedBy] " +
													  ",ADSyncKey " +
				                                      " FROM [CftLogin] " +
				                                      "WHERE Sid = @Sid ", conn);
				cmd.Parameters.AddWithValue("@Sid", sid);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						ret = getcftLoginFromSqlReaderRow(reader);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns every login row in reader order; an empty table gives an empty list, not null.
		/// </summary>
		public List<CftLogin> CftLoginGetAll()
		{
			List<CftLogin> cftLogins = new List<CftLogin>();
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] " +
													  ",[UserId] " +
													  ",[Password] " +
													  ",[LastName] " +
													  ",[FirstName] " +
													  ",[Email] " +
													  ",[Upn] " +
													  ",[Sid] " +
													  ",[CloudNameId] " + 
													  ",[IsCreatedFromSync] " +
													  ",[CreatedUtc] " +
													  ",[CreatedBy] " +
													  ",[LastUpdatedUtc] " +
													  ",[LastUpdatedBy] " +
													  ",ADSyncKey " +
													  " FROM [CftLogin] ", conn);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						cftLogins.Add(getcftLoginFromSqlReaderRow(reader));
					}
				}
			}

			return cftLogins;
		}

		/// <summary>
		/// Binds every login parameter, shared by insert and update. Null reference values become
		/// DBNull, and dates are written as "yyyy-MM-dd HH:mm:ss" text, so fractional seconds are
		/// dropped.
		/// </summary>
		private void getCftLoginAllSqlParameters(CftLogin cftLogin, SQLiteCommand cmd)
		{
			cmd.Parameters.AddWithValue("@Id", cftLogin.Id.ToString());
			cmd.Parameters.AddWithValue("@UserId", (object)cftLogin.UserId ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@Password", (object)cftLogin.Password ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@LastName", (object)cftLogin.LastName ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@FirstName", (object)cftLogin.FirstName ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@Email", (object)cftLogin.Email ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@Upn", (object)cftLogin.Upn ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@Sid", (object)cftLogin.Sid ?? System.DBNull.Value);
			// CloudNameId is always bound as NULL, whatever the object holds, so insert and update
			// both clear that column.
			cmd.Parameters.AddWithValue("@CloudNameId", System.DBNull.Value);
			cmd.Parameters.AddWithValue("@CreatedBy", (object)cftLogin.CreatedBy ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@LastUpdatedBy", (object)cftLogin.LastUpdatedBy ?? System.DBNull.Value);
			cmd.Parameters.AddWithValue("@CreatedUtc", cftLogin.CreatedUtc.HasValue ? (object)cftLogin.CreatedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss") : (object)System.DBNull.Value);
			cmd.Parameters.AddWithValue("@LastUpdatedUtc", cftLogin.LastUpdatedUtc.HasValue ? (object)cftLogin.LastUpdatedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss") : (object)System.DBNull.Value);
			// IsCreatedFromSync is a non-nullable value and is always bound, which matches the
			// reader casting the column straight to bool.
			cmd.Parameters.AddWithValue("@IsCreatedFromSync", cftLogin.IsCreatedFromSync);
			cmd.Parameters.AddWithValue("@ADSyncKey", (object)cftLogin.ADSyncKey ?? System.DBNull.Value);
		}

		/// <summary>
		/// Builds a CftLogin from the current reader row. Nullable text and date columns are copied
		/// only when they are not DBNull, so those properties keep their defaults on NULL. Id and
		/// IsCreatedFromSync have no null check.
		/// </summary>
		private CftLogin getcftLoginFromSqlReaderRow(SQLiteDataReader reader)
		{
			CftLogin cftLogin = new CftLogin();

			// Guid.Parse throws if the stored Id text is not a valid Guid, which aborts the whole
			// read.
			cftLogin.Id = Guid.Parse(reader["Id"].ToString());
			if (reader["UserId"] != DBNull.Value) cftLogin.UserId = reader["UserId"].ToString();
			if (reader["Password"] != DBNull.Value) cftLogin.Password = reader["Password"].ToString();
			if (reader["LastName"] != DBNull.Value) cftLogin.LastName = reader["LastName"].ToString();
			if (reader["FirstName"] != DBNull.Value) cftLogin.FirstName = reader["FirstName"].ToString();
			if (reader["Email"] != DBNull.Value) cftLogin.Email = reader["Email"].ToString();
			if (reader["Upn"] != DBNull.Value) cftLogin.Upn = reader["Upn"].ToString();
			if (reader["Sid"] != DBNull.Value) cftLogin.Sid = reader["Sid"].ToString();
			if (reader["CreatedBy"] != DBNull.Value) cftLogin.CreatedBy = reader["CreatedBy"].ToString();
			if (reader["LastUpdatedBy"] != DBNull.Value) cftLogin.LastUpdatedBy = reader["LastUpdatedBy"].ToString();
			// The direct casts rely on the provider returning a DateTime for these columns; text
			// it cannot read as a date makes the cast throw.
			if (reader["CreatedUtc"] != DBNull.Value) cftLogin.CreatedUtc = (DateTime)reader["CreatedUtc"];
			if (reader["LastUpdatedUtc"] != DBNull.Value) cftLogin.LastUpdatedUtc = (DateTime)reader["LastUpdatedUtc"];
			if (reader["ADSyncKey"] != DBNull.Value) cftLogin.ADSyncKey = reader["ADSyncKey"].ToString();
			// A NULL IsCreatedFromSync would make this cast throw, because no DBNull check comes
			// first.
			cftLogin.IsCreatedFromSync = (bool)reader["IsCreatedFromSync"];

			try
			{
				// Attaches the related LoginInfo by ADSyncKey, which may still be null here. Any
				// failure is swallowed and leaves LoginInfo unset, so loading logins never fails
				// because of this lookup.
				cftLogin.LoginInfo = DalController.LoginInfoGetByAdSyncKey(cftLogin.ADSyncKey);
			}
			catch
			{
				//These cannot throw exceptions when starting services etc.
			}

			return cftLogin;
		}


		/// <summary>
		/// Inserts a drop-file row with the ten columns bound by getDropFileInfoAllSqlParameters.
		/// </summary>
		public void DropFileInfoInsert(DropFileInfo dropFileInfo)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();
				SQLiteCommand cmd = new SQLiteCommand("INSERT INTO DropFileInfo" +
													  "(Id " +
													  " ,OriginalFullPath " +
													  " ,DropDirectoryPath" +
													  " ,NodeClaim" +
													  " ,NodeClaimedUtc" +
													  " ,ParseFileType" +
													  " ,ParseProcessStatus" +
													  " ,ParseInfoStr" +
													  " ,CurrentFullPath" +
													  " ,SourceFolderConfigId" +
													  " ) " +
													  "VALUES(@Id" +
													  " ,@OriginalFullPath" +
													  " ,@DropDirectoryPath" +
													  " ,@NodeClaim" +
													  " ,@NodeClaimedUtc" +
													  " ,@ParseFileType" +
													  " ,@ParseProcessStatus" +
													  " ,@ParseInfoStr" +
													  " ,@CurrentFullPath" +
													  " ,@SourceFolderConfigId" +
													  " ) ", conn);

				getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Overwrites every column except Id for the row with the matching Id, including the node
		/// claim and its time. A missing row is ignored.
		/// </summary>
		public void DropFileInfoUpdate(DropFileInfo dropFileInfo)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("UPDATE DropFileInfo " +
													  " SET OriginalFullPath = @OriginalFullPath " +
													  " ,DropDirectoryPath = @DropDirectoryPath " +
													  " ,NodeClaim = @NodeClaim " +
													  " ,NodeClaimedUtc = @NodeClaimedUtc " +
													  " ,ParseFileType = @ParseFileType " +
													  " ,ParseProcessStatus = @ParseProcessStatus " +
													  " ,ParseInfoStr = @ParseInfoStr " +
													  " ,CurrentFullPath = @CurrentFullPath " +
													 " ,SourceFolderConfigId = @SourceFolderConfigId " +
													 " WHERE Id = @Id ", conn);

				getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Removes every row in DropFileInfo without a filter.
		/// </summary>
		public void DropFileInfoDeleteAll()
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("DELETE FROM DropFileInfo", conn);

				cmd.ExecuteNonQuery();
			}
		}


		/// <summary>
		/// Deletes a single drop-file row by its Guid text; a missing row is not an error.
		/// </summary>
		public void DropFileInfoDeleteById(Guid id)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("DELETE FROM DropFileInfo WHERE Id = @Id", conn);
				cmd.Parameters.AddWithValue("@Id", id.ToString());

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs the same insert as DropFileInfoInsert but returns the row count from
		/// ExecuteNonQuery, which is 1 when one row is written.
		/// </summary>
		public int DropFileInfoClaim(DropFileInfo dropFileInfo)
		{
			int rowsAffected = 0;
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();
				SQLiteCommand cmd = new SQLiteCommand("INSERT INTO DropFileInfo( " +
				                                      "Id " +
				                                      " ,OriginalFullPath " +
											 		  " ,DropDirectoryPath" +
													  " ,NodeClaim" +
													  " ,NodeClaimedUtc" +
													  " ,ParseFileType" +
													  " ,ParseProcessStatus" +
													  " ,ParseInfoStr" +
													  " ,CurrentFullPath" +
													  " ,SourceFolderConfigId " +
				                                      " ) " +
				                                      "VALUES " +
				                                      "( @Id" +
													  " ,@OriginalFullPath" +
													  " ,@DropDirectoryPath" +
													  " ,@NodeClaim" +
													  " ,@NodeClaimedUtc" +
													  " ,@ParseFileType" +
													  " ,@ParseProcessStatus" +
													  " ,@ParseInfoStr" +
													  " ,@CurrentFullPath" +
													  " ," + 

													  "@SourceFolderConfigId" +
				                                      " )", conn);

				getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

				rowsAffected = cmd.ExecuteNonQuery();
			}

			return rowsAffected;
		}

		/// <summary>
		/// Returns the drop-file row with this Id, or null if none exists.
		/// </summary>
		public DropFileInfo DropFileInfoGetById(Guid id)
		{
			DropFileInfo ret = null;
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT " +
				                                      " Id " +
				                                      " ,OriginalFullPath" +
											 		  " ,DropDirectoryPath" +
													  " ,NodeClaim" +
													  " ,NodeClaimedUtc" +
													  " ,ParseFileType" +
													  " ,ParseProcessStatus" +
													  " ,ParseInfoStr" +
													  " ,CurrentFullPath" +
													  " ,SourceFolderConfigId " +
				                                      " " +
				                                      "FROM DropFileInfo " +
				                                      "WHERE Id = @Id ", conn);

				cmd.Parameters.AddWithValue("@Id", id.ToString());

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						ret = getDropFileInfoFromSqlReaderRow(reader);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Finds a row whose original path equals the given text exactly and whose
		/// ParseProcessStatus is stored as 0. If several rows match, the first one read is
		/// returned; with no match it returns null.
		/// </summary>
		public DropFileInfo DropFileInfoGetIncompleteByOrigFileName(string filename)
		{
			DropFileInfo ret = null;
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT " +
				                                      " Id " +
				                                      " ,OriginalFullPath" +
													  " ,DropDirectoryPath" +
													  " ,NodeClaim" +
													  " ,NodeClaimedUtc" +
													  " ,ParseFileType" +
													  " ,ParseProcessStatus" +
													  " ,ParseInfoStr" +
													  " ,CurrentFullPath" +
													  " ,SourceFolderConfigId " +
				                                      " " +
				                                      "FROM DropFileInfo " +
				                                      "WHERE OriginalFullPath = @fileName " +
				                                      "  AND ParseProcessStatus = 0 ", conn);

				cmd.Parameters.AddWithValue("@fileName", filename);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						ret = getDropFileInfoFromSqlReaderRow(reader);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns the rows claimed by nodeName whose ParseProcessStatus is 0 and whose current
		/// path differs from the original path, oldest claim time first. The ordering works because
		/// claim times are stored as fixed-width text that sorts in time order.
		/// </summary>
		public List<DropFileInfo> DropFileInfoGetFilesToParse(string nodeName)
		{
			List<DropFileInfo> ret = new List<DropFileInfo>();
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT " +
				                                      " Id " +
				                                      " ,OriginalFullPath" +
				                                      " ,DropDirectoryPath" +
				                                      " ,NodeClaim" +
				                                      " ,NodeClaimedUtc" +
				                                      " ,ParseFileType" +
				                                      " ,ParseProcessStatus" +
				                                      " ,ParseInfoStr" +
				                                      " ,CurrentFullPath" +
				                                      " ,SourceFolderConfigId " +
				                                      " FROM DropFileInfo " +
				                                      "WHERE NodeClaim = @nodeName" +
				                                      "  AND ParseProcessStatus = 0 " +
				                                      "  AND CurrentFullPath <> OriginalFullPath " +
				                                      "order by NodeClaimedUtc ", conn);

				cmd.Parameters.AddWithValue("@nodeName", nodeName);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						DropFileInfo dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);

						ret.Add(dropFileInfo);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Gets drop files up to the nodeClaimedUtc
		///    - Claim must be less than or equal to nodeClaimedUtc
		/// </summary>
		public List<DropFileInfo> DropFileInfoGetTopByNodeClaimUtc(DateTime nodeClaimUtc)
		{
			// The cutoff is compared as text, which gives the right time order only because both
			// sides use the same "yyyy-MM-dd HH:mm:ss" format. There is no node or status filter,
			// and LIMIT 100 has no ORDER BY, so which 100 rows come back when more qualify is not
			// fixed.
			List<DropFileInfo> ret = new List<DropFileInfo>();
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT " +
					" Id " +
					" ,OriginalFullPath" +
					" ,DropDirectoryPath" +
					" ,NodeClaim" +
					" ,NodeClaimedUtc" +
					" ,ParseFileType" +
					" ,ParseProcessStatus" +
					" ,ParseInfoStr" +
					" ,CurrentFullPath" +
					" ,SourceFolderConfigId " +
					" " +
					"FROM DropFileInfo " +
					"WHERE NodeClaimedUtc <= @NodeClaimedUtc " +
					" limit 100 ", conn);

				cmd.Parameters.AddWithValue("@NodeClaimedUtc", nodeClaimUtc.ToString("yyyy-MM-dd HH:mm:ss"));

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						DropFileInfo dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);

						ret.Add(dropFileInfo);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Same selection and oldest-claim-first order as DropFileInfoGetFilesToParse, further
		/// limited to rows whose source folder Id matches sourceId as Guid text.
		/// </summary>
		public List<DropFileInfo> DropFileInfoGetFilesToParseBySource(string nodeName, Guid sourceId)
		{
			List<DropFileInfo> ret = new List<DropFileInfo>();
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT " +
													  " Id " +
													  " ,OriginalFullPath" +
													  " ,DropDirectoryPath" +
													  " ,NodeClaim" +
													  " ,NodeClaimedUtc" +
													  " ,ParseFileType" +
													  " ,ParseProcessStatus" +
													  " ,ParseInfoStr" +
													  " ,CurrentFullPath" +
													  " ,SourceFolderConfigId " +
													  " " +
													  "FROM DropFileInfo " +
													  "WHERE NodeClaim = @nodeName" +
													  "  AND ParseProcessStatus = 0 " +
													  " AND CurrentFullPath <> OriginalFullPath " +
													  " AND SourceFolderConfigId = @SourceFolderConfigId " +
													  "order by NodeClaimedUtc ", conn);

				cmd.Parameters.AddWithValue("@nodeName", nodeName);
				cmd.Parameters.AddWithValue("@SourceFolderConfigId", sourceId.ToString());

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						DropFileInfo dropFileInfo = getDropFileInfoFromSqlReaderRow(reader);

						ret.Add(dropFileInfo);
					}
				}
			}

			return ret;
		}


		/// <summary>
		/// Binds all drop-file parameters for insert, update and claim. NodeClaimedUtc uses the
		/// same text format that the time-based queries compare against.
		/// </summary>
		private void getDropFileInfoAllSqlParameters(DropFileInfo dropFileInfo, SQLiteCommand cmd)
		{
			cmd.Parameters.AddWithValue("@Id", dropFileInfo.Id.ToString());
			cmd.Parameters.AddWithValue("@OriginalFullPath", dropFileInfo.OriginalFullPath);
			cmd.Parameters.AddWithValue("@DropDirectoryPath", dropFileInfo.DropDirectoryPath);
			cmd.Parameters.AddWithValue("@NodeClaim", dropFileInfo.NodeClaim);
			cmd.Parameters.AddWithValue("@NodeClaimedUtc", dropFileInfo.NodeClaimedUtc.ToString("yyyy-MM-dd HH:mm:ss"));
			cmd.Parameters.AddWithValue("@ParseFileType", dropFileInfo.ParseFileType);
			cmd.Parameters.AddWithValue("@ParseProcessStatus", dropFileInfo.ParseProcessStatus);
			cmd.Parameters.AddWithValue("@ParseInfoStr", dropFileInfo.ParseInfoStr);
			cmd.Parameters.AddWithValue("@CurrentFullPath", dropFileInfo.CurrentFullPath);
			// With no source folder, the empty Guid's text is stored instead of NULL. Rows written
			// here therefore never fail the DBNull check in the reader, and
			// DropFileInfoGetFilesToParseBySource with Guid.Empty matches them.
			if (dropFileInfo.SourceFolderConfig != null)
				cmd.Parameters.AddWithValue("@SourceFolderConfigId", dropFileInfo.SourceFolderConfig.Id.ToString());
			else
				cmd.Parameters.AddWithValue("@SourceFolderConfigId", Guid.Empty.ToString());
		}

		/// <summary>
		/// Builds a DropFileInfo from a reader row. It casts the claim time, file type and status
		/// columns directly, and calls DropFolderConfigGetById once for each row that has a source
		/// Id, so a list read makes one extra lookup per row.
		/// </summary>
		private DropFileInfo getDropFileInfoFromSqlReaderRow(SQLiteDataReader reader)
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
			// Only a real NULL skips the lookup. A stored empty-Guid value still calls
			// DropFolderConfigGetById with Guid.Empty, and whatever that returns becomes
			// SourceFolderConfig.
			if (reader["SourceFolderConfigId"] != DBNull.Value)
				dropFileInfo.SourceFolderConfig = this.DropFolderConfigGetById(Guid.Parse(reader["SourceFolderConfigId"].ToString()));

			return dropFileInfo;
		}
	}
}
