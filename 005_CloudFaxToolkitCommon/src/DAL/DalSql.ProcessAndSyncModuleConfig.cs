/*
 * Moves several kinds of records between SQL Server stored procedures and objects: parse parameter
 * mappings, scheduled process rows, and module and global configs kept as XML, plus a parameter
 * builder for drop folder configs. Each public method opens its own SqlConnection in a using
 * block, builds a stored-procedure SqlCommand, fills parameters directly or through a private
 * helper shared by that type's write paths, then runs a reader or a non-query. Reads turn rows
 * into objects through a per-type row mapper, and single-item reads take only the first row and
 * return null when none comes back. The AllowedSenderSync, UserSync and Global configs go through
 * the shared ConfigXml procedures, where the ConfigType parameter picks the document. Calls share
 * only the connectionString field, and no connection outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Serialization;


namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        /// <summary>
        /// Reconsile config object properties with all params for inser/update procedures.
        /// </summary>
        private DropFolderConfig getDropFolderConfigAllSqlParameters(DropFolderConfig config, SqlCommand cmd)
        {
            DropFolderConfig obj = new DropFolderConfig();
            // Adds one typed parameter per config field to cmd without running it. The procedure
            // that cmd names must declare every name added here, because SQL Server rejects a call
            // that carries a parameter the procedure does not have.
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = config.Id;

            // A parameter whose Value is null is not sent, so the procedure would use its default
            // or fail for a missing argument. The ?? DBNull.Value sends an explicit SQL NULL
            // instead, and the object cast lets ?? mix a string with DBNull. With size 255, at
            // most 255 characters of the text are sent.
            cmd.Parameters.Add("@Description", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.Description) ?? DBNull.Value;

            cmd.Parameters.Add("@Enabled", System.Data.SqlDbType.Bit).Value = config.Enabled;
            // Enums go as their int values, so the stored numbers depend on the enum's member
            // values. Changing those values changes the meaning of rows already saved.
            cmd.Parameters.Add("@ProcessorType", System.Data.SqlDbType.Int).Value = (int)config.ProcessorType;
            cmd.Parameters.Add("@GetResult", System.Data.SqlDbType.Bit).Value = config.GetResult;
            cmd.Parameters.Add("@CreateNotificationFile", System.Data.SqlDbType.Bit).Value = config.CreateNotificationFile;

            cmd.Parameters.Add("@ExecuteString", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.ExecuteString) ?? DBNull.Value; ;

            // FilePattern has a size of 50, so only the first 50 characters of a longer pattern
            // reach the procedure.
            cmd.Parameters.Add("@FilePattern", System.Data.SqlDbType.VarChar, 50).Value =
                ((object)config.FilePattern) ?? DBNull.Value;

            // Value-type fields such as this need no null handling and are always sent as they
            // are.
            cmd.Parameters.Add("@ClaimSleepMSecs", System.Data.SqlDbType.Int).Value = config.ClaimSleepMSecs;
            cmd.Parameters.Add("@CoversheetSourceType", System.Data.SqlDbType.Int).Value = (int)config.CoversheetSourceType;
            cmd.Parameters.Add("@CoversheetParamSourceType", System.Data.SqlDbType.Int).Value = (int)config.CoversheetParamSourceType;
            cmd.Parameters.Add("@ProductSourceType", System.Data.SqlDbType.Int).Value = (int)config.ProductSourceType;
            cmd.Parameters.Add("@FaxParamSourceType", System.Data.SqlDbType.Int).Value = (int)config.FaxParamSourceType;
            cmd.Parameters.Add("@WfUserSourceType", System.Data.SqlDbType.Int).Value = (int)config.WfUserSourceType;
            cmd.Parameters.Add("@ProductConfigMapField", System.Data.SqlDbType.Int).Value = (int)config.ProductConfigMapField;
            cmd.Parameters.Add("@LoginConfigMapField", System.Data.SqlDbType.Int).Value = (int)config.LoginConfigMapField;
            // Only the Id of FaxConfig is sent, so config.FaxConfig must not be null. A null
            // FaxConfig throws NullReferenceException before any parameter after this one is
            // added.
            cmd.Parameters.Add("@FaxConfigId", System.Data.SqlDbType.UniqueIdentifier).Value = config.FaxConfig.Id;

            cmd.Parameters.Add("@NotificationSuccessTemplatePath", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.NotificationSuccessTemplatePath) ?? DBNull.Value;

            cmd.Parameters.Add("@NotificationFailureTemplatePath", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.NotificationFailureTemplatePath) ?? DBNull.Value;

            cmd.Parameters.Add("@PrintResultDefaultPrinter", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.PrintResultDefaultPrinter) ?? DBNull.Value; ;

            cmd.Parameters.Add("@PrintResultTemplate", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.PrintResultTemplate) ?? DBNull.Value; ;

            cmd.Parameters.Add("@PrintResult", System.Data.SqlDbType.Bit).Value = config.PrintResult;
            cmd.Parameters.Add("@PrintResultToSourceMfp", System.Data.SqlDbType.Bit).Value = config.PrintResultToSourceMfp;

            // Each of the five folder objects (DropPath, TempPath, SuccessPath, FailedPath,
            // NotificationPath) must be non-null. Their FullPath may be null and then goes as SQL
            // NULL, while PurgeActive and PurgeFileAgeSecs are sent without null handling.
            cmd.Parameters.Add("@DropFolderFullPath", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.DropPath.FullPath) ?? DBNull.Value;
            cmd.Parameters.Add("@DropFolderPurgeActive", System.Data.SqlDbType.Bit).Value = config.DropPath.PurgeActive;
            cmd.Parameters.Add("@DropFolderPurgeFileAgeSecs", System.Data.SqlDbType.Int).Value = config.DropPath.PurgeFileAgeSecs;

            cmd.Parameters.Add("@TempFolderFullPath", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.TempPath.FullPath) ?? DBNull.Value;
            cmd.Parameters.Add("@TempFolderPurgeActive", System.Data.SqlDbType.Bit).Value = config.TempPath.PurgeActive;
            cmd.Parameters.Add("@TempFolderPurgeFileAgeSecs", System.Data.SqlDbType.Int).Value = config.TempPath.PurgeFileAgeSecs;

            cmd.Parameters.Add("@SuccessFolderFullPath", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.SuccessPath.FullPath) ?? DBNull.Value;
            cmd.Parameters.Add("@SuccessFolderPurgeActive", System.Data.SqlDbType.Bit).Value = config.SuccessPath.PurgeActive;
            cmd.Parameters.Add("@SuccessFolderPurgeFileAgeSecs", System.Data.SqlDbType.Int).Value = config.SuccessPath.PurgeFileAgeSecs;

            cmd.Parameters.Add("@FailFolderFullPath", System.Data.SqlDbType.VarChar, 255).Value =
               ((object)config.FailedPath.FullPath) ?? DBNull.Value;
            cmd.Parameters.Add("@FailFolderPurgeActive", System.Data.SqlDbType.Bit).Value = config.FailedPath.PurgeActive;
            cmd.Parameters.Add("@FailFolderPurgeFileAgeSecs", System.Data.SqlDbType.Int).Value = config.FailedPath.PurgeFileAgeSecs;

            cmd.Parameters.Add("@NotificationFolderFullPath", System.Data.SqlDbType.VarChar, 255).Value =
                ((object)config.NotificationPath.FullPath) ?? DBNull.Value;
            cmd.Parameters.Add("@NotificationFolderPurgeActive", System.Data.SqlDbType.Bit).Value = config.NotificationPath.PurgeActive;
            cmd.Parameters.Add("@NotificationFolderPurgeFileAgeSecs", System.Data.SqlDbType.Int).Value = config.NotificationPath.PurgeFileAgeSecs;

            // CoversheetNewline shares the 50-character size limit of FilePattern.
            cmd.Parameters.Add("@CoversheetNewline", System.Data.SqlDbType.VarChar, 50).Value = ((object)config.CoversheetNewline) ?? DBNull.Value;

            cmd.Parameters.Add("@FeedbackEmailSourceType", SqlDbType.Int).Value = config.FeedbackEmailSourceType;
            cmd.Parameters.Add("@UseEmailFromAddrForFeedback", SqlDbType.Bit).Value = config.UseEmailFromAddrForFeedback;

            return obj;
        }

        /// <summary>
        /// Return a list of all config settings that are mapped to a drop folder config.
        /// </summary>
        public List<ParseParameterMapping> ParseParameterMappingGetByDropFolderConfigId(Guid id)
        {
            // The list starts empty, so a config id with no mappings yields an empty list rather
            // than null.
            List<ParseParameterMapping> list = new List<ParseParameterMapping>();

            // The using block closes the connection when the loop ends or throws. Each call
            // therefore takes a connection from the SqlClient pool and holds none between calls.
            using (var conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                // Every row must carry DropFolderConfigId, PrireniaParameter and ParseParameter
                // columns. The row mapper reads each of them by name and throws
                // IndexOutOfRangeException if one is absent.
                var cmd = new SqlCommand("ParseParameterMappingGetByDropFolderConfigId", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@DropFolderConfigId", SqlDbType.UniqueIdentifier).Value = id;

                using (var reader = cmd.ExecuteReader())
                {
                    // One mapping is added per row, in the order the procedure returns the rows.
                    while (reader.Read())
                    {
                        var mapping = getParseParameterMappingFromSqlReaderRow(reader);                        
                        list.Add(mapping);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Return a config setting that is mapped to a drop folder config.
        /// </summary>
        public ParseParameterMapping ParseParameterMappingGet(Guid dropFolderConfigId, string prireniaParameter)
        {
            // This stays null when no row matches, which lets a caller tell a missing mapping
            // apart from one with empty fields.
            ParseParameterMapping mapping = null;

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ParseParameterMappingGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@DropFolderConfigId", SqlDbType.UniqueIdentifier).Value = dropFolderConfigId;
                // Unlike the write helper, this line has no DBNull mapping. A null
                // prireniaParameter leaves Value null, so the parameter is not sent and the
                // procedure falls back to its default.
                cmd.Parameters.Add("@PrireniaParameter", SqlDbType.VarChar, 255).Value = prireniaParameter;

                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first row is read. Any further rows for the same pair are ignored.
                    if (reader.Read())
                    {
                        mapping = getParseParameterMappingFromSqlReaderRow(reader);
                    }
                }
            }

            return mapping;
        }

        /// <summary>
        /// Insert ParseParameterMapping object into database.
        /// </summary>
        public void ParseParameterMappingInsert(ParseParameterMapping parseParameterMapping)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // Insert, update and delete all fill parameters through the same helper. Each of
                // the three procedures must therefore accept @DropFolderConfigId,
                // @PrireniaParameter and @ParseParameter.
                var cmd = new SqlCommand("ParseParameterMappingInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getParseParameterMappingAllSqlParameters(parseParameterMapping, cmd);                
                // The affected-row count returned here is not examined. Errors raised inside the
                // procedure reach the caller as SqlException.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Update ParseParameterMappings object on database.
        /// </summary>
        public void ParseParameterMappingUpdate(ParseParameterMapping parseParameterMapping)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ParseParameterMappingUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // An update that matches no row finishes without error, since the row count is not
                // checked.
                getParseParameterMappingAllSqlParameters(parseParameterMapping, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete ParseParameterMappings object from database.
        /// </summary>
        public void ParseParameterMappingDelete(ParseParameterMapping parseParameterMapping)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                var cmd = new SqlCommand("ParseParameterMappingDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Delete sends all three fields rather than only the key, so the procedure decides
                // which of them pick the row to remove.
                getParseParameterMappingAllSqlParameters(parseParameterMapping, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Set ParseParameterMapping object from SQL reader row.
        /// </summary>
        private ParseParameterMapping getParseParameterMappingFromSqlReaderRow(SqlDataReader reader)
        {
            ParseParameterMapping mapping = new ParseParameterMapping();

            // Each column is checked for DBNull first; a NULL column leaves the property as a new
            // ParseParameterMapping has it. The Guid is parsed from its string form, which for a
            // uniqueidentifier column is the standard format Guid.Parse accepts.
            if (reader["DropFolderConfigId"] != DBNull.Value) mapping.DropFolderConfigId = Guid.Parse(reader["DropFolderConfigId"].ToString());
            if (reader["PrireniaParameter"] != DBNull.Value) mapping.PrireniaParameter = reader["PrireniaParameter"].ToString();
            if (reader["ParseParameter"] != DBNull.Value) mapping.ParseParameter = reader["ParseParameter"].ToString();

            return mapping;
        }

        /// <summary>
        /// Set all standard parmeter strings.
        /// </summary>
        private void getParseParameterMappingAllSqlParameters(ParseParameterMapping parseParameterMapping, SqlCommand cmd)
        {
            // DropFolderConfigId is a Guid value with no null mapping, so whatever the object
            // holds is sent.
            cmd.Parameters.Add("@DropFolderConfigId", SqlDbType.UniqueIdentifier).Value = parseParameterMapping.DropFolderConfigId;
            // Both text fields map null to SQL NULL and are capped at 255 characters, the same
            // size ParseParameterMappingGet uses for @PrireniaParameter.
            cmd.Parameters.Add("@PrireniaParameter", SqlDbType.VarChar, 255).Value = ((object)parseParameterMapping.PrireniaParameter) ?? DBNull.Value;
            cmd.Parameters.Add("@ParseParameter", SqlDbType.VarChar, 255).Value = ((object)parseParameterMapping.ParseParameter) ?? DBNull.Value;
        }

        /// <summary>
        /// Return the top process of a type for a node.
        /// </summary>
        public Process ProcessGetTopFolder(ProcessType processType, string nodeName)
        {
            // This stays null when the procedure returns no row for this type and node.
            Process process = null;

            using (var conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessGetTopFolder", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@ProcessType", SqlDbType.Int).Value = processType;
                // The size 50 matches @NodeName in ProcessClaim and @NodeClaim in the Process
                // parameters. A longer node name is cut to its first 50 characters in all three
                // places.
                cmd.Parameters.Add("@NodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (var reader = cmd.ExecuteReader())
                {
                    // Which row counts as the top one is decided by the procedure's ordering. This
                    // code takes whichever row comes first.
                    if (reader.Read())
                    {
                        process = getProcessFromSqlReaderRow(reader);
                    }
                }
            }

            return process;
        }

        /// <summary>
        /// Return a process object by ID.
        /// </summary>
        public Process ProcessGetById(Guid id)
        {
            // This is null when no process has this id.
            Process process = null;

            using (var conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessGetById", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first row is mapped. An id is expected to match at most one
                        // row.
                        process = getProcessFromSqlReaderRow(reader);
                    }
                }
            }

            return process;
        }

        /// <summary>
        /// Return a list of Processes by type.
        /// </summary>
        public List<Process> ProcessGetByType(ProcessType processType)
        {
            // The list starts empty, so a type with no processes gives an empty list, not null.
            List<Process> list = new List<Process>();

            using (var conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessGetByType", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@ProcessType", SqlDbType.Int).Value = processType;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row is mapped independently; one bad row throws and discards the
                        // partly built list.
                        list.Add(getProcessFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Return a list of Process objects.
        /// </summary>
        public List<Process> ProcessGetAll()
        {
            // This has the same shape as ProcessGetByType but sends no parameters, so the
            // procedure alone decides which rows count as all.
            List<Process> list = new List<Process>();

            using (var conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessGetAll", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getProcessFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Claim processes of a type for a node.
        /// </summary>
        public void ProcessClaim(ProcessType processType, string nodeName)
        {
            using (var conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessClaim", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@ProcessType", SqlDbType.Int).Value = processType;
                // Both values go to the procedure as given. Nothing comes back, so whether any
                // process was claimed can only be seen through later reads such as
                // ProcessGetTopFolder.
                cmd.Parameters.Add("@NodeName", SqlDbType.VarChar, 50).Value = nodeName;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Update a process record.
        /// </summary>
        public void ProcessUpdate(Process process)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // All nine fields are sent, so a null NextStartUtc, LastCompletedUtc, NodeClaim or
                // StatusInfo on the object reaches the procedure as SQL NULL.
                getProcessAllSqlParameters(process, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Insert a new process record.
        /// </summary>
        public void ProcessInsert(Process process)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                
                // The new row's Id is whatever is already set on process. Nothing here generates
                // one, so the caller must assign it before inserting.
                getProcessAllSqlParameters(process, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete the process record.
        /// </summary>
        public void ProcessDelete(Guid id)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ProcessDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Delete is keyed on the id alone, unlike update and insert, which send every
                // field.
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Set Process object from SQL reader row.
        /// </summary>
        private Process getProcessFromSqlReaderRow(SqlDataReader reader)
        {
            // Properties whose column is NULL keep the values a new Process has.
            Process process = new Process();

            if (reader["Id"] != DBNull.Value) process.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Arguments"] != DBNull.Value) process.Arguments = reader["Arguments"].ToString();
            // Unboxing to an enum works only when the column arrives as a boxed int, so
            // ProcessType and Status must be SQL int columns. A smallint or bigint column would
            // throw InvalidCastException here.
            if (reader["ProcessType"] != DBNull.Value) process.ProcessType = (ProcessType)reader["ProcessType"];
            // The same unboxing rule applies: IntervalSecs must come back as an int column.
            if (reader["IntervalSecs"] != DBNull.Value) process.IntervalSecs = (int)reader["IntervalSecs"];
            // A boxed DateTime unboxes directly to DateTime?. The value is taken as stored, and
            // its Kind is Unspecified as SqlDataReader returns it, even though the name says UTC.
            if (reader["NextStartUtc"] != DBNull.Value) process.NextStartUtc = (DateTime?)reader["NextStartUtc"];
            if (reader["LastCompletedUtc"] != DBNull.Value) process.LastCompletedUtc = (DateTime?)reader["LastCompletedUtc"];
            // NodeClaim is the node name that ProcessClaim and ProcessGetTopFolder pass as
            // @NodeName, read back as text.
            if (reader["NodeClaim"] != DBNull.Value) process.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["Status"] != DBNull.Value) process.Status = (ProcessStatus)reader["Status"];
            if (reader["StatusInfo"] != DBNull.Value) process.StatusInfo = reader["StatusInfo"].ToString();

            return process;
        }

        /// <summary>
        /// Set all Process parameters.
        /// </summary>
        private void getProcessAllSqlParameters(Process process, SqlCommand cmd)
        {
            // This is the shared parameter set for ProcessUpdate and ProcessInsert, so both
            // procedures must declare all nine names.
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = process.Id;
            // Arguments is sent as an Xml parameter. A non-null string must therefore be
            // well-formed XML, or SQL Server fails the call while converting it.
            cmd.Parameters.Add("@Arguments", System.Data.SqlDbType.Xml).Value = ((object)process.Arguments) ?? DBNull.Value;
            cmd.Parameters.Add("@ProcessType", SqlDbType.Int).Value =(int)process.ProcessType;
            cmd.Parameters.Add("@IntervalSecs", System.Data.SqlDbType.Int).Value = (int)process.IntervalSecs;
            // A DateTime? with no value boxes to null, which ?? turns into DBNull. A set value
            // boxes to a plain DateTime.
            cmd.Parameters.Add("@NextStartUtc", SqlDbType.DateTime).Value = ((object)process.NextStartUtc) ?? DBNull.Value;
            cmd.Parameters.Add("@LastCompletedUtc", SqlDbType.DateTime).Value = ((object)process.LastCompletedUtc) ?? DBNull.Value;
            cmd.Parameters.Add("@NodeClaim", SqlDbType.VarChar, 50).Value = ((object)process.NodeClaim) ?? DBNull.Value;
            // Status is stored as the enum's int value and read back by the unboxing cast in the
            // row mapper.
            cmd.Parameters.Add("@Status", System.Data.SqlDbType.Int).Value = (int)process.Status;
            cmd.Parameters.Add("@StatusInfo", System.Data.SqlDbType.VarChar, 255).Value = ((object)process.StatusInfo) ?? DBNull.Value;
        }

        /// <summary>
        /// Get AllowedSenderSyncModuleConfig object from database.
        /// </summary>
        public AllowedSenderSyncModuleConfig AllowedSenderSyncModuleConfigGet()
        {
            AllowedSenderSyncModuleConfig config = null;

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // The module configs share the ConfigXml procedures, and @ConfigType alone selects
                // the stored document to read.
                var cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.AllowedSenderSync;

                using (var reader = cmd.ExecuteReader())
                {
                    // No row leaves config null. A row whose ConfigXml is NULL instead yields a
                    // new default AllowedSenderSyncModuleConfig from the row mapper.
                    if (reader.Read())
                    {
                        config = getAllowedSenderSyncModuleConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return config;
        }

        /// <summary>
        /// Insert AllowedSenderSyncModuleConfig object into database.
        /// This inserts a new serialized XML instance into the db.
        /// </summary>
        public void AllowedSenderSyncModuleConfigInsert(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The helper adds both @ConfigXml and @ConfigType, so no other parameters are
                // needed before executing.
                getAllowedSenderSyncModuleConfigAllSqlParameters(allowedSenderSyncModuleConfig, cmd);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Update AllowedSenderSyncModuleConfig object in database.
        /// This replaces the serialized XML in the database.
        /// </summary>
        public void AllowedSenderSyncModuleConfigUpdate(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Update uses the same helper as insert. The whole serialized document replaces
                // the stored one, not individual fields.
                getAllowedSenderSyncModuleConfigAllSqlParameters(allowedSenderSyncModuleConfig, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete AllowedSenderSyncModuleConfig object from database.
        /// </summary>
        public void AllowedSenderSyncModuleConfigDelete()
        {
            
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                                
                var cmd = new SqlCommand("ConfigXmlDelete", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                // Delete sends only @ConfigType, so it targets the AllowedSenderSync document with
                // no reference to its content.
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.AllowedSenderSync;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Set AllowedSenderSyncModuleConfig object from SQL reader row.
        /// </summary>
        private AllowedSenderSyncModuleConfig getAllowedSenderSyncModuleConfigFromSqlReaderRow(SqlDataReader reader)
        {
            AllowedSenderSyncModuleConfig config = new AllowedSenderSyncModuleConfig();

            // A NULL column skips deserialization and returns the default-constructed instance
            // created above.
            if (reader["ConfigXml"] != System.DBNull.Value)
            {
                // Deserialize throws InvalidOperationException when the stored XML does not match
                // this type's serialized shape, and the exception propagates out of the Get.
                XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(AllowedSenderSyncModuleConfig));
                config = (AllowedSenderSyncModuleConfig)s.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }

        /// <summary>
        /// Set all standard parmeter strings.
        /// </summary>
        private void getAllowedSenderSyncModuleConfigAllSqlParameters(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig, SqlCommand cmd)
        {
            // A null config is stored as SQL NULL. Reading that back through the Get gives a
            // default instance rather than null, so null does not survive a round trip.
            if (allowedSenderSyncModuleConfig == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = System.DBNull.Value;
            else
            {
                StringWriter sw = new StringWriter();
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AllowedSenderSyncModuleConfig));
                // The full serializer output, XML declaration included, becomes the parameter
                // text.
                serializer.Serialize(sw, allowedSenderSyncModuleConfig);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }

            // With a stored-procedure command, parameters bind by name, so adding @ConfigType
            // after @ConfigXml does not affect the call.
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.AllowedSenderSync;
        }

        /// <summary>
        /// Get UserSyncModuleConfig object from database.
        /// </summary>
        public UserSyncModuleConfig UserSyncModuleConfigGet()
        {
            UserSyncModuleConfig config = null;

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // This is the same procedure as the AllowedSenderSync read, with the UserSync
                // config type selecting a different document.
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.UserSync;

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // As with the other module config, no row gives null, while a NULL
                        // ConfigXml gives a default UserSyncModuleConfig.
                        config = getUserSyncModuleConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return config;
        }

        /// <summary>
        /// Insert UserSyncModuleConfig object into database.
        /// This inserts a new serialized XML instance into the db.
        /// </summary>
        public void UserSyncModuleConfigInsert(UserSyncModuleConfig userSyncModuleConfig)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The helper supplies @ConfigXml and @ConfigType, so this insert writes a UserSync
                // document through the shared ConfigXmlInsert procedure.
                getUserSyncModuleConfigAllSqlParameters(userSyncModuleConfig, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Update UserSyncModuleConfig object in database.
        /// This replaces the serialized XML in the database.
        /// </summary>
        public void UserSyncModuleConfigUpdate(UserSyncModuleConfig userSyncModuleConfig)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The whole UserSync document is reserialized and sent, replacing what is stored
                // under this config type.
                getUserSyncModuleConfigAllSqlParameters(userSyncModuleConfig, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete UserSyncModuleConfig object from database.
        /// </summary>
        public void UserSyncModuleConfigDelete()
        {

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlDelete", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                // Only the UserSync config type is sent, so the other stored config documents are
                // untouched by this call.
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.UserSync;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Set UserSyncModuleConfig object from SQL reader row.
        /// </summary>
        private UserSyncModuleConfig getUserSyncModuleConfigFromSqlReaderRow(SqlDataReader reader)
        {
            UserSyncModuleConfig config = new UserSyncModuleConfig();

            // Deserialization runs only for a non-NULL column, and a document that does not fit
            // the type throws out of the Get.
            if (reader["ConfigXml"] != System.DBNull.Value)
            {
                XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(UserSyncModuleConfig));
                config = (UserSyncModuleConfig)s.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }

        /// <summary>
        /// Set all standard parmeter strings.
        /// </summary>
        private void getUserSyncModuleConfigAllSqlParameters(UserSyncModuleConfig userSyncModuleConfig, SqlCommand cmd)
        {
            // A null config goes as SQL NULL, which the Get later turns into a default instance.
            if (userSyncModuleConfig == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = System.DBNull.Value;
            else
            {
                // The config is serialized to a string with XmlSerializer and sent in the
                // Xml-typed parameter.
                StringWriter sw = new StringWriter();
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(UserSyncModuleConfig));
                serializer.Serialize(sw, userSyncModuleConfig);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }

            // This config type is what keeps the UserSync document apart from the others in the
            // shared procedures.
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.UserSync;
        }

        /// <summary>
        /// Returns Config object from SQL database.
        /// </summary>
        public Config ConfigGet()
        {
            Config config = null;

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The Global config type selects the application-wide document from the same store
                // the module configs use.
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ConfigType.Global;

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first row is mapped. An empty result leaves config null for the
                        // caller to handle.
                        config = getConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return config;
        }

        /// <summary>
        /// Insert Config object into database.
        /// This inserts a new serialized XML instance into the db.
        /// </summary>
        public void ConfigInsert(Config config)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();

                var cmd = new SqlCommand("ConfigXmlInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // This uses the same ConfigXmlInsert procedure as the module inserts, with its
                // parameters coming from getConfigAllSqlParameters before the non-query runs.
                getConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
