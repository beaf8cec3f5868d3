/*
 * Stores and loads three kinds of records in SQLite: outbound action configurations, outbound
 * action rows that link one outbound fax to one configuration, and inbound fax records. Each
 * public method opens its own connection from the class's connectionString, runs one parameterized
 * statement and disposes the connection when it returns, so no connection or transaction is shared
 * between calls. Each record kind has a private helper that binds an object's values to named
 * parameters and, for the two outbound kinds, another that rebuilds an object from a reader row.
 * Ids are stored as Guid text and nullable times as formatted text. Building an action row also
 * loads its linked fax and configuration by id. The inbound claim inserts a record only when no
 * record with the same WfApiId exists.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        /// <summary>
        /// Reads every row of OutboundActionConfig with no filter and no ORDER BY, so the list
        /// comes back in whatever order SQLite returns the rows. An empty table gives an empty
        /// list, never null.
        /// </summary>
        public List<OutboundActionConfig> OutboundActionConfigGetAll()
        {
            List<OutboundActionConfig> result = new List<OutboundActionConfig>();

            // The connection lives only for this call. Each method in this class creates and
            // disposes its own connection the same way.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                // Select the entire table
                string sqlStmt = @"SELECT [Id]
                                         ,[Enabled]
                                         ,[SourceType]
                                         ,[SourceId]
                                         ,[ActionType]
                                         ,[ActionInfo]
                                         ,[UseResultMetaData]
                                         ,[ResultMetaDataFileName]
                                         ,[ResultMetaDataFileExt]
                                         ,[ResultMetaDataFileNameFormat]
                                         ,[ResultMetaDataSuccessTemplate]
                                         ,[ResultMetaDataFailureTemplate]
                                         ,[UseFaxImage]
                                         ,[FaxImageFileName]
                                         ,[FaxImageFileNameFormat]
                                         ,[FaxImageFileType]
                                         ,[StartUtc]
                                         ,PrintToSourceMfp
                                         ,PrintPartialImage
                                         ,PartialPrintPageCount
                            FROM [OutboundActionConfig] ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);

                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // getOutboundActionConfigFromSqlReaderRow looks up columns by name, so
                        // this SELECT must keep all twenty columns that helper reads. If one is
                        // dropped, the lookup fails on the first row. The order of the columns in
                        // the SELECT does not matter.
                        OutboundActionConfig row = getOutboundActionConfigFromSqlReaderRow(reader);
                        result.Add(row);
                    }
                }

                
            }

            return result;
        }


        /// <summary>
        /// Returns the configurations attached to one source, matched on both source id and source
        /// type. If nothing matches, the list is empty.
        /// </summary>
        public List<OutboundActionConfig> OutboundActionConfigGetBySource(System.Guid sourceId, OutboundActionSourceType sourceType)
        {
            List<OutboundActionConfig> result = new List<OutboundActionConfig>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"SELECT [Id]
                                         ,[Enabled]
                                         ,[SourceType]
                                         ,[SourceId]
                                         ,[ActionType]
                                         ,[ActionInfo]
                                         ,[UseResultMetaData]
                                         ,[ResultMetaDataFileName]
                                         ,[ResultMetaDataFileExt]
                                         ,[ResultMetaDataFileNameFormat]
                                         ,[ResultMetaDataSuccessTemplate]
                                         ,[ResultMetaDataFailureTemplate]
                                         ,[UseFaxImage]
                                         ,[FaxImageFileName]
                                         ,[FaxImageFileNameFormat]
                                         ,[FaxImageFileType]
                                         ,[StartUtc]
                                         ,PrintToSourceMfp
                                         ,PrintPartialImage
                                         ,PartialPrintPageCount
                            FROM [OutboundActionConfig] 
                            WHERE SourceId = @SourceId
                            AND SourceType = @SourceType ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // The Guid is bound as the text from ToString(), which is the same form the
                // parameter helper writes. A match therefore depends on both sides producing the
                // same default hyphenated text.
                sqlCmd.Parameters.AddWithValue("@SourceId", sourceId.ToString());
                // The enum value is passed as is, the same way
                // getOutboundActionConfigAllSqlParameters binds SourceType when it writes, so the
                // stored value and the compared value come from the same kind of binding.
                sqlCmd.Parameters.AddWithValue("@SourceType", sourceType);


                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        OutboundActionConfig row = getOutboundActionConfigFromSqlReaderRow(reader);
                        result.Add(row);
                    }
                }


            }

            return result;
        }

        /// <summary>
        /// Loads one configuration by id. Returns null when no row matches.
        /// getOutboundActionFromSqlReaderRow passes that null on as the action's ActionConfig.
        /// </summary>
        public OutboundActionConfig OutboundActionConfigGetById(System.Guid id)
        {
            OutboundActionConfig result = null;

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"SELECT [Id]
                                         ,[Enabled]
                                         ,[SourceType]
                                         ,[SourceId]
                                         ,[ActionType]
                                         ,[ActionInfo]
                                         ,[UseResultMetaData]
                                         ,[ResultMetaDataFileName]
                                         ,[ResultMetaDataFileExt]
                                         ,[ResultMetaDataFileNameFormat]
                                         ,[ResultMetaDataSuccessTemplate]
                                         ,[ResultMetaDataFailureTemplate]
                                         ,[UseFaxImage]
                                         ,[FaxImageFileName]
                                         ,[FaxImageFileNameFormat]
                                         ,[FaxImageFileType]
                                         ,[StartUtc]
                                         ,PrintToSourceMfp
                                         ,PrintPartialImage
                                         ,PartialPrintPageCount
                            FROM [OutboundActionConfig] 
                            WHERE Id = @Id ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                sqlCmd.Parameters.AddWithValue("@Id", id.ToString());

                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    // Only the first row is read. Any later rows with the same Id would be
                    // ignored.
                    if (reader.Read())
                    {
                        result = getOutboundActionConfigFromSqlReaderRow(reader);
                    }
                }


            }

            return result;
        }

        /// <summary>
        /// Inserts a new row built from every property of the object. The Id comes from the object
        /// and is not generated here, so the caller must set it before the call.
        /// </summary>
        public void OutboundActionConfigInsert(OutboundActionConfig outboundActionConfig)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"INSERT INTO [OutboundActionConfig] (
                          [Id]
                         ,[Enabled]
                         ,[SourceType]
                         ,[SourceId]
                         ,[ActionType]
                         ,[ActionInfo]
                         ,[UseResultMetaData]
                         ,[ResultMetaDataFileName]
                         ,[ResultMetaDataFileExt]
                         ,[ResultMetaDataFileNameFormat]
                         ,[ResultMetaDataSuccessTemplate]
                         ,[ResultMetaDataFailureTemplate]
                         ,[UseFaxImage]
                         ,[FaxImageFileName]
                         ,[FaxImageFileNameFormat]
                         ,[FaxImageFileType]
                         ,[StartUtc]
                         ,PrintToSourceMfp
                         ,PrintPartialImage
                         ,PartialPrintPageCount
                    ) 
                    VALUES (
                          @Id
                         ,@Enabled
                         ,@SourceType
                         ,@SourceId
                         ,@ActionType
                         ,@ActionInfo
                         ,@UseResultMetaData
                         ,@ResultMetaDataFileName
                         ,@ResultMetaDataFileExt
                         ,@ResultMetaDataFileNameFormat
                         ,@ResultMetaDataSuccessTemplate
                         ,@ResultMetaDataFailureTemplate
                         ,@UseFaxImage
                         ,@FaxImageFileName
                         ,@FaxImageFileNameFormat
                         ,@FaxImageFileType
                         ,@StartUtc
                         ,@PrintToSourceMfp
                         ,@PrintPartialImage
                        ,@PartialPrintPageCount
                ) ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // Binds all twenty named parameters. Because the parameters are named, the order
                // of the AddWithValue calls in the helper does not have to match the column order
                // in the statement.
                getOutboundActionConfigAllSqlParameters(outboundActionConfig, sqlCmd);
                sqlCmd.ExecuteNonQuery();

            }
        }

        public void OutboundActionConfigUpdate(OutboundActionConfig outboundActionConfig)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"UPDATE [OutboundActionConfig]
                            SET  [Id] = @Id
                                ,[Enabled] = @Enabled
                                ,[SourceType] = @SourceType
                                ,[SourceId] = @SourceId
                                ,[ActionType] = @ActionType
                                ,[ActionInfo] = @ActionInfo
                                ,[UseResultMetaData] = @UseResultMetaData
                                ,[ResultMetaDataFileName] = @ResultMetaDataFileName
                                ,[ResultMetaDataFileExt] = @ResultMetaDataFileExt
                                ,[ResultMetaDataFileNameFormat] = @ResultMetaDataFileNameFormat
                                ,[ResultMetaDataSuccessTemplate] = @ResultMetaDataSuccessTemplate
                                ,[ResultMetaDataFailureTemplate] = @ResultMetaDataFailureTemplate
                                ,[UseFaxImage] = @UseFaxImage
                                ,[FaxImageFileName] = @FaxImageFileName
                                ,[FaxImageFileNameFormat] = @FaxImageFileNameFormat
                                ,[FaxImageFileType] = @FaxImageFileType
                                ,[StartUtc] = @StartUtc
                                ,PrintToSourceMfp = @PrintToSourceMfp
                                , PrintPartialImage = @PrintPartialImage
                                , PartialPrintPageCount = @PartialPrintPageCount
                            WHERE [Id] = @Id ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                getOutboundActionConfigAllSqlParameters(outboundActionConfig, sqlCmd);
                sqlCmd.ExecuteNonQuery();


            }


        }

        /// <summary>
        /// Deletes by Id only; every other property of the passed object is ignored. A missing row
        /// is not an error.
        /// </summary>
        public void OutboundActionConfigDelete(OutboundActionConfig outboundActionConfig)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                conn.Open();

                string sqlStmt = @"DELETE FROM [OutboundActionConfig]
                            WHERE Id = @Id";
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // Only @Id is bound, since the DELETE statement references no other parameter.
                sqlCmd.Parameters.AddWithValue("@Id", outboundActionConfig.Id.ToString());
                sqlCmd.ExecuteNonQuery();


            }
        }


        /// <summary>
        /// Maps the object onto the named parameters shared by the insert and the update. Guids
        /// become text, null strings become DBNull so the column receives SQL NULL, and the enums,
        /// bools and page count are passed as their own values.
        /// </summary>
        private void getOutboundActionConfigAllSqlParameters(OutboundActionConfig outboundActionConfig, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", outboundActionConfig.Id.ToString());
            cmd.Parameters.AddWithValue("@SourceId", outboundActionConfig.SourceId.ToString());
            cmd.Parameters.AddWithValue("@Enabled", outboundActionConfig.Enabled);
            cmd.Parameters.AddWithValue("@PrintToSourceMfp", outboundActionConfig.PrintToSourceMfp);
            cmd.Parameters.AddWithValue("@UseResultMetaData", outboundActionConfig.UseResultMetaData);
            cmd.Parameters.AddWithValue("@UseFaxImage", outboundActionConfig.UseFaxImage);
            // The cast to object gives both operands of ?? a common type. Without it a string and
            // DBNull could not be combined and the line would not compile.
            cmd.Parameters.AddWithValue("@ActionInfo", outboundActionConfig.ActionInfo ?? (object)System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ResultMetaDataFileName", outboundActionConfig.ResultMetaDataFileName ?? (object)System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ResultMetaDataFileExt", outboundActionConfig.ResultMetaDataFileExt ?? (object)System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ResultMetaDataSuccessTemplate", outboundActionConfig.ResultMetaDataSuccessTemplate ?? (object)System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ResultMetaDataFailureTemplate", outboundActionConfig.ResultMetaDataFailureTemplate ?? (object)System.DBNull.Value);
            cmd.Parameters.AddWithValue("@FaxImageFileName", outboundActionConfig.FaxImageFileName ?? (object)System.DBNull.Value);


            // The enum-valued properties and the format values are bound without any null
            // handling. The two page-printing values follow below; the nullable StartUtc is
            // handled between them.
            cmd.Parameters.AddWithValue("@SourceType", outboundActionConfig.SourceType);
            cmd.Parameters.AddWithValue("@ActionType", outboundActionConfig.ActionType);
            cmd.Parameters.AddWithValue("@ResultMetaDataFileNameFormat", outboundActionConfig.ResultMetaDataFileNameFormat);
            cmd.Parameters.AddWithValue("@FaxImageFileNameFormat", outboundActionConfig.FaxImageFileNameFormat);
            cmd.Parameters.AddWithValue("@FaxImageFileType", outboundActionConfig.FaxImageFileType);
            // StartUtc is written as text in the form yyyy-MM-dd HH:mm:ss. HH means the 24-hour
            // clock, and fractions of a second are dropped: a time of 14:05:07.250 is stored as
            // 14:05:07 and reads back without the 250 ms. A null StartUtc stores SQL NULL.
            cmd.Parameters.AddWithValue("@StartUtc", outboundActionConfig.StartUtc.HasValue ? (object)outboundActionConfig.StartUtc.Value.ToString("yyyy-MM-dd HH:mm:ss") : System.DBNull.Value);
            cmd.Parameters.AddWithValue("@PrintPartialImage", outboundActionConfig.PrintPartialImage);
            cmd.Parameters.AddWithValue("@PartialPrintPageCount", outboundActionConfig.PartialPrintPageCount);
        }

        /// <summary>
        /// Builds an OutboundActionConfig from the reader's current row, column by column by name.
        /// Every column is checked for DBNull first, so a NULL column leaves that property at the
        /// value a new OutboundActionConfig has instead of failing the cast.
        /// </summary>
        private OutboundActionConfig getOutboundActionConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            OutboundActionConfig row = new OutboundActionConfig();
            if (reader["Id"] != System.DBNull.Value)
                row.Id = System.Guid.Parse(reader["Id"].ToString());
            if (reader["SourceId"] != System.DBNull.Value)
                row.SourceId = System.Guid.Parse(reader["SourceId"].ToString());
            if (reader["Enabled"] != System.DBNull.Value)
                row.Enabled = (bool)(reader["Enabled"]);
            if (reader["PrintToSourceMfp"] != System.DBNull.Value)
                row.PrintToSourceMfp = (bool)(reader["PrintToSourceMfp"]);
            if (reader["UseResultMetaData"] != System.DBNull.Value)
                row.UseResultMetaData = (bool)(reader["UseResultMetaData"]);
            if (reader["UseFaxImage"] != System.DBNull.Value)
                row.UseFaxImage = (bool)(reader["UseFaxImage"]);
            if (reader["ActionInfo"] != System.DBNull.Value)
                row.ActionInfo = reader["ActionInfo"].ToString();
            if (reader["ResultMetaDataFileName"] != System.DBNull.Value)
                row.ResultMetaDataFileName = reader["ResultMetaDataFileName"].ToString();
            if (reader["ResultMetaDataFileExt"] != System.DBNull.Value)
                row.ResultMetaDataFileExt = reader["ResultMetaDataFileExt"].ToString();
            if (reader["ResultMetaDataSuccessTemplate"] != System.DBNull.Value)
                row.ResultMetaDataSuccessTemplate = reader["ResultMetaDataSuccessTemplate"].ToString();
            if (reader["ResultMetaDataFailureTemplate"] != System.DBNull.Value)
                row.ResultMetaDataFailureTemplate = reader["ResultMetaDataFailureTemplate"].ToString();
            if (reader["FaxImageFileName"] != System.DBNull.Value)
                row.FaxImageFileName = reader["FaxImageFileName"].ToString();
            if (reader["ActionType"] != System.DBNull.Value)
                row.ActionType = (OutboundActionProcessorType)reader["ActionType"];
            if (reader["SourceType"] != System.DBNull.Value)
            {
                row.SourceType = (OutboundActionSourceType)reader["SourceType"];
            }
            if (reader["ResultMetaDataFileNameFormat"] != System.DBNull.Value)
            {
                row.ResultMetaDataFileNameFormat = (FileNameFormat)reader["ResultMetaDataFileNameFormat"];
            }
            if (reader["FaxImageFileNameFormat"] != System.DBNull.Value)
            {
                row.FaxImageFileNameFormat = (FileNameFormat)(reader["FaxImageFileNameFormat"]);
            }
            if (reader["FaxImageFileType"] != System.DBNull.Value)
            {
                row.FaxImageFileType = (FileType)(reader["FaxImageFileType"]);
            }
            if (reader["StartUtc"] != System.DBNull.Value)
            {
                // Unboxes to DateTime?, which needs the provider to hand back this column as a
                // DateTime parsed from the text the parameter helper wrote.
                row.StartUtc = (System.DateTime?)(reader["StartUtc"]);
            }
            if (reader["PrintPartialImage"] != System.DBNull.Value)
            {
                row.PrintPartialImage = (bool)(reader["PrintPartialImage"]);
            }
            if (reader["PartialPrintPageCount"] != System.DBNull.Value)
            {
                // The page count is unboxed to int. A NULL column leaves the constructed default
                // in place.
                row.PartialPrintPageCount = (int)(reader["PartialPrintPageCount"]);
            }

            return row;
        }


        /// <summary>
        /// Inserts a link row for one fax and one configuration, together with its claim and status
        /// fields. The two key values are read from the nested FaxInfo and ActionConfig objects,
        /// not from separate id properties.
        /// </summary>
        public void OutboundActionInsert(OutboundAction outboundAction)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                // Open the connection
                conn.Open();

                string sqlStmt = @"INSERT INTO OutboundAction(
                         FaxInfoOutboundId
                        ,OutboundActionConfigId
                        ,NodeClaim
                        ,NodeClaimUtc
                        ,Status
                        ,ProcessInfoStr
                    ) 
                    VALUES(
                         @FaxInfoOutboundId
                        ,@OutboundActionConfigId
                        ,@NodeClaim
                        ,@NodeClaimUtc
                        ,@Status
                        ,@ProcessInfoStr
                ) ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // The helper binds all six parameters the INSERT lists.
                getOutboundActionAllSqlParameters(outboundAction, sqlCmd);
                sqlCmd.ExecuteNonQuery();

            }
        }


        /// <summary>
        /// Returns the action rows claimed by nodeName whose Status is stored as 0. Each row is
        /// fully built by getOutboundActionFromSqlReaderRow, which makes two more lookup calls per
        /// row, so reading n rows means 1 + 2n data-access calls.
        /// </summary>
        public List<OutboundAction> OutboundActionGetIncomplete(string nodeName)
        {
            List<OutboundAction> result = new List<OutboundAction>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"SELECT 
                             [FaxInfoOutboundId]
                            ,[OutboundActionConfigId]
                            ,[NodeClaim]
                            ,[NodeClaimUtc]
                            ,[Status]
                            ,[ProcessInfoStr]
                         FROM OutboundAction
                        WHERE NodeClaim = @nodeName
                        AND Status = 0 ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // The node name is compared for exact equality with NodeClaim. Rows with any other
                // NodeClaim value, including NULL, are left out.
                sqlCmd.Parameters.AddWithValue("@nodeName", nodeName);
                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The nested lookups inside this call open connections of their own while
                        // this reader is still open on the outer connection.
                        OutboundAction row = getOutboundActionFromSqlReaderRow(reader);
                        result.Add(row);
                    }
                }


            }

            return result;

        }

        /// <summary>
        /// Deletes the row identified by both the fax id and the configuration id, the same pair
        /// that OutboundActionGet and OutboundActionUpdate use as the key.
        /// </summary>
        public void OutboundActionDelete(OutboundAction outboundAction)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                conn.Open();

                string sqlStmt = @"DELETE FROM OutboundAction
                           WHERE FaxInfoOutboundId = @FaxInfoOutboundId
                           AND OutboundActionConfigId = @OutboundActionConfigId ";
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // If FaxInfo or ActionConfig is null, the text of Guid.Empty is bound in its
                // place, so the statement still runs without a null dereference.
                if (outboundAction.FaxInfo != null)
                    sqlCmd.Parameters.AddWithValue("@FaxInfoOutboundId", outboundAction.FaxInfo.FaxId.ToString());
                else
                    sqlCmd.Parameters.AddWithValue("@FaxInfoOutboundId", System.Guid.Empty.ToString());

                if (outboundAction.ActionConfig != null)
                    sqlCmd.Parameters.AddWithValue("@OutboundActionConfigId", outboundAction.ActionConfig.Id.ToString());
                else
                    sqlCmd.Parameters.AddWithValue("@OutboundActionConfigId", System.Guid.Empty.ToString());


                sqlCmd.ExecuteNonQuery();


            }
        }

        /// <summary>
        /// Returns the single row with this fax id and configuration id, or null when there is
        /// none.
        /// </summary>
        public OutboundAction OutboundActionGet(System.Guid faxInfoOutboundId, System.Guid outboundActionConfigId)
        {
            OutboundAction result = null;

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"SELECT 
                             [FaxInfoOutboundId]
                            ,[OutboundActionConfigId]
                            ,[NodeClaim]
                            ,[NodeClaimUtc]
                            ,[Status]
                            ,[ProcessInfoStr]
                         FROM [OutboundAction]
                        WHERE FaxInfoOutboundId = @FaxInfoOutboundId
                        AND OutboundActionConfigId = @OutboundActionConfigId ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                sqlCmd.Parameters.AddWithValue("@FaxInfoOutboundId", faxInfoOutboundId.ToString());
                sqlCmd.Parameters.AddWithValue("@OutboundActionConfigId", outboundActionConfigId.ToString());
                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    // Only the first row is read, matching the single-object return.
                    if (reader.Read())
                    {
                        result = getOutboundActionFromSqlReaderRow(reader);
                    }
                }


            }

            return result;
        }

        /// <summary>
        /// Returns every action row for one outbound fax, one per configuration that row points to.
        /// If there are none, the list is empty.
        /// </summary>
        public List<OutboundAction> OutboundActionGetByFaxInfoOutboundId(System.Guid faxInfoOutboundId)
        {
            List<OutboundAction> result = new List<OutboundAction>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                // Open the connection
                conn.Open();

                string sqlStmt = @"SELECT 
                             [FaxInfoOutboundId]
                            ,[OutboundActionConfigId]
                            ,[NodeClaim]
                            ,[NodeClaimUtc]
                            ,[Status]
                            ,[ProcessInfoStr]
                         FROM [OutboundAction]
                        WHERE FaxInfoOutboundId = @FaxInfoOutboundId ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                sqlCmd.Parameters.AddWithValue("@FaxInfoOutboundId", faxInfoOutboundId.ToString());
                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getOutboundActionFromSqlReaderRow(reader));
                    }
                }


            }

            return result;
        }

        /// <summary>
        /// Updates only NodeClaim, NodeClaimUtc, Status and ProcessInfoStr. The two ids appear only
        /// in the WHERE clause, so this method cannot move a row to another fax or configuration. A
        /// key with no matching row writes nothing and raises no error.
        /// </summary>
        public void OutboundActionUpdate(OutboundAction outboundAction)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {


                conn.Open();

                string sqlStmt = @"UPDATE OutboundAction
                        SET NodeClaim = @NodeClaim 
                            ,NodeClaimUtc = @NodeClaimUtc 
                            ,Status = @Status 
                            ,ProcessInfoStr = @ProcessInfoStr 
                        WHERE FaxInfoOutboundId = @FaxInfoOutboundId 
                        AND OutboundActionConfigId = @OutboundActionConfigId ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // The shared helper binds all six parameters, including the two key parameters the
                // WHERE clause needs. The UPDATE ignores the key values except for matching.
                getOutboundActionAllSqlParameters(outboundAction, sqlCmd);
                sqlCmd.ExecuteNonQuery();


            }


        }


        /// <summary>
        /// Shared by the insert and the update. The ids come from the nested objects, and a null
        /// object falls back to Guid.Empty's text in the same way OutboundActionDelete does.
        /// </summary>
        private void getOutboundActionAllSqlParameters(OutboundAction outboundAction, SQLiteCommand cmd)
        {
            if (outboundAction.FaxInfo != null)
                cmd.Parameters.AddWithValue("@FaxInfoOutboundId", outboundAction.FaxInfo.FaxId.ToString());
            else
                cmd.Parameters.AddWithValue("@FaxInfoOutboundId", System.Guid.Empty.ToString());

            if (outboundAction.ActionConfig != null)
                cmd.Parameters.AddWithValue("@OutboundActionConfigId", outboundAction.ActionConfig.Id.ToString());
            else
                cmd.Parameters.AddWithValue("@OutboundActionConfigId", System.Guid.Empty.ToString());

            cmd.Parameters.AddWithValue("@NodeClaim", outboundAction.NodeClaim);
            // NodeClaimUtc uses the same yyyy-MM-dd HH:mm:ss text as StartUtc, so claim times are
            // kept to whole seconds. A null value stores SQL NULL.
            cmd.Parameters.AddWithValue("@NodeClaimUtc", outboundAction.NodeClaimUtc.HasValue ? (object)outboundAction.NodeClaimUtc.Value.ToString("yyyy-MM-dd HH:mm:ss") : System.DBNull.Value);
            // Status is bound as the ProcessStatus value. OutboundActionGetIncomplete later
            // compares the stored value with 0.
            cmd.Parameters.AddWithValue("@Status", outboundAction.Status);
            // A null ProcessInfoStr is stored as SQL NULL, and getOutboundActionFromSqlReaderRow
            // leaves the property unset when it reads it back.
            cmd.Parameters.AddWithValue("@ProcessInfoStr", outboundAction.ProcessInfoStr ?? (object)System.DBNull.Value);

        }

        /// <summary>
        /// Builds an OutboundAction from the current row and turns its two foreign ids into full
        /// objects by calling FaxInfoOutboundGetById and OutboundActionConfigGetById. These calls
        /// run while the caller's reader is still positioned on the row.
        /// </summary>
        private OutboundAction getOutboundActionFromSqlReaderRow(SQLiteDataReader reader)
        {
            OutboundAction outboundAction = new OutboundAction();
            // The two id columns are parsed without a DBNull check, unlike every other column
            // here, so each row read through this helper is expected to hold both ids as Guid
            // text.
            outboundAction.FaxInfo = this.FaxInfoOutboundGetById(System.Guid.Parse(reader["FaxInfoOutboundId"].ToString()));
            // OutboundActionConfigGetById returns null when the configuration row is gone, so
            // ActionConfig can be null on a returned action.
            outboundAction.ActionConfig = this.OutboundActionConfigGetById(System.Guid.Parse(reader["OutboundActionConfigId"].ToString()));
            if (reader["NodeClaim"] != System.DBNull.Value)
                outboundAction.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["NodeClaimUtc"] != System.DBNull.Value)
                outboundAction.NodeClaimUtc = (System.DateTime?)(reader["NodeClaimUtc"]);
            // Status is unboxed into ProcessStatus, the same field that the Status = 0 filter in
            // OutboundActionGetIncomplete tests.
            if (reader["Status"] != System.DBNull.Value)
                outboundAction.Status = (ProcessStatus)reader["Status"];
            if (reader["ProcessInfoStr"] != System.DBNull.Value)
                outboundAction.ProcessInfoStr = reader["ProcessInfoStr"].ToString();

            return outboundAction;
        }


        /// <summary>
        /// Inserting the record is the claim. The returned count comes straight from
        /// ExecuteNonQuery: 0 when the fax is already held.
        /// </summary>
        public int FaxInfoInboundClaim(FaxInfoInbound faxInfoInbound)
        {
            // Starts at 0 and is replaced by ExecuteNonQuery's count. An exception from opening
            // the connection or executing the statement propagates to the caller rather than
            // returning 0.
            int result = 0;

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                conn.Open();

                // INSERT ... SELECT ... WHERE NOT EXISTS: the SELECT yields one row of parameter
                // values when no FaxInfoInbound row has this WfApiId, and no row otherwise. So a
                // single statement both checks and writes, and a result of 1 means this call
                // created the record.
                string sqlStmt = @"INSERT INTO FaxInfoInbound(
                         WfApiId
                        ,TermNumber
                        ,WfProductId
                        ,OrigNumber
                        ,TermCsid
                        ,OrigCsid
                        ,TxTotalPages
                        ,TxReceivedUtc
                        ,TxResultStatus
                        ,NodeClaim
                        ,NodeClaimUtc
                        ,ImagePathTiff
                        ,ImagePathPdf
                        ,ImageDownloadStatus
                        ,ImageDownloadInfoStr
                        ,ActionsCreatedStatus
                        ,Custom1
                        ,Custom2
                        ,Custom3
                        ,Custom4
                        ,Custom5
                        ,Custom6
                        ,Custom7
                        ,Custom8
                        ,Custom9
                        ,Custom10
                        ,TermNumberReversed
                    ) 
                    SELECT @WfApiId
                        ,@TermNumber
                        ,@WfProductId
                        ,@OrigNumber
                        ,@TermCsid
                        ,@OrigCsid
                        ,@TxTotalPages
                        ,@TxReceivedUtc
                        ,@TxResultStatus
                        ,@NodeClaim
                        ,@NodeClaimUtc
                        ,@ImagePathTiff
                        ,@ImagePathPdf
                        ,@ImageDownloadStatus
                        ,@ImageDownloadInfoStr
                        ,@ActionsCreatedStatus
                        ,@Custom1
                        ,@Custom2
                        ,@Custom3
                        ,@Custom4
                        ,@Custom5
                        ,@Custom6
                        ,@Custom7
                        ,@Custom8
                        ,@Custom9
                        ,@Custom10
                        ,@TermNumberReversed
                    WHERE NOT EXISTS (SELECT * FROM FaxInfoInbound WHERE WfApiId = @WfApiId) ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // The statement uses 27 named parameters. @WfApiId appears twice, as a value and
                // in the NOT EXISTS check, but it is one named parameter and is bound once.
                getFaxInfoInboundAllSqlParameters(faxInfoInbound, sqlCmd);
                result = sqlCmd.ExecuteNonQuery();

            }

            return result;
        }

        /// <summary>
        /// Overwrites every column except WfApiId, which is only the key. It never inserts: if no
        /// record with that WfApiId exists, nothing is written and no error is raised, so the
        /// record must already exist, for example from FaxInfoInboundClaim.
        /// </summary>
        public void FaxInfoInboundUpdate(FaxInfoInbound faxInfoInbound)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {


                conn.Open();

                string sqlStmt = @"UPDATE FaxInfoInbound
                    SET 
                         TermNumber = @TermNumber
                        ,WfProductId = @WfProductId
                        ,OrigNumber = @OrigNumber
                        ,TermCsid = @TermCsid
                        ,OrigCsid = @OrigCsid
                        ,TxTotalPages = @TxTotalPages
                        ,TxReceivedUtc = @TxReceivedUtc
                        ,TxResultStatus = @TxResultStatus
                        ,NodeClaim = @NodeClaim
                        ,NodeClaimUtc = @NodeClaimUtc
                        ,ImagePathTiff = @ImagePathTiff
                        ,ImagePathPdf = @ImagePathPdf
                        ,ImageDownloadStatus = @ImageDownloadStatus
                        ,ImageDownloadInfoStr = @ImageDownloadInfoStr
                        ,ActionsCreatedStatus = @ActionsCreatedStatus
                        ,Custom1 = @Custom1
                        ,Custom2 = @Custom2
                        ,Custom3 = @Custom3
                        ,Custom4 = @Custom4
                        ,Custom5 = @Custom5
                        ,Custom6 = @Custom6
                        ,Custom7 = @Custom7
                        ,Custom8 = @Custom8
                        ,Custom9 = @Custom9
                        ,Custom10 = @Custom10
                        ,TermNumberReversed = @TermNumberReversed
                    WHERE WfApiId = @WfApiId ";

                // Execute the command
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                // Uses the same parameter helper as the claim. Here @WfApiId appears only in the
                // WHERE clause.
                getFaxInfoInboundAllSqlParameters(faxInfoInbound, sqlCmd);
                sqlCmd.ExecuteNonQuery();


            }
        }

        /// <summary>
        /// Deletes the inbound record by WfApiId. Afterwards a new FaxInfoInboundClaim for the same
        /// id inserts again, because its NOT EXISTS check no longer finds a row.
        /// </summary>
        public void FaxInfoInboundDeleteById(System.Guid wfApiId)
        {

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {

                conn.Open();

                string sqlStmt = @"DELETE FROM FaxInfoInbound
                            WHERE WfApiId = @WfApiId";
                SQLiteCommand sqlCmd = new SQLiteCommand(sqlStmt, conn);
                sqlCmd.Parameters.AddWithValue("@WfApiId", wfApiId.ToString());
                // A missing row is not an error; the affected-row count is discarded.
                sqlCmd.ExecuteNonQuery();


            }
        }

    }
}
