/*
 * Moves drop-folder configurations, their parse-parameter mappings and scheduled Process rows
 * between SQLite tables and domain objects. Each public method opens its own connection from
 * connectionString and disposes it before returning. The drop-folder and mapping row readers copy
 * only non-NULL columns, so a NULL column leaves the new object's starting value in place. Binders
 * add every named parameter to a command whose SQL text the caller supplies. Reading a drop-folder
 * config also loads its fax config and its parameter mappings with further queries. Process rows
 * work as a queue: ProcessClaim marks one due, unclaimed row for a node, and ProcessGetTopFolder
 * then fetches that node's claimed row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;

using System.ComponentModel;
using SELVILOR.SDK.Fax;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Common;
using System.Drawing.Imaging;
using SuperCommon;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        #region Private Methods
        /// <summary>
        /// Builds one DropFolderConfig from the reader's current row. The caller must already have
        /// called Read(), and the query must select every column named here, or the indexer throws.
        /// Casts such as (bool) and (int) are unboxing conversions, so they throw
        /// InvalidCastException when the provider hands back a different boxed type, such as a
        /// long.
        /// </summary>
        private DropFolderConfig getDropFolderConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            DropFolderConfig dropFolderConfig = new DropFolderConfig();

            // The stored id is text and goes through Guid.Parse, which throws FormatException when
            // the text is not a GUID.
            if (reader["Id"] != DBNull.Value) dropFolderConfig.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Description"] != DBNull.Value) dropFolderConfig.Description = reader["Description"].ToString();
            if (reader["Enabled"] != DBNull.Value) dropFolderConfig.Enabled = (bool)reader["Enabled"];
            if (reader["ProcessorType"] != DBNull.Value) dropFolderConfig.ProcessorType = (ProcessorType)reader["ProcessorType"];
            if (reader["GetResult"] != DBNull.Value) dropFolderConfig.GetResult = (bool)reader["GetResult"];
            if (reader["CreateNotificationFile"] != DBNull.Value) dropFolderConfig.CreateNotificationFile = (bool)reader["CreateNotificationFile"];
            if (reader["ExecuteString"] != DBNull.Value) dropFolderConfig.ExecuteString = reader["ExecuteString"].ToString();
            if (reader["FilePattern"] != DBNull.Value) dropFolderConfig.FilePattern = reader["FilePattern"].ToString();
            if (reader["ClaimSleepMSecs"] != DBNull.Value) dropFolderConfig.ClaimSleepMSecs = (int)reader["ClaimSleepMSecs"];
            if (reader["CoversheetSourceType"] != DBNull.Value) dropFolderConfig.CoversheetSourceType = (CoversheetConfigSource)reader["CoversheetSourceType"];
            if (reader["CoversheetParamSourceType"] != DBNull.Value) dropFolderConfig.CoversheetParamSourceType = (CoversheetDataConfigSource)reader["CoversheetParamSourceType"];
            if (reader["ProductSourceType"] != DBNull.Value) dropFolderConfig.ProductSourceType = (ProductConfigSource)reader["ProductSourceType"];
            if (reader["FaxParamSourceType"] != DBNull.Value) dropFolderConfig.FaxParamSourceType = (FaxParamSource)reader["FaxParamSourceType"];
            if (reader["WfUserSourceType"] != DBNull.Value) dropFolderConfig.WfUserSourceType = (LoginConfigSource)reader["WfUserSourceType"];
            if (reader["ProductConfigMapField"] != DBNull.Value) dropFolderConfig.ProductConfigMapField = (WfProductConfigMapField)reader["ProductConfigMapField"];
            if (reader["LoginConfigMapField"] != DBNull.Value) dropFolderConfig.LoginConfigMapField = (WfLoginConfigMapField)reader["LoginConfigMapField"];
            // The fax config is not part of this row. Its id is parsed and passed to
            // FaxConfigOutboundGetById, so reading one drop folder costs at least one extra lookup
            // per row.
            if (reader["FaxConfigId"] != DBNull.Value) dropFolderConfig.FaxConfig = FaxConfigOutboundGetById(Guid.Parse(reader["FaxConfigId"].ToString()));
            if (reader["NotificationSuccessTemplatePath"] != DBNull.Value) dropFolderConfig.NotificationSuccessTemplatePath = reader["NotificationSuccessTemplatePath"].ToString();
            if (reader["NotificationFailureTemplatePath"] != DBNull.Value) dropFolderConfig.NotificationFailureTemplatePath = reader["NotificationFailureTemplatePath"].ToString();
            if (reader["PrintResult"] != DBNull.Value) dropFolderConfig.PrintResult = (bool)reader["PrintResult"];
            if (reader["PrintResultToSourceMfp"] != DBNull.Value) dropFolderConfig.PrintResultToSourceMfp = (bool)reader["PrintResultToSourceMfp"];
            if (reader["PrintResultTemplate"] != DBNull.Value) dropFolderConfig.PrintResultTemplate = reader["PrintResultTemplate"].ToString();
            if (reader["PrintResultDefaultPrinter"] != DBNull.Value) dropFolderConfig.PrintResultDefaultPrinter = reader["PrintResultDefaultPrinter"].ToString();
            // The five folder groups that follow write into the existing DropPath, TempPath,
            // SuccessPath, FailedPath and NotificationPath objects instead of assigning new ones.
            // Each group carries a path, a purge flag and a purge age in seconds.
            if (reader["DropFolderFullPath"] != DBNull.Value) dropFolderConfig.DropPath.FullPath = reader["DropFolderFullPath"].ToString();
            if (reader["DropFolderPurgeActive"] != DBNull.Value) dropFolderConfig.DropPath.PurgeActive = (bool)reader["DropFolderPurgeActive"];
            if (reader["DropFolderPurgeFileAgeSecs"] != DBNull.Value) dropFolderConfig.DropPath.PurgeFileAgeSecs = (int)reader["DropFolderPurgeFileAgeSecs"];
            if (reader["TempFolderFullPath"] != DBNull.Value) dropFolderConfig.TempPath.FullPath = reader["TempFolderFullPath"].ToString();
            if (reader["TempFolderPurgeActive"] != DBNull.Value) dropFolderConfig.TempPath.PurgeActive = (bool)reader["TempFolderPurgeActive"];
            if (reader["TempFolderPurgeFileAgeSecs"] != DBNull.Value) dropFolderConfig.TempPath.PurgeFileAgeSecs = (int)reader["TempFolderPurgeFileAgeSecs"];
            if (reader["SuccessFolderFullPath"] != DBNull.Value) dropFolderConfig.SuccessPath.FullPath = reader["SuccessFolderFullPath"].ToString();
            if (reader["SuccessFolderPurgeActive"] != DBNull.Value) dropFolderConfig.SuccessPath.PurgeActive = (bool)reader["SuccessFolderPurgeActive"];
            if (reader["SuccessFolderPurgeFileAgeSecs"] != DBNull.Value) dropFolderConfig.SuccessPath.PurgeFileAgeSecs = (int)reader["SuccessFolderPurgeFileAgeSecs"];
            if (reader["FailFolderFullPath"] != DBNull.Value) dropFolderConfig.FailedPath.FullPath = reader["FailFolderFullPath"].ToString();
            if (reader["FailFolderPurgeActive"] != DBNull.Value) dropFolderConfig.FailedPath.PurgeActive = (bool)reader["FailFolderPurgeActive"];
            if (reader["FailFolderPurgeFileAgeSecs"] != DBNull.Value) dropFolderConfig.FailedPath.PurgeFileAgeSecs = (int)reader["FailFolderPurgeFileAgeSecs"];
            if (reader["NotificationFolderFullPath"] != DBNull.Value) dropFolderConfig.NotificationPath.FullPath = reader["NotificationFolderFullPath"].ToString();
            if (reader["NotificationFolderPurgeActive"] != DBNull.Value) dropFolderConfig.NotificationPath.PurgeActive = (bool)reader["NotificationFolderPurgeActive"];
            if (reader["NotificationFolderPurgeFileAgeSecs"] != DBNull.Value) dropFolderConfig.NotificationPath.PurgeFileAgeSecs = (int)reader["NotificationFolderPurgeFileAgeSecs"];
            if (reader["CoversheetNewline"] != DBNull.Value) dropFolderConfig.CoversheetNewline = reader["CoversheetNewline"].ToString();

            if (reader["FeedbackEmailSourceType"] != DBNull.Value) dropFolderConfig.FeedbackEmailSourceType = (FeedbackEmailSource)reader["FeedbackEmailSourceType"];
            if (reader["UseEmailFromAddrForFeedback"] != DBNull.Value) dropFolderConfig.UseEmailFromAddrForFeedback = (bool)reader["UseEmailFromAddrForFeedback"];

            // The mappings come from a second query on a separate connection while this reader is
            // still open. The key is parsed again from the row's Id column, not taken from
            // dropFolderConfig.Id.
            dropFolderConfig.ParameterMappings = ParseParameterMappingGetByDropFolderConfigId(Guid.Parse(reader["Id"].ToString()));

            return dropFolderConfig;
        }

        /// <summary>
        /// Adds one named parameter to cmd for each drop-folder column. The INSERT or UPDATE text
        /// that the caller builds must use these same names.
        /// </summary>
        private DropFolderConfig getDropFolderConfigAllSqlParameters(DropFolderConfig config, SQLiteCommand cmd)
        {
            DropFolderConfig dropFolderConfig = new DropFolderConfig();

            // The id is bound as Guid text, the same form that the row reader parses back with
            // Guid.Parse.
            cmd.Parameters.AddWithValue("@Id", config.Id.ToString());
            // Reference-type values pass through (object)x ?? DBNull.Value, so a C# null is stored
            // as SQL NULL. Value types such as bool and int are bound directly.
            cmd.Parameters.AddWithValue("@Description", (object)config.Description ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Enabled", config.Enabled);
            cmd.Parameters.AddWithValue("@ProcessorType", config.ProcessorType);
            cmd.Parameters.AddWithValue("@GetResult", config.GetResult);
            cmd.Parameters.AddWithValue("@CreateNotificationFile", config.CreateNotificationFile);
            cmd.Parameters.AddWithValue("@ExecuteString", (object)config.ExecuteString ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@FilePattern", (object)config.FilePattern ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ClaimSleepMSecs", config.ClaimSleepMSecs);
            cmd.Parameters.AddWithValue("@CoversheetSourceType", config.CoversheetSourceType);
            cmd.Parameters.AddWithValue("@CoversheetParamSourceType", config.CoversheetParamSourceType);
            cmd.Parameters.AddWithValue("@ProductSourceType", config.ProductSourceType);
            cmd.Parameters.AddWithValue("@FaxParamSourceType", config.FaxParamSourceType);
            cmd.Parameters.AddWithValue("@WfUserSourceType", config.WfUserSourceType);
            cmd.Parameters.AddWithValue("@ProductConfigMapField", config.ProductConfigMapField);
            cmd.Parameters.AddWithValue("@LoginConfigMapField", config.LoginConfigMapField);
            // FaxConfig must be non-null here, because its Id is read with no check. A missing fax
            // config throws NullReferenceException before the command runs.
            cmd.Parameters.AddWithValue("@FaxConfigId", config.FaxConfig.Id.ToString());
            cmd.Parameters.AddWithValue("@NotificationSuccessTemplatePath", (object)config.NotificationSuccessTemplatePath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@NotificationFailureTemplatePath", (object)config.NotificationFailureTemplatePath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@PrintResultDefaultPrinter", (object)config.PrintResultDefaultPrinter ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@PrintResultTemplate", (object)config.PrintResultTemplate ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@PrintResult", config.PrintResult);
            cmd.Parameters.AddWithValue("@PrintResultToSourceMfp", config.PrintResultToSourceMfp);
            // DropPath and the other four path objects must be non-null. Only their FullPath
            // values may be null, and those are stored as NULL.
            cmd.Parameters.AddWithValue("@DropFolderFullPath", (object)config.DropPath.FullPath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@DropFolderPurgeActive", config.DropPath.PurgeActive);
            cmd.Parameters.AddWithValue("@DropFolderPurgeFileAgeSecs", config.DropPath.PurgeFileAgeSecs);
            cmd.Parameters.AddWithValue("@TempFolderFullPath", (object)config.TempPath.FullPath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@TempFolderPurgeActive", config.TempPath.PurgeActive);
            cmd.Parameters.AddWithValue("@TempFolderPurgeFileAgeSecs", config.TempPath.PurgeFileAgeSecs);
            cmd.Parameters.AddWithValue("@SuccessFolderFullPath", (object)config.SuccessPath.FullPath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@SuccessFolderPurgeActive", config.SuccessPath.PurgeActive);
            cmd.Parameters.AddWithValue("@SuccessFolderPurgeFileAgeSecs", config.SuccessPath.PurgeFileAgeSecs);
            cmd.Parameters.AddWithValue("@FailFolderFullPath", (object)config.FailedPath.FullPath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@FailFolderPurgeActive", config.FailedPath.PurgeActive);
            cmd.Parameters.AddWithValue("@FailFolderPurgeFileAgeSecs", config.FailedPath.PurgeFileAgeSecs);
            cmd.Parameters.AddWithValue("@NotificationFolderFullPath", (object)config.NotificationPath.FullPath ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@NotificationFolderPurgeActive", config.NotificationPath.PurgeActive);
            cmd.Parameters.AddWithValue("@NotificationFolderPurgeFileAgeSecs", config.NotificationPath.PurgeFileAgeSecs);
            cmd.Parameters.AddWithValue("@CoversheetNewline", (object)config.CoversheetNewline ?? DBNull.Value);

            cmd.Parameters.AddWithValue("@FeedbackEmailSourceType", config.FeedbackEmailSourceType);
            cmd.Parameters.AddWithValue("@UseEmailFromAddrForFeedback", config.UseEmailFromAddrForFeedback);

            return dropFolderConfig;
        }
        #endregion

        #region Parameter Mappings for FileDropConfig
        /// <summary>
        /// Returns every mapping row whose DropFolderConfigId text equals id.ToString(). The list
        /// is empty, not null, when nothing matches. The binder below writes ids with the same
        /// ToString(), so the two compare equal.
        /// </summary>
        public List<ParseParameterMapping> ParseParameterMappingGetByDropFolderConfigId(Guid id)
        {
            var parseParameterMappings = new List<ParseParameterMapping>();

            // Each call opens and disposes its own connection. No transaction spans calls, so an
            // insert followed by a read are two separate operations.
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT " +
                        " [DropFolderConfigId] " +
                        ",[PrireniaParameter] " +
                        ",[ParseParameter] " +
                    "FROM [ParseParameterMapping] " +
                    "WHERE DropFolderConfigId = @DropFolderConfigId " +
                    " "
                    , cn);

                cmd.Parameters.AddWithValue("@DropFolderConfigId", id.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Each row becomes a new ParseParameterMapping through the shared row reader.
                    // The query has no ORDER BY, so the rows keep whatever order SQLite returns.
                    while (reader.Read())
                    {
                        var parameter = getParseParameterMappingFromSqlReaderRow(reader);
                        parseParameterMappings.Add(parameter);
                    }
                }
            }

            return parseParameterMappings;
        }

        /// <summary>
        /// Looks up a single mapping by its composite key, the config id plus PrireniaParameter.
        /// Returns null when no row is found. If more than one row matches, only the first row read
        /// is returned.
        /// </summary>
        public ParseParameterMapping ParseParameterMappingGet(Guid dropFolderConfigId, string prireniaParameter)
        {
            ParseParameterMapping parameter = null;
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT " +
                        " [DropFolderConfigId] " +
                        ",[PrireniaParameter] " +
                        ",[ParseParameter] " +
                    "FROM [ParseParameterMapping] " +
                    "WHERE DropFolderConfigId = @DropFolderConfigId " +
                    "AND PrireniaParameter = @PrireniaParameter " +
                    " "
                    , cn);

                // Bound as Guid text so it matches ids written by
                // getParseParameterMappingAllSqlParameters.
                cmd.Parameters.AddWithValue("@DropFolderConfigId", dropFolderConfigId.ToString());
                cmd.Parameters.AddWithValue("@PrireniaParameter", prireniaParameter);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        parameter = getParseParameterMappingFromSqlReaderRow(reader);
                    }
                }
            }

            return parameter;
        }

        /// <summary>
        /// Adds one mapping row from the three bound values. No existence check runs first, so
        /// whether a second row with the same config id and PrireniaParameter is refused depends on
        /// the table's own constraints.
        /// </summary>
        public void ParseParameterMappingInsert(ParseParameterMapping parseParameterMapping)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "INSERT INTO ParseParameterMapping ( " +
                        " DropFolderConfigId " +
                        ",PrireniaParameter " +
                        ",ParseParameter " +
                    ") VALUES ( " +
                        " @DropFolderConfigId " +
                        ",@PrireniaParameter " +
                        ",@ParseParameter " +
                    ") " +
                    " "
                    , cn);

                getParseParameterMappingAllSqlParameters(parseParameterMapping, cmd);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Finds the row by config id plus PrireniaParameter and writes those same two values back,
        /// so in effect only ParseParameter changes. A mapping's key cannot be renamed through this
        /// method. When no row matches, nothing is written and no error is raised.
        /// </summary>
        public void ParseParameterMappingUpdate(ParseParameterMapping parseParameterMapping)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE ParseParameterMapping SET " +
                        " DropFolderConfigId = @DropFolderConfigId " +
                        ",PrireniaParameter = @PrireniaParameter " +
                        ",ParseParameter = @ParseParameter " +

                    "WHERE DropFolderConfigId = @DropFolderConfigId " +
                    "AND PrireniaParameter = @PrireniaParameter " +
                    " "

                    , cn);

                getParseParameterMappingAllSqlParameters(parseParameterMapping, cmd);

                cmd.ExecuteNonQuery();
            }
        }
        public void ParseParameterMappingDelete(ParseParameterMapping parseParameterMapping)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "DELETE FROM ParseParameterMapping " +
                    "WHERE DropFolderConfigId = @DropFolderConfigId " +
                    "AND PrireniaParameter = @PrireniaParameter " +
                    " "

                    , cn);

                getParseParameterMappingAllSqlParameters(parseParameterMapping, cmd);

                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Turns the current row into a mapping and skips NULL columns, which keeps the new
        /// object's defaults. Every SELECT in this region returns all three columns that this
        /// method reads.
        /// </summary>
        private ParseParameterMapping getParseParameterMappingFromSqlReaderRow(SQLiteDataReader reader)
        {
            ParseParameterMapping parseParameterMapping = new ParseParameterMapping();

            if (reader["DropFolderConfigId"] != DBNull.Value) parseParameterMapping.DropFolderConfigId = Guid.Parse(reader["DropFolderConfigId"].ToString());
            if (reader["PrireniaParameter"] != DBNull.Value) parseParameterMapping.PrireniaParameter = reader["PrireniaParameter"].ToString();
            if (reader["ParseParameter"] != DBNull.Value) parseParameterMapping.ParseParameter = reader["ParseParameter"].ToString();

            return parseParameterMapping;
        }
        /// <summary>
        /// Binds the three mapping columns under the names that Insert, Update and Delete use. The
        /// config id goes in as Guid text so it compares equal to ids bound by the lookups above.
        /// </summary>
        private void getParseParameterMappingAllSqlParameters(ParseParameterMapping parseParameterMapping, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@DropFolderConfigId", parseParameterMapping.DropFolderConfigId.ToString());
            // A null PrireniaParameter is bound as DB NULL. In SQL, "= NULL" is never true, so Get,
            // Update and Delete match no row for a null key.
            cmd.Parameters.AddWithValue("@PrireniaParameter", (object)parseParameterMapping.PrireniaParameter ?? DBNull.Value);
            // ParseParameter is not part of the key. Only Insert and Update place it in their SQL.
            cmd.Parameters.AddWithValue("@ParseParameter", (object)parseParameterMapping.ParseParameter ?? DBNull.Value);
        }
        #endregion

        #region Process table 
        /// <summary>
        /// Returns one Process of processType that nodeName holds with Status 0, or null when there
        /// is none. ProcessClaim sets exactly NodeClaim to the node and Status to 0, so calling
        /// ProcessClaim and then this method returns the row just claimed. LIMIT 1 without ORDER BY
        /// leaves the choice unspecified when the node holds several such rows.
        /// </summary>
        public CloudFaxToolkit.Common.DAL.Process ProcessGetTopFolder(ProcessType processType, string nodeName)
        {
            CloudFaxToolkit.Common.DAL.Process process = null;

            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT Id, "
                    + " [ProcessType] "
                    + ",[Arguments] "
                    + ",[IntervalSecs] "
                    + ",[LastCompletedUtc] "
                    + ",[NextStartUtc] "
                    + ",[NodeClaim] "
                    + ",[Status] "
                    + ",[StatusInfo] "
                    + "FROM [Process] "
                    + "WHERE ProcessType = @ProcessType "
                    + "AND NodeClaim = @NodeName "
                    + " AND Status = 0 "
                    + "LIMIT 1"
                    , cn);

                cmd.Parameters.AddWithValue("@ProcessType", processType);
                cmd.Parameters.AddWithValue("@NodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        process = getProcessFromSqlReaderRow(reader);
                    }
                }
            }

            return process;
        }

        /// <summary>
        /// Returns the Process whose Id text equals id.ToString(), or null when none exists.
        /// ProcessUpdate and ProcessDelete match rows on this same Id.
        /// </summary>
        public CloudFaxToolkit.Common.DAL.Process ProcessGetById(Guid id)
        {

            CloudFaxToolkit.Common.DAL.Process process = null;

            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {

                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT Id, "
                    + " [ProcessType] "
                    + ",[Arguments] "
                    + ",[IntervalSecs] "
                    + ",[LastCompletedUtc] "
                    + ",[NextStartUtc] "
                    + ",[NodeClaim] "
                    + ",[Status] "
                    + ",[StatusInfo] "
                    + "FROM [Process] "
                    + "WHERE Id = @Id "
                    , cn);

                cmd.Parameters.AddWithValue("@Id", id.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        process = getProcessFromSqlReaderRow(reader);
                    }
                }

            }

            return process;
        }

        /// <summary>
        /// Returns every row of processType whatever its claim or status. The list is empty when no
        /// row matches.
        /// </summary>
        public List<CloudFaxToolkit.Common.DAL.Process> ProcessGetByType(ProcessType processType)
        {
            var processes = new List<CloudFaxToolkit.Common.DAL.Process>();

            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT Id "
                    + " ,[ProcessType] "
                    + ",[Arguments] "
                    + ",[IntervalSecs] "
                    + ",[LastCompletedUtc] "
                    + ",[NextStartUtc] "
                    + ",[NodeClaim] "
                    + ",[Status] "
                    + ",[StatusInfo] "
                    + "FROM [Process] "
                    + "WHERE ProcessType = @ProcessType "
                    + " "
                    , cn);

                cmd.Parameters.AddWithValue("@ProcessType", processType);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        processes.Add(getProcessFromSqlReaderRow(reader));
                    }
                }
            }

            return processes;
        }

        /// <summary>
        /// Returns every Process row with no filter, in the order SQLite yields them.
        /// </summary>
        public List<CloudFaxToolkit.Common.DAL.Process> ProcessGetAll()
        {
            var processes = new List<CloudFaxToolkit.Common.DAL.Process>();

            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT [Id] "
                    + ",[ProcessType] "
                    + ",[Arguments] "
                    + ",[IntervalSecs] "
                    + ",[LastCompletedUtc] "
                    + ",[NextStartUtc] "
                    + ",[NodeClaim] "
                    + ",[Status] "
                    + ",[StatusInfo] "
                    + "FROM Process "
                    , cn);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        processes.Add(getProcessFromSqlReaderRow(reader));
                    }
                }
            }

            return processes;
        }

        /// <summary>
        /// Claims at most one due row of processType for nodeName and reports nothing back. The
        /// caller learns what it got through ProcessGetTopFolder. Choosing the row and marking it
        /// happen in one UPDATE, so SQLite's write lock covers both steps and two nodes calling at
        /// once cannot take the same row. Example: row A is unclaimed with a null NextStartUtc, and
        /// row B is unclaimed with a future NextStartUtc. Only A qualifies. After the call A holds
        /// NodeClaim = nodeName and Status = 0, and an immediate second call claims nothing.
        /// </summary>
        public void ProcessClaim(ProcessType processType, string nodeName)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // A null NextStartUtc counts as due. DATETIME('now') is SQLite's current UTC time
                // as 'YYYY-MM-DD HH:MM:SS' text, so the < test orders correctly only when
                // NextStartUtc is stored in a form that compares against that text. The NOT EXISTS
                // guard checks ProcessType 1 whatever processType is. While nodeName holds any
                // type 1 row, the inner SELECT yields nothing, id is compared with NULL, and no
                // row is updated.
                SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE Process "
                    + " SET NodeClaim = @NodeName "
                    + " ,Status = 0 "
                    + " WHERE id = (SELECT id from Process WHERE NodeClaim is null "
                    + " AND (NextStartUtc < DATETIME('now') OR NextStartUtc is null) "
                    + " AND ProcessType = @ProcessType "
                    + " AND NOT EXISTS ( SELECT * FROM Process WHERE ProcessType = 1 AND NodeClaim = @NodeName) LIMIT 1 ) "
                    , cn);

                cmd.Parameters.AddWithValue("@ProcessType", processType);
                cmd.Parameters.AddWithValue("@NodeName", nodeName);

                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Rewrites all nine columns of the row whose Id matches, including NodeClaim and Status.
        /// The process object must therefore carry current values for every field, because defaults
        /// would overwrite stored data. Id is set to itself, so this method cannot change a row's
        /// Id. When no row matches, nothing is written.
        /// </summary>
        public void ProcessUpdate(CloudFaxToolkit.Common.DAL.Process process)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // The tab before ,NodeClaim is ordinary whitespace to SQLite. The missing space
                // after @ProcessType and after @NextStartUtc does no harm, because a comma follows
                // each one.
                SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE Process SET "
                    + " Id = @Id "
                    + ",ProcessType = @ProcessType"
                    + ",Arguments = @Arguments "
                    + ",IntervalSecs = @IntervalSecs "
                    + ",LastCompletedUtc = @LastCompletedUtc "
                    + ",NextStartUtc = @NextStartUtc"
                    + "	,NodeClaim = @NodeClaim "
                    + ",Status = @Status "
                    + ",StatusInfo = @StatusInfo "

                    + "WHERE Id = @Id "
                    , cn);

                // The statement uses nine parameter names, so getProcessAllSqlParameters must bind
                // every one of them.
                getProcessAllSqlParameters(process, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts a row with process.Id exactly as given. No Id is generated here, so the caller
        /// sets it beforehand.
        /// </summary>
        public void ProcessInsert(CloudFaxToolkit.Common.DAL.Process process)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "INSERT INTO Process ( "
                    + " Id "
                    + ",ProcessType "
                    + ",Arguments "
                    + ",IntervalSecs "
                    + ",LastCompletedUtc "
                    + ",NextStartUtc "
                    + ",NodeClaim "
                    + ",Status "
                    + ",StatusInfo "
                    + ") VALUES ( "
                    + " @Id "
                    + ",@ProcessType "
                    + ",@Arguments "
                    + ",@IntervalSecs "
                    + ",@LastCompletedUtc "
                    + ",@NextStartUtc "
                    + ",@NodeClaim "
                    + ",@Status "
                    + ",@StatusInfo "
                    + ") "
                    + " "
                    , cn);

                // The insert and ProcessUpdate share one binder, so a column added to one
                // statement has to be bound there for both.
                getProcessAllSqlParameters(process, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the row whose Id text equals id.ToString(). If none matches, nothing happens and
        /// no error is raised.
        /// </summary>
        public void ProcessDelete(Guid id)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "DELETE FROM Process WHERE Id = @Id"
                    , cn);

                cmd.Parameters.AddWithValue("@Id", id.ToString());

                cmd.ExecuteNonQuery();
            }
        }

        #endregion


    }
}
